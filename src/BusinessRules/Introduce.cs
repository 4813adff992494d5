/*
 * Reads and saves Introduce records through the Introduces data-access class, disposing that
 * object at the end of each call. Both lookups return an empty IntroduceData instead of null, and
 * QueryIntroduce matches its search text against IntroduceID or Memo before delegating to
 * GetIntroduceByCondition. Update gives each newly added row a six-digit ID from the "IntroduceID"
 * sequence, then saves the DataSet and returns the data layer's result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.SystemFrameworks;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
namespace DormeVan.BusinessRules
{
	public class Introduce
	{
		public string NextIntroduceID()
		{
			Seq seq= new Seq();
			return seq.GetNextValue("IntroduceID").ToString("000000");
		}

		public IntroduceData GetIntroduceByIntroduceID(string id) 
		{
		    try
		    {
				IntroduceData m_IntroduceData;	
				using (Introduces m_Introduce = new Introduces())
				{
					m_IntroduceData = m_Introduce.LoadIntroduceByIntroduceID(id);	
				}
				// An empty object stands in for a null load, so callers need no null check.
				if(m_IntroduceData == null)
				{
					m_IntroduceData = new IntroduceData();
				}
				return m_IntroduceData;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public IntroduceData GetIntroduceByCondition(string condition)
		{
		    try
		    {
				IntroduceData m_IntroduceData;	
				using (Introduces m_Introduce = new Introduces())
				{
					m_IntroduceData = m_Introduce.LoadIntroduceByCondition(condition);	
				}
				if(m_IntroduceData == null)
				{
					m_IntroduceData = new IntroduceData();
				}
				return m_IntroduceData;
			}				
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public IntroduceData QueryIntroduce(string queryFactor, string secuString)
		{
			// Quotes are doubled so the text stays one SQL literal, and a null factor becomes
			// '%%', which matches any non-null ID or Memo.
			string strLIKE = " LIKE '%" + (queryFactor == null ? "" : queryFactor.Replace("'", "''")) + "%'";
			string extCondition = "IntroduceID" + strLIKE;
			extCondition += " OR " + "Memo" + strLIKE;
			extCondition = "WHERE (" + extCondition + ")";
			if(secuString != null && secuString != "")
			{
				// The caller's extra condition is appended unchanged after the grouped OR.
				extCondition = extCondition + " AND " + secuString;
			}
			IntroduceData m_Introduce = new Introduce().GetIntroduceByCondition(extCondition);
			return m_Introduce;
		}

		public bool Update(DataSet introduceData)
		{
			ApplicationAssert.CheckCondition(introduceData != null, "introduceData can't be null", ApplicationAssert.LineNumber);
			// IDs go only to Added rows, so the data layer receives new rows already numbered
			// while modified or deleted rows keep their IDs.
			foreach(DataRow row in introduceData.Tables["Introduce"].Rows)
			{
				if(DataRowState.Added == row.RowState)
				{
					row["IntroduceID"]= NextIntroduceID();
				}
			}
		    try
		    {
				using (Introduces m_Introduce = new Introduces())
				{
					return m_Introduce.UpdateIntroduce(introduceData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}

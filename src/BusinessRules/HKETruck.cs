/*
 * Reads and saves HKETruck records through the HKETrucks data-access class, opening one disposable
 * instance per call. Lookups replace a null load result with an empty HKETruckData, and
 * QueryHKETruck builds a WHERE clause that it passes to GetHKETruckByCondition. Update numbers new
 * rows from a sequence before handing the whole DataSet over for saving.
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
	public class HKETruck
	{
		public string NextHKETruckID()
		{
			Seq seq= new Seq();
			// Pads the sequence value to at least six digits, so 42 becomes "000042".
			return seq.GetNextValue("HKETruckID").ToString("000000");
		}

		public HKETruckData GetHKETruckByHKETruckID(string id) 
		{
		    try
		    {
				HKETruckData m_HKETruckData;	
				using (HKETrucks m_HKETruck = new HKETrucks())
				{
					m_HKETruckData = m_HKETruck.LoadHKETruckByHKETruckID(id);	
				}
				// A missing record yields an empty data object, so callers need no null check.
				if(m_HKETruckData == null)
				{
					m_HKETruckData = new HKETruckData();
				}
				return m_HKETruckData;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public HKETruckData GetHKETruckByCondition(string condition)
		{
		    try
		    {
				HKETruckData m_HKETruckData;	
				using (HKETrucks m_HKETruck = new HKETrucks())
				{
					m_HKETruckData = m_HKETruck.LoadHKETruckByCondition(condition);	
				}
				if(m_HKETruckData == null)
				{
					m_HKETruckData = new HKETruckData();
				}
				return m_HKETruckData;
			}				
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public HKETruckData QueryHKETruck(string queryFactor, string secuString)
		{
			// Doubling single quotes keeps the search text inside the literal: "O'Neil" gives LIKE
			// '%O''Neil%', and a null factor gives '%%'.
			string strLIKE = " LIKE '%" + (queryFactor == null ? "" : queryFactor.Replace("'", "''")) + "%'";
			string extCondition = "HKETruckID" + strLIKE;
			extCondition += " OR " + "Memo" + strLIKE;
			// The parentheses make the appended AND apply to both OR branches.
			extCondition = "WHERE (" + extCondition + ")";
			if(secuString != null && secuString != "")
			{
				extCondition = extCondition + " AND " + secuString;
			}
			HKETruckData m_HKETruck = new HKETruck().GetHKETruckByCondition(extCondition);
			return m_HKETruck;
		}

		public bool Update(ref DataSet hketruckData)
		{
			ApplicationAssert.CheckCondition(hketruckData != null, "hketruckData can't be null", ApplicationAssert.LineNumber);
			// Only rows in Added state get a fresh ID before the save, and a DataSet without an
			// "HKETruck" table fails in this loop.
			foreach(DataRow row in hketruckData.Tables["HKETruck"].Rows)
			{
				if(DataRowState.Added == row.RowState)
				{
					row["HKETruckID"]= NextHKETruckID();
				}
			}
		    try
		    {
				using (HKETrucks m_HKETruck = new HKETrucks())
				{
					return m_HKETruck.UpdateHKETruck(hketruckData);
				}
			}				
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}

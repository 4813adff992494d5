/*
 * Manages SClue records. It issues six-digit sequence IDs, loads clues by ID or by a SQL
 * condition, searches SClueID and Memo, and saves one DataSet through SClues. Loaders return an
 * empty SClueData rather than null, and exceptions reach the caller.
 */
using System;
using System.Data;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Summary description for SClueMgr.
	/// </summary>
	public class SClue
	{ 
		/// <summary>
		/// No prefix is added: sequence value 123 gives 000123, and values longer than six digits
		/// are not cut.
		/// </summary>
		public  String NextSClueID() 
		{
			Seq seq = new Seq ();
			Int32 Num = seq.GetNextValue ("SClueID");
			String SClueID = Num.ToString ("000000");
			return SClueID;
		}
		
		public SClueData GetSClueBySClueID (String id)
		{
			SClueData data;
			try
			{
				using (SClues sclues = new SClues ())
				{
					data=sclues.LoadSClueBySClueID (id);
				}
				if (data == null)
					data = new SClueData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SClueData GetSClueByCondition (String condition)
		{
			SClueData data;
			try
			{
				using (SClues sclues=new SClues ())
				{
					data=sclues.LoadSClueByCondition (condition);
				}
				if (data == null)
					data = new SClueData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SClueData QuerySClue ( String queryFactor,String secuString )
		{
			// A null or empty queryFactor gives LIKE '%%', which matches any row where SClueID or
			// Memo is not NULL.
			String like = " LIKE '%" + (queryFactor ?? "").Replace ( "'", "''" ) + "%'";
			String condition="SClueID"+like;
			condition += " OR Memo" + like;
			condition ="WHERE ("+condition+")";                                           
			if(secuString!=null && secuString!="")
			{
				condition+=" AND "+secuString;
			}
			SClue sclue=new SClue ();
			SClueData data=sclue.GetSClueByCondition (condition);
			return data;
		}		
	
		public bool Update (ref DataSet sclueData)
		{		
			ApplicationAssert.CheckCondition ( sclueData != null, "sclueData can't be null", ApplicationAssert.LineNumber );
			

			// IDs are stamped on new rows before the save, and the result is the data-access
			// call's own success flag.
			foreach( DataRow row in sclueData.Tables["SClue"].Rows )  
			{
				if( DataRowState.Added == row.RowState )
				{
					row["SClueID"]=this.NextSClueID ();
				}
			}


			bool result;
			try
			{
				using (SClues sclues = new SClues ())
				{
					result=sclues.UpdateSClue ( sclueData );
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
		
	
		/// <summary>
		/// The constructor
		/// </summary>
		public SClue()
		{
		}
	}
}

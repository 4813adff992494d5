/*
 * Manages SContract records. It issues six-digit sequence IDs, loads contracts by ID or by
 * condition, searches SContractID and Memo, and saves a single DataSet. Loaders return an empty
 * SContractData instead of null. The search builds a WHERE clause and runs it through
 * GetSContractByCondition.
 */
using System;
using System.Data;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Summary description for SContractMgr.
	/// </summary>
	public class SContract
	{
		/// <summary>
		/// Takes the next SContractID sequence value and zero-pads it to six digits with no prefix,
		/// so 9 gives 000009.
		/// </summary>
		public  String NextSContractID() 
		{
			Seq seq = new Seq ();
			Int32 Num = seq.GetNextValue ("SContractID");
			String SContractID = Num.ToString ("000000");
			return SContractID;
		}
		
		public SContractData GetSContractBySContractID (String id)
		{
			SContractData data;
			try
			{
				using (SContracts scontracts = new SContracts ())
				{
					data=scontracts.LoadSContractBySContractID (id);
				}
				if (data == null)
					data = new SContractData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SContractData GetSContractByCondition (String condition)
		{
			SContractData data;
			try
			{
				using (SContracts scontracts=new SContracts ())
				{
					data=scontracts.LoadSContractByCondition (condition);
				}
				if (data == null)
					data = new SContractData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SContractData QuerySContract ( String queryFactor,String secuString )
		{
			String like = " LIKE '%" + (queryFactor ?? "").Replace ( "'", "''" ) + "%'";
			String condition="SContractID"+like;
			condition += " OR Memo" + like;
			condition ="WHERE ("+condition+")";                                           
			// The security filter is added only when it is non-empty; it is ANDed after the
			// parenthesised OR group and inserted unquoted.
			if(secuString!=null && secuString!="")
			{
				condition+=" AND "+secuString;
			}
			SContract scontract=new SContract ();
			SContractData data=scontract.GetSContractByCondition (condition);
			return data;
		}	

		public bool Update (DataSet scontractData)
		{		
			ApplicationAssert.CheckCondition ( scontractData != null, "scontractData can't be null", ApplicationAssert.LineNumber );
			
			// New rows get their IDs on the caller's DataSet itself, so the caller sees them after
			// the call. The save is then one SContracts call, with no transaction opened here.
			foreach( DataRow row in scontractData.Tables["SContract"].Rows )  
			{
				if( DataRowState.Added == row.RowState )
				{
					row["SContractID"]=this.NextSContractID ();
				}
			}		
			
			

			bool result;
			try
			{
				using (SContracts scontracts = new SContracts ())
				{
					result=scontracts.UpdateSContract ( scontractData );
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
		public SContract()
		{
		}
	}
}

/*
 * Business rules for CJobTypeFeeType records. Each read opens a CJobTypeFeeTypes data-access
 * object for that one call and disposes it afterwards. Lookups return an empty CJobTypeFeeTypeData
 * rather than null. The search method builds a WHERE clause and passes it through the condition
 * lookup. Saving gives new rows sequence-generated IDs, then hands the DataSet to the data-access
 * update.
 */
using System;
using System.Data;

using DormeVan.SystemFrameworks;
using DormeVan.DataAccess;
using DormeVan.Common.Data;

namespace DormeVan.BusinessRules
{
	public class CJobTypeFeeType
	{
		public string NextCJobTypeFeeTypeID()
		{
			// Pads the next sequence value to six digits, so 42 becomes "000042".
			return new Seq().GetNextValue("CJobTypeFeeTypeID").ToString("000000");
		}
		public DormeVan.Common.Data.CJobTypeFeeTypeData GetCJobTypeFeeTypeByCJobTypeFeeTypeID(string id)
		{
			try
			{
				DormeVan.Common.Data.CJobTypeFeeTypeData data = null;
				using (DormeVan.DataAccess.CJobTypeFeeTypes _dao = new DormeVan.DataAccess.CJobTypeFeeTypes())
				{
					data = _dao.LoadCJobTypeFeeTypeByCJobTypeFeeTypeID(id);
				}
				if (data==null) data = new DormeVan.Common.Data.CJobTypeFeeTypeData(); // produce en empty data if data is null...
				return data ;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public DormeVan.Common.Data.CJobTypeFeeTypeData GetCJobTypeFeeTypeByCondition(string condition)
		{
			try
			{
				DormeVan.Common.Data.CJobTypeFeeTypeData data = null;
				using (DormeVan.DataAccess.CJobTypeFeeTypes _dao = new DormeVan.DataAccess.CJobTypeFeeTypes())
				{
					data = _dao.LoadCJobTypeFeeTypeByCondition(condition);
				}
				if (data==null) data = new DormeVan.Common.Data.CJobTypeFeeTypeData(); // produce en empty data if data is null...
				return data ;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public DormeVan.Common.Data.CJobTypeFeeTypeData QueryCJobTypeFeeType(string queryFactor, string secuString)
		{
			// Doubling single quotes keeps the term inside the quoted LIKE literal.
			string safeFactor = queryFactor == null ? null : queryFactor.Replace("'", "''");
			// A null term concatenates as empty, giving '%%', which matches every non-null value.
			string like = " LIKE '%"+safeFactor+"%'";
			string strWhere = "CJobTypeFeeTypeID" + like;
			strWhere += " OR Memo" + like;
			
			// For the term "ab" this yields WHERE (CJobTypeFeeTypeID LIKE '%ab%' OR Memo LIKE
			// '%ab%').
			strWhere = "WHERE ("+strWhere+")";
			
			// The extra filter is added after the closing parenthesis, so it restricts both OR
			// branches.
			if (secuString!=null && secuString!="")
				strWhere += " AND "+secuString;
			DormeVan.BusinessRules.CJobTypeFeeType _cjobtypefeetype = new DormeVan.BusinessRules.CJobTypeFeeType();
			DormeVan.Common.Data.CJobTypeFeeTypeData cjobtypefeetypeData = _cjobtypefeetype.GetCJobTypeFeeTypeByCondition(strWhere);
			return cjobtypefeetypeData ;
		}
		public bool Update(DataSet cjobtypefeetypeData)
		{
			// Only rows in the Added state get a new ID, one sequence draw each, so existing rows
			// keep theirs. The DataSet must contain a table named "CJobTypeFeeType".
			ApplicationAssert.CheckCondition(cjobtypefeetypeData!= null, "cjobtypefeetypeData can't be null", ApplicationAssert.LineNumber);
			
			/// automated generaion the CJobTypeFeeTypeID
			foreach (System.Data.DataRow _dr in cjobtypefeetypeData.Tables["CJobTypeFeeType"].Rows)
				if (_dr.RowState == DataRowState.Added) _dr["CJobTypeFeeTypeID"] = NextCJobTypeFeeTypeID();
			
			try
			{
				using (DormeVan.DataAccess.CJobTypeFeeTypes _dao = new DormeVan.DataAccess.CJobTypeFeeTypes())
				{
					return _dao.UpdateCJobTypeFeeType(cjobtypefeetypeData);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}

/*
 * Reads, searches and saves destination fee detail rows through the SDestinationFeeDetails
 * data-access object. Each method creates its own instance of that object inside a using block, so
 * it is disposed as soon as the call is done. New keys come from the shared Seq counter named
 * "SDestinationFeeDetailID". QuerySDestinationFeeDetail builds a WHERE clause and passes it to
 * GetSDestinationFeeDetailByCondition. Update puts keys on added rows, then hands the whole data
 * set to the data layer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.DataAccess;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.SystemFrameworks;
namespace DormeVan.BusinessRules
{
	public class SDestinationFeeDetail{
        /// <summary>
        /// Zero-pads the next sequence value to at least six digits, so 42 becomes "000042". Values
        /// past 999999 simply get longer.
        /// </summary>
        public String NextSDestinationFeeDetailID(){ 
            Seq seq = new Seq(); 
		    return seq.GetNextValue("SDestinationFeeDetailID").ToString("000000");
        }

        public SDestinationFeeDetailData GetSDestinationFeeDetailBySDestinationFeeDetailID(String id){
            SDestinationFeeDetailData sdestinationfeedetailData = null;
            try{
                using (SDestinationFeeDetails sdestinationfeedetailDB = new SDestinationFeeDetails())
                    sdestinationfeedetailData = sdestinationfeedetailDB.LoadSDestinationFeeDetailBySDestinationFeeDetailID(id);
                // A null load is replaced by an empty typed data set, so callers of this method
                // always get an object whose tables they can read.
                if (sdestinationfeedetailData == null)
                    sdestinationfeedetailData = new SDestinationFeeDetailData();
            }catch(Exception e){
                throw e;                
            }
            return sdestinationfeedetailData;
        }
        /// <summary>
        /// condition is passed through unchanged and must be a complete clause starting with WHERE,
        /// as QuerySDestinationFeeDetail builds it.
        /// </summary>
        public SDestinationFeeDetailData GetSDestinationFeeDetailByCondition(String condition){
            SDestinationFeeDetailData sdestinationfeedetailData = null;
            try{
                using (SDestinationFeeDetails sdestinationfeedetailDB = new SDestinationFeeDetails())
                    sdestinationfeedetailData = sdestinationfeedetailDB.LoadSDestinationFeeDetailByCondition(condition);
                if (sdestinationfeedetailData == null)
                    sdestinationfeedetailData = new SDestinationFeeDetailData();
            }catch(Exception e){
                throw e;                
            }
            return sdestinationfeedetailData;
        }
        public SDestinationFeeDetailData QuerySDestinationFeeDetail(String queryFactor, String secuString)
        {
            // Single quotes are doubled so the factor stays inside the SQL literal, and null
            // becomes empty. For "O'Neil" the fragment is LIKE '%O''Neil%'; with no factor, LIKE
            // '%%' matches every non-null value.
            String tmpString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            String condition;

            condition = ("SDestinationFeeDetailID"
            + tmpString);
            condition = condition + (" OR Memo" + tmpString);
            condition = "WHERE (" + condition + ")";
            // secuString is appended after AND exactly as given, so it must itself be valid
            // condition text; null or empty adds nothing.
            if (secuString!=null && secuString!="")
                condition = condition + (" AND " + secuString);

            SDestinationFeeDetailData sdestinationfeedetailData = new SDestinationFeeDetail().GetSDestinationFeeDetailByCondition(condition);

            return sdestinationfeedetailData;
        }
        public Boolean Update(DataSet sdestinationfeedetailData){
            ApplicationAssert.CheckCondition(sdestinationfeedetailData!=null, "sdestinationfeedetailData can't be null", ApplicationAssert.LineNumber);

            // The table is looked up by name, so the data set must hold a table called
            // SDestinationFeeDetail. Only rows in Added state get a fresh key, with one sequence
            // call per row; modified and deleted rows keep their keys.
            foreach (DataRow dr in sdestinationfeedetailData.Tables["SDestinationFeeDetail"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    dr["SDestinationFeeDetailID"] = NextSDestinationFeeDetailID();
                }
            }

            // 修改数据库
            Boolean ret = false;
            try{
                using (SDestinationFeeDetails sdestinationfeedetailDB = new SDestinationFeeDetails())
                    ret = sdestinationfeedetailDB.UpdateSDestinationFeeDetail(sdestinationfeedetailData);
            }catch(Exception e){
                throw e;
            }
            return ret;
        }
	}
}

/*
 * Reads, searches and saves freight application detail rows through SFreightApplyDetails, creating
 * and disposing one data-access instance per call. SFreightApply calls
 * GetSFreightApplyDetailByCondition and NextSFreightApplyDetailID while loading or saving a full
 * application. Update here writes detail rows alone, outside any shared transaction.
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
	public class SFreightApplyDetail{
        /// <summary>
        /// Six-digit zero-padded key from the "SFreightApplyDetailID" counter, so 5 becomes
        /// "000005".
        /// </summary>
        public String NextSFreightApplyDetailID(){ 
            Seq seq = new Seq(); 
		    return seq.GetNextValue("SFreightApplyDetailID").ToString("000000");
        }

        public SFreightApplyDetailData GetSFreightApplyDetailBySFreightApplyDetailID(String id){
            SFreightApplyDetailData sfreightapplydetailData = null;
            try{
                using (SFreightApplyDetails sfreightapplydetailDB = new SFreightApplyDetails())
                    sfreightapplydetailData = sfreightapplydetailDB.LoadSFreightApplyDetailBySFreightApplyDetailID(id);
                // Substitutes an empty typed data set for a null load, so callers never receive
                // null from this method.
                if (sfreightapplydetailData == null)
                    sfreightapplydetailData = new SFreightApplyDetailData();
            }catch(Exception e){
                throw e;                
            }
            return sfreightapplydetailData;
        }
        /// <summary>
        /// condition is used as given and must start with WHERE.
        /// </summary>
        public SFreightApplyDetailData GetSFreightApplyDetailByCondition(String condition){
            SFreightApplyDetailData sfreightapplydetailData = null;
            try{
                using (SFreightApplyDetails sfreightapplydetailDB = new SFreightApplyDetails())
                    sfreightapplydetailData = sfreightapplydetailDB.LoadSFreightApplyDetailByCondition(condition);
                if (sfreightapplydetailData == null)
                    sfreightapplydetailData = new SFreightApplyDetailData();
            }catch(Exception e){
                throw e;                
            }
            return sfreightapplydetailData;
        }
        public SFreightApplyDetailData QuerySFreightApplyDetail(String queryFactor, String secuString)
        {
            // Doubling single quotes keeps the factor inside the literal; a null factor becomes
            // empty and matches any non-null ID or Memo.
            String tmpString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            String condition;

            condition = ("SFreightApplyDetailID"
            + tmpString);
            condition = condition + (" OR Memo" + tmpString);
            condition = "WHERE (" + condition + ")";
            // Extra filter text in secuString is appended after AND exactly as given.
            if (secuString!=null && secuString!="")
                condition = condition + (" AND " + secuString);

            SFreightApplyDetailData sfreightapplydetailData = new SFreightApplyDetail().GetSFreightApplyDetailByCondition(condition);

            return sfreightapplydetailData;
        }
        public Boolean Update(DataSet sfreightapplydetailData){
            ApplicationAssert.CheckCondition(sfreightapplydetailData!=null, "sfreightapplydetailData can't be null", ApplicationAssert.LineNumber);

            // Requires a table named SFreightApplyDetail. Only rows in Added state are given new
            // keys, one sequence call each.
            foreach (DataRow dr in sfreightapplydetailData.Tables["SFreightApplyDetail"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    dr["SFreightApplyDetailID"] = NextSFreightApplyDetailID();
                }
            }

            // 修改数据库
            Boolean ret = false;
            try{
                using (SFreightApplyDetails sfreightapplydetailDB = new SFreightApplyDetails())
                    ret = sfreightapplydetailDB.UpdateSFreightApplyDetail(sfreightapplydetailData);
            }catch(Exception e){
                throw e;
            }
            return ret;
        }
	}
}

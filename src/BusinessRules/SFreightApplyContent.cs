/*
 * Reads, searches and saves freight application content rows through SFreightApplyContents, using
 * a new disposable instance for each call. SFreightApply uses GetSFreightApplyContentByCondition
 * and NextSFreightApplyContentID when it loads or saves a whole application. Update here saves
 * content rows on their own and does not link them to a header.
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
	public class SFreightApplyContent{
        /// <summary>
        /// Formats the next sequence value with at least six digits, so 123 becomes "000123".
        /// </summary>
        public String NextSFreightApplyContentID(){ 
            Seq seq = new Seq(); 
		    return seq.GetNextValue("SFreightApplyContentID").ToString("000000");
        }

        public SFreightApplyContentData GetSFreightApplyContentBySFreightApplyContentID(String id){
            SFreightApplyContentData sfreightapplycontentData = null;
            try{
                using (SFreightApplyContents sfreightapplycontentDB = new SFreightApplyContents())
                    sfreightapplycontentData = sfreightapplycontentDB.LoadSFreightApplyContentBySFreightApplyContentID(id);
                // An empty typed data set replaces a null load, so the caller always has an object
                // to read.
                if (sfreightapplycontentData == null)
                    sfreightapplycontentData = new SFreightApplyContentData();
            }catch(Exception e){
                throw e;                
            }
            return sfreightapplycontentData;
        }
        /// <summary>
        /// condition must begin with WHERE; SFreightApply passes a clause of the form WHERE
        /// SFreightApplyID='...'.
        /// </summary>
        public SFreightApplyContentData GetSFreightApplyContentByCondition(String condition){
            SFreightApplyContentData sfreightapplycontentData = null;
            try{
                using (SFreightApplyContents sfreightapplycontentDB = new SFreightApplyContents())
                    sfreightapplycontentData = sfreightapplycontentDB.LoadSFreightApplyContentByCondition(condition);
                if (sfreightapplycontentData == null)
                    sfreightapplycontentData = new SFreightApplyContentData();
            }catch(Exception e){
                throw e;                
            }
            return sfreightapplycontentData;
        }
        public SFreightApplyContentData QuerySFreightApplyContent(String queryFactor, String secuString)
        {
            // Quotes in the factor are doubled and null becomes empty, so the value cannot close
            // the LIKE literal early.
            String tmpString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            String condition;

            condition = ("SFreightApplyContentID"
            + tmpString);
            condition = condition + (" OR Memo" + tmpString);
            condition = "WHERE (" + condition + ")";
            // A non-empty secuString is joined after AND exactly as given.
            if (secuString!=null && secuString!="")
                condition = condition + (" AND " + secuString);

            SFreightApplyContentData sfreightapplycontentData = new SFreightApplyContent().GetSFreightApplyContentByCondition(condition);

            return sfreightapplycontentData;
        }
        public Boolean Update(DataSet sfreightapplycontentData){
            ApplicationAssert.CheckCondition(sfreightapplycontentData!=null, "sfreightapplycontentData can't be null", ApplicationAssert.LineNumber);

            // The data set must contain a table named SFreightApplyContent. Only Added rows
            // receive a new key, and their parent SFreightApplyID is left as the caller set it.
            foreach (DataRow dr in sfreightapplycontentData.Tables["SFreightApplyContent"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    dr["SFreightApplyContentID"] = NextSFreightApplyContentID();
                }
            }

            // 修改数据库
            Boolean ret = false;
            try{
                using (SFreightApplyContents sfreightapplycontentDB = new SFreightApplyContents())
                    ret = sfreightapplycontentDB.UpdateSFreightApplyContent(sfreightapplycontentData);
            }catch(Exception e){
                throw e;
            }
            return ret;
        }
	}
}

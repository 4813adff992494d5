/*
 * Reads, searches and saves freight issue rows through the SFreightIssues data-access object,
 * which is created and disposed for each call. New keys come from the Seq counter named
 * "SFreightIssueID". The query method builds a WHERE clause over the key and Memo columns and
 * delegates to GetSFreightIssueByCondition.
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
	public class SFreightIssue{
        /// <summary>
        /// Next sequence value padded to six digits, so 99 becomes "000099".
        /// </summary>
        public String NextSFreightIssueID(){ 
            Seq seq = new Seq(); 
		    return seq.GetNextValue("SFreightIssueID").ToString("000000");
        }

        public SFreightIssueData GetSFreightIssueBySFreightIssueID(String id){
            SFreightIssueData sfreightissueData = null;
            try{
                using (SFreightIssues sfreightissueDB = new SFreightIssues())
                    sfreightissueData = sfreightissueDB.LoadSFreightIssueBySFreightIssueID(id);
                // A null load becomes an empty typed data set, so the return value is never null.
                if (sfreightissueData == null)
                    sfreightissueData = new SFreightIssueData();
            }catch(Exception e){
                throw e;                
            }
            return sfreightissueData;
        }
        /// <summary>
        /// condition must be a full clause starting with WHERE.
        /// </summary>
        public SFreightIssueData GetSFreightIssueByCondition(String condition){
            SFreightIssueData sfreightissueData = null;
            try{
                using (SFreightIssues sfreightissueDB = new SFreightIssues())
                    sfreightissueData = sfreightissueDB.LoadSFreightIssueByCondition(condition);
                if (sfreightissueData == null)
                    sfreightissueData = new SFreightIssueData();
            }catch(Exception e){
                throw e;                
            }
            return sfreightissueData;
        }
        public SFreightIssueData QuerySFreightIssue(String queryFactor, String secuString)
        {
            // Quotes are doubled and null is treated as empty before the value is wrapped in
            // %...%.
            String tmpString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            String condition;

            condition = ("SFreightIssueID"
            + tmpString);
            condition = condition + (" OR Memo" + tmpString);
            condition = "WHERE (" + condition + ")";
            // secuString is added after AND exactly as given when it is non-empty.
            if (secuString!=null && secuString!="")
                condition = condition + (" AND " + secuString);

            SFreightIssueData sfreightissueData = new SFreightIssue().GetSFreightIssueByCondition(condition);

            return sfreightissueData;
        }
        public Boolean Update(DataSet sfreightissueData){
            ApplicationAssert.CheckCondition(sfreightissueData!=null, "sfreightissueData can't be null", ApplicationAssert.LineNumber);

            // Needs a table named SFreightIssue. Only Added rows are assigned keys; other rows are
            // saved with the keys they already have.
            foreach (DataRow dr in sfreightissueData.Tables["SFreightIssue"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    dr["SFreightIssueID"] = NextSFreightIssueID();
                }
            }

            // 修改数据库
            Boolean ret = false;
            try{
                using (SFreightIssues sfreightissueDB = new SFreightIssues())
                    ret = sfreightissueDB.UpdateSFreightIssue(sfreightissueData);
            }catch(Exception e){
                throw e;
            }
            return ret;
        }
	}
}

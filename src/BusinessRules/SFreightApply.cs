/*
 * Manages freight applications, each made of a header row with detail and content child rows. The
 * read methods return an empty typed data set when the load comes back null, and
 * GetSFreightApplyInfo gathers all three parts of one application into a single DataSet. Update
 * first settles the header key, then writes it, along with fresh child keys, onto added child
 * rows. It then saves header, details and contents over one SqlConnection inside a single
 * SqlTransaction, and commits only if all three updates report success.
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
	public class SFreightApply{
        /// <summary>
        /// Six-digit zero-padded sequence value, so 7 becomes "000007".
        /// </summary>
        public String NextSFreightApplyID(){ 
            Seq seq = new Seq(); 
		    return seq.GetNextValue("SFreightApplyID").ToString("000000");
        }

        public SFreightApplyData GetSFreightApplyBySFreightApplyID(String id){
            SFreightApplyData sfreightapplyData = null;
            try{
                using (SFreightApplys sfreightapplyDB = new SFreightApplys())
                    sfreightapplyData = sfreightapplyDB.LoadSFreightApplyBySFreightApplyID(id);
                // A null load is replaced by an empty typed data set, so callers always get an
                // object back.
                if (sfreightapplyData == null)
                    sfreightapplyData = new SFreightApplyData();
            }catch(Exception e){
                throw e;                
            }
            return sfreightapplyData;
        }
        /// <summary>
        /// condition must be a complete clause beginning with WHERE.
        /// </summary>
        public SFreightApplyData GetSFreightApplyByCondition(String condition){
            SFreightApplyData sfreightapplyData = null;
            try{
                using (SFreightApplys sfreightapplyDB = new SFreightApplys())
                    sfreightapplyData = sfreightapplyDB.LoadSFreightApplyByCondition(condition);
                if (sfreightapplyData == null)
                    sfreightapplyData = new SFreightApplyData();
            }catch(Exception e){
                throw e;                
            }
            return sfreightapplyData;
        }


        public DataSet GetSFreightApplyInfo(String sFreightApplyID)
        {
            // The result holds three tables in a fixed order: header, details, contents. Callers
            // can index them as 0, 1 and 2.
            DataSet sFreightApplyInfo = new DataSet();
            try
            {
                DataSet dataSet = new SFreightApply().GetSFreightApplyBySFreightApplyID(sFreightApplyID);
                // Copy is needed because a DataTable can belong to only one DataSet at a time.
                // Adding the original table, which already sits in dataSet, would throw.
                sFreightApplyInfo.Tables.Add(dataSet.Tables[0].Copy());
                // The ID has its quotes doubled before it goes into the literal, and this filter
                // selects every detail row of the application.
                dataSet = new SFreightApplyDetail().GetSFreightApplyDetailByCondition(String.Format(" WHERE SFreightApplyID='{0}'", (sFreightApplyID ?? "").Replace("'", "''")));
                sFreightApplyInfo.Tables.Add(dataSet.Tables[0].Copy());
                dataSet = new SFreightApplyContent().GetSFreightApplyContentByCondition(String.Format(" WHERE SFreightApplyID='{0}'", (sFreightApplyID ?? "").Replace("'", "''")));
                sFreightApplyInfo.Tables.Add(dataSet.Tables[0].Copy());
                if (sFreightApplyInfo == null)
                    sFreightApplyInfo = new SFreightApplyData();
            }
            catch (Exception e)
            {
                throw e;
            }

            return sFreightApplyInfo;
        }

        public SFreightApplyData QuerySFreightApply(String queryFactor, String secuString)
        {
            // Same search as the other Query methods: quotes are doubled, null counts as empty,
            // and both the ID and Memo columns are searched.
            String tmpString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            String condition;

            condition = ("SFreightApplyID"
            + tmpString);
            condition = condition + (" OR Memo" + tmpString);
            condition = "WHERE (" + condition + ")";
            // secuString is added after AND exactly as given; null or empty adds nothing.
            if (secuString!=null && secuString!="")
                condition = condition + (" AND " + secuString);

            SFreightApplyData sfreightapplyData = new SFreightApply().GetSFreightApplyByCondition(condition);

            return sfreightapplyData;
        }
        public Boolean Update(ref DataSet sfreightapplyData, ref DataSet sfreightapplydetailData, DataSet sfreightapplycontentData){
            ApplicationAssert.CheckCondition(sfreightapplyData!=null, "sfreightapplyData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(sfreightapplydetailData!=null, "sfreightapplydetailData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(sfreightapplycontentData!=null, "sfreightapplycontentData can't be null", ApplicationAssert.LineNumber);
            // Starts from the key already on the first header row, which is what child rows
            // receive when the header is modified rather than added. The header table needs at
            // least one row, or this indexing throws.
            string sFreightApplyID = GHelper.GetDBString(sfreightapplyData.Tables[0].Rows[0]["SFreightApplyID"]);
            // An added header row gets a new key. If several header rows are added, the child rows
            // receive the last key drawn.
            foreach (DataRow dr in sfreightapplyData.Tables["SFreightApply"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    sFreightApplyID = NextSFreightApplyID();
                    dr["SFreightApplyID"] = sFreightApplyID;
                }
            }
            
            // Only added detail rows are linked to the header and given their own keys. Existing
            // detail rows keep their stored parent and key.
            foreach (DataRow dataRow in sfreightapplydetailData.Tables[0].Rows)
            {
                if (dataRow.RowState == DataRowState.Added)
                {
                    dataRow["SFreightApplyID"] = sFreightApplyID;
                    dataRow["SFreightApplyDetailID"] = new SFreightApplyDetail().NextSFreightApplyDetailID();
                }
            }
            // Content rows are linked the same way as detail rows. All keys are drawn before the
            // transaction below is opened.
            foreach (DataRow dataRow in sfreightapplycontentData.Tables[0].Rows)
            {
                if (dataRow.RowState == DataRowState.Added)
                {
                    dataRow["SFreightApplyID"] = sFreightApplyID;
                    dataRow["SFreightApplyContentID"] = new SFreightApplyContent().NextSFreightApplyContentID();
                }
            }
            // The three data-access objects share this one connection and transaction, so their
            // writes are committed or rolled back together.
            SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
            SqlTransaction tx = null;
            Boolean result;
            try
            {
                
                    using (SFreightApplys sfreightapplyDB = new SFreightApplys())
                        using (SFreightApplyDetails sFreightApplyDetailDB = new SFreightApplyDetails())
                            using (SFreightApplyContents sFreightApplyContentDB = new SFreightApplyContents())
                            {
                                conn.Open();
                                tx = conn.BeginTransaction();
                                result = sfreightapplyDB.UpdateSFreightApply(sfreightapplyData, tx, conn);
                                // &= still runs each update after an earlier one returned false.
                                // Any false leaves result false, which leads to the rollback
                                // below.
                                result &= sFreightApplyDetailDB.UpdateSFreightApplyDetail(sfreightapplydetailData,tx,conn);
                                result &= sFreightApplyContentDB.UpdateSFreightApplyContent(sfreightapplycontentData, tx, conn);
                                if (result)
                                {
                                    // AcceptChanges marks the rows unchanged in the caller's data
                                    // sets, so a later Update does not send the same inserts
                                    // again. It runs before Commit.
                                    sfreightapplyData.AcceptChanges();
                                    sfreightapplydetailData.AcceptChanges();
                                    sfreightapplycontentData.AcceptChanges();
                                    tx.Commit();
                                }
                                else
                                    tx.Rollback();
                            }
            }
            catch (Exception e)
            {
                // tx is null when the failure came before BeginTransaction, for example while
                // opening the connection, so there is nothing to roll back.
                if (tx != null)
                    tx.Rollback();
                result=false;
                throw e;
            }
            finally
            {
                // The transaction and connection are released here on success, rollback and
                // exception alike.
                if (tx != null)
                    tx.Dispose();
                conn.Close();
                conn.Dispose();
            }
            return result;
        }
	}
}

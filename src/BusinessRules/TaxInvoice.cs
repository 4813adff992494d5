/*
 * Handles tax invoices and their two kinds of link rows, TaxInvoiceAccount and
 * TaxInvoiceJobBalance. Invoice IDs come from the Seq counter with a TI prefix, and lookups
 * replace a null result with an empty TaxInvoiceData. DisableTaxInvoice and the three-argument
 * Update load or build the link rows, then write invoice, account links and job-balance links in
 * that order on one connection and transaction, accepting changes only after a commit. The delete
 * and the single-set Update write the invoice table alone. The disable, delete and three-argument
 * update turn exceptions raised during the write into a false result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// TaxInvoice 的摘要说明。
	/// </summary>
	public class TaxInvoice
	{
        public string NextTaxInvoiceID()
        {
            Seq aSeq = new Seq();
            int i = aSeq.GetNextValue("TaxInvoiceID");
            // The counter value is zero-padded to at least eight digits: 42 becomes TI00000042.
            // Values longer than eight digits are not cut.
            return "TI" + i.ToString("00000000");
        }
		/// <summary>
		/// 根据TaxInvoiceID获得TaxInvoice
		/// </summary>
		/// <param name="id">TaxInvoiceID</param>
		/// <returns>返回TaxInvoice数据的强类型对象</returns>
        public TaxInvoiceData GetTaxInvoiceByTaxInvoiceID(string id)
        {
            TaxInvoiceData aTaxInvoiceData;
            try
            {
                using (DormeVan.DataAccess.TaxInvoices aTaxInvoices = new DormeVan.DataAccess.TaxInvoices())
                {
                    aTaxInvoiceData = aTaxInvoices.LoadTaxInvoiceByTaxInvoiceID(id);
                }
                // 处理查询结果为null的情况
                if (aTaxInvoiceData == null)
                {
                    aTaxInvoiceData = new TaxInvoiceData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return aTaxInvoiceData;
        }

		/// <summary>
		/// 根据Conditiont获得TaxInvoice
		/// </summary>
		/// <param name="Condition">Condition</param>
		/// <returns>返回TaxInvoice数据的强类型对象</returns>
        public TaxInvoiceData GetTaxInvoiceByCondition(string condition)
        {
            TaxInvoiceData aTaxInvoiceData;
            try
            {
                using (DormeVan.DataAccess.TaxInvoices aTaxInvoices = new DormeVan.DataAccess.TaxInvoices())
                {
                    aTaxInvoiceData = aTaxInvoices.LoadTaxInvoiceByCondition(condition);
                }
                // 处理查询结果为null的情况
                if (aTaxInvoiceData == null)
                {
                    aTaxInvoiceData = new TaxInvoiceData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return aTaxInvoiceData;
        }
        /// <summary>
        /// 查询TaxInvoice
        /// </summary>
        /// <param name="queryFactor"></param>
        /// <param name="secuString"></param>
        /// <returns></returns>
        public TaxInvoiceData QueryTaxInvoice(string queryFactor, string secuString)
        {
            // Quotes in the keyword are doubled and the pattern is wrapped in %. For keyword 12
            // the condition is WHERE (TaxInvoiceID LIKE '%12%' OR Memo LIKE '%12%'). Unlike the
            // job search, no status filter is added, and an empty security string adds nothing.
            string likeStr = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "TaxInvoiceID" + likeStr;
            condition += " OR Memo" + likeStr;
            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            TaxInvoiceData ds = new TaxInvoice().GetTaxInvoiceByCondition(condition);
            return ds;
        }
        public bool DisableTaxInvoice(string taxInvoiceID)
        {
            // The lookup never returns null, so a missing invoice shows up as zero rows. The
            // method then falls through to return false without writing.
            DataSet taxInvoiceData = GetTaxInvoiceByTaxInvoiceID(taxInvoiceID);

            if (taxInvoiceData.Tables["TaxInvoice"].Rows.Count > 0)
            {
                // Only the status changes; the invoice row is kept and updated, not deleted.
                taxInvoiceData.Tables["TaxInvoice"].Rows[0]["TaxInvoiceStatusID"] = "Disabled";

                // The invoice ID is quote-escaped before going into the WHERE literal, so a'b
                // becomes 'a''b'. Every account link and job-balance link for the invoice is then
                // marked deleted, so they are removed in the same transaction as the status
                // change.
                DataSet taxInvoiceAccountData = new TaxInvoiceAccount().GetTaxInvoiceAccountByCondition(
                    string.Format(" WHERE {0}='{1}'", "TaxInvoiceID", (taxInvoiceID ?? "").Replace("'", "''")));

                foreach (DataRow dr in taxInvoiceAccountData.Tables["TaxInvoiceAccount"].Rows)
                    dr.Delete();

                DataSet taxInvoiceJobBalanceData = new TaxInvoiceJobBalance().GetTaxInvoiceJobBalanceByCondition(
                    string.Format(" WHERE {0}='{1}'", "TaxInvoiceID", (taxInvoiceID ?? "").Replace("'", "''")));

                foreach (DataRow dr in taxInvoiceJobBalanceData.Tables["TaxInvoiceJobBalance"].Rows)
                    dr.Delete();

                SqlConnection conn = new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString);
                SqlTransaction tran = null;
                bool blnResult = false;

                using (TaxInvoices aTaxInvoices = new TaxInvoices())
                {
                    using (TaxInvoiceAccounts taxInvoiceAccounts = new TaxInvoiceAccounts())
                    {
                        using (TaxInvoiceJobBalances taxInvoiceJobBalances = new TaxInvoiceJobBalances())
                        {
                            try
                            {
                                conn.Open();
                                tran = conn.BeginTransaction();

                                // The &= form runs all three updates even after one returns false,
                                // and the result is true only if all three are.
                                blnResult = aTaxInvoices.UpdateTaxInvoice(taxInvoiceData, tran, conn);
                                blnResult &= taxInvoiceAccounts.UpdateTaxInvoiceAccount(taxInvoiceAccountData, tran, conn);
                                blnResult &= taxInvoiceJobBalances.UpdateTaxInvoiceJobBalance(taxInvoiceJobBalanceData, tran, conn);

                                // When any update reports false, no commit or rollback is called
                                // here. Control leaves through finally, which disposes the
                                // uncommitted transaction, and the method returns false at the
                                // end.
                                if (blnResult)
                                {
                                    tran.Commit();
                                    taxInvoiceData.AcceptChanges();
                                    taxInvoiceAccountData.AcceptChanges();
                                    taxInvoiceJobBalanceData.AcceptChanges();
                                    return true;
                                }
                            }
                            catch
                            {
                                // Any exception is swallowed after the rollback and reported as
                                // false, so callers cannot see its cause.
                                if (tran != null)
                                    tran.Rollback();
                                return false;
                            }
                            finally
                            {
                                if (tran != null)
                                    tran.Dispose();
                                conn.Close();
                                conn.Dispose();
                            }
                        }
                    }
                }
            }

            return false;
        }

        public bool DeleteTaxInvoiceDoFor(string taxInvoiceID)
        {
            DataSet taxInvoiceData = GetTaxInvoiceByTaxInvoiceID(taxInvoiceID);

            if (taxInvoiceData.Tables["TaxInvoice"].Rows.Count > 0)
            {
                DataRow dr = taxInvoiceData.Tables["TaxInvoice"].Rows[0];

                // Only invoices of type DoFor may be deleted here. Any other type returns false,
                // and the row is left untouched.
                if (GHelper.GetDBString(dr["TaxInvoiceTypeID"]) != "DoFor")
                    return false;

                dr.Delete();

                bool blnResult = false;

                try
                {
                    using (TaxInvoices aTaxInvoices = new TaxInvoices())
                    {
                        // This uses the UpdateTaxInvoice overload without a transaction, and link
                        // rows referring to the invoice are not touched.
                        blnResult = aTaxInvoices.UpdateTaxInvoice(taxInvoiceData);

                        if (blnResult)
                        {
                            taxInvoiceData.AcceptChanges();
                            return true;
                        }
                    }
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

		/// <summary>
		/// 修改TaxInvoice,注意数据类型
		/// </summary>
		/// <param name="taxinvoiceData">为DataSet数据，包含数据对象TaxInvoiceData</param>
		/// <returns></returns>
        public bool Update(System.Data.DataSet taxinvoiceData)
        {
            ApplicationAssert.CheckCondition(taxinvoiceData != null, "taxinvoiceData can't be null", ApplicationAssert.LineNumber);
            bool bResult;
            try
            {
                using (TaxInvoices aTaxInvoices = new TaxInvoices())
                {
                    bResult = aTaxInvoices.UpdateTaxInvoice(taxinvoiceData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }
        /// <summary>
        /// 更新开票纪录
        /// </summary>
        /// <param name="taxInvoiceData"></param>
        /// <param name="taxInvoiceJobBalanceData"></param>
        /// <param name="idData"></param>
        /// <returns></returns>
        public bool Update(ref DataSet taxInvoiceData, ref DataSet taxInvoiceJobBalanceData, DataSet idData)
        {
            ApplicationAssert.CheckCondition(taxInvoiceData != null, "taxInvoiceData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(taxInvoiceJobBalanceData != null, "taxInvoiceJobBalanceData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(idData != null, "idData can't be null", ApplicationAssert.LineNumber);

            // Only the first TaxInvoice row is read, so the set must hold at least one row. A new
            // row gets its TI number here, before its ID is copied into the link rows.
            DataRow tiRow = taxInvoiceData.Tables["TaxInvoice"].Rows[0];

            if (DataRowState.Added == tiRow.RowState)
                tiRow["TaxInvoiceID"] = NextTaxInvoiceID();

            string taxInvoiceID = GHelper.GetDBString(tiRow["TaxInvoiceID"]);
           
            // Existing account links for the invoice are loaded first. When any exist, they are
            // written back as loaded and idData is ignored.
            DataSet taxInvoiceAccountData = new TaxInvoiceAccount().GetTaxInvoiceAccountByCondition(
                " WHERE TaxInvoiceID='" + taxInvoiceID+ "'");

            if (taxInvoiceAccountData == null || taxInvoiceAccountData.Tables["TaxInvoiceAccount"].Rows.Count <= 0)
            {
                taxInvoiceAccountData = new TaxInvoiceAccountData();

                // Only when the invoice has no account links yet is one link row created per row
                // of idData's ID table. Each row holds that account ID, the invoice ID and its own
                // six-digit link ID; for example, three IDs give three Added rows.
                foreach (DataRow dr in idData.Tables["ID"].Rows)
                {
                    string accountID = Convert.ToString(dr["ID"]);

                    DataRow newRow = taxInvoiceAccountData.Tables["TaxInvoiceAccount"].NewRow();
                    taxInvoiceAccountData.Tables["TaxInvoiceAccount"].Rows.Add(newRow);
                    newRow["AccountID"] = accountID;
                    newRow["TaxInvoiceID"] = taxInvoiceID;
                    newRow["TaxInvoiceAccountID"] =
                        new TaxInvoiceAccount().NextTaxInvoiceAccountID();
                }
            }

            // The job-balance table is taken by position, as Tables[0]. Every non-deleted row is
            // stamped with the invoice ID, so the saved invoice claims all of them, and Added rows
            // also get a fresh link ID.
            foreach (DataRow dr in taxInvoiceJobBalanceData.Tables[0].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                    dr["TaxInvoiceID"] = taxInvoiceID;

                if (DataRowState.Added == dr.RowState)
                    dr["TaxInvoiceJobBalanceID"] = new TaxInvoiceJobBalance().NextTaxInvoiceJobBalanceID();
            }

            SqlConnection conn = new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString);
            SqlTransaction tran = null;

            using (TaxInvoices aTaxInvoices = new TaxInvoices())
            {
                using (TaxInvoiceAccounts taxInvoiceAccounts = new TaxInvoiceAccounts())
                {
                    using (TaxInvoiceJobBalances taxInvoiceJobBalances=new TaxInvoiceJobBalances())
                    {
                        bool blnResult = false;
                        try
                        {
                            conn.Open();
                            tran = conn.BeginTransaction();

                            // Invoice rows are written first, then account links, then job-balance
                            // links. The &= form keeps calling later updates after a false result,
                            // and the commit needs all three to be true.
                            blnResult = aTaxInvoices.UpdateTaxInvoice(taxInvoiceData, tran, conn);
                            blnResult &= taxInvoiceAccounts.UpdateTaxInvoiceAccount(taxInvoiceAccountData, tran, conn);
                            blnResult &= taxInvoiceJobBalances.UpdateTaxInvoiceJobBalance(taxInvoiceJobBalanceData, tran, conn);
                            if (blnResult)
                            {
                                tran.Commit();
                                // AcceptChanges follows the commit, so after a rollback the
                                // caller's datasets still hold their pending changes and the IDs
                                // assigned above.
                                taxInvoiceData.AcceptChanges();
                                taxInvoiceAccountData.AcceptChanges();
                                taxInvoiceJobBalanceData.AcceptChanges();
                                return true;
                            }
                            tran.Rollback();
                            return false;
                        }
                        catch (Exception ex)
                        {
                            // The exception is dropped after the rollback, and the method reports
                            // false.
                            if (tran != null)
                                tran.Rollback();
                            return false;
                        }
                        finally
                        {
                            if (tran != null)
                                tran.Dispose();
                            conn.Close();
                            conn.Dispose();
                        }

                    }
                }
            }
        }
		


	}
}

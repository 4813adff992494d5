/*
 * Manages the rows linking tax invoices to job balances, via the TaxInvoiceJobBalances data-access
 * object. The Seq counter named TaxInvoiceJobBalanceID supplies six-digit IDs, and lookups and the
 * keyword search substitute an empty TaxInvoiceJobBalanceData for null. Update numbers Added rows
 * and then writes the set in one call. TaxInvoice draws on the ID generator and the condition
 * lookup when it saves or disables an invoice.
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
	/// TaxInvoiceJobBalance 的摘要说明。
	/// </summary>
	public class TaxInvoiceJobBalance
	{
		public string NextTaxInvoiceJobBalanceID()
		{
			Seq aSeq=new Seq();
			int i=aSeq.GetNextValue("TaxInvoiceJobBalanceID");
			// Padding gives at least six digits: 315 becomes 000315, and 1234567 stays 1234567.
			return i.ToString("000000");
		}
		/// <summary>
		/// 根据TaxInvoiceJobBalanceID获得TaxInvoiceJobBalance
		/// </summary>
		/// <param name="id">TaxInvoiceJobBalanceID</param>
		/// <returns>返回TaxInvoiceJobBalance数据的强类型对象</returns>
        public TaxInvoiceJobBalanceData GetTaxInvoiceJobBalanceByTaxInvoiceJobBalanceID(string id)
        {
            TaxInvoiceJobBalanceData aTaxInvoiceJobBalanceData;
            try
            {
                using (DormeVan.DataAccess.TaxInvoiceJobBalances aTaxInvoiceJobBalances = new DormeVan.DataAccess.TaxInvoiceJobBalances())
                {
                    aTaxInvoiceJobBalanceData = aTaxInvoiceJobBalances.LoadTaxInvoiceJobBalanceByTaxInvoiceJobBalanceID(id);
                }
                // 处理查询结果为null的情况
                if (aTaxInvoiceJobBalanceData == null)
                {
                    aTaxInvoiceJobBalanceData = new TaxInvoiceJobBalanceData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Callers get a non-null set even when nothing matched, so they need no null check.
            return aTaxInvoiceJobBalanceData;
        }

		/// <summary>
		/// 根据Conditiont获得TaxInvoiceJobBalance
		/// </summary>
		/// <param name="Condition">Condition</param>
		/// <returns>返回TaxInvoiceJobBalance数据的强类型对象</returns>
        public TaxInvoiceJobBalanceData GetTaxInvoiceJobBalanceByCondition(string condition)
        {
            TaxInvoiceJobBalanceData aTaxInvoiceJobBalanceData;
            try
            {
                using (DormeVan.DataAccess.TaxInvoiceJobBalances aTaxInvoiceJobBalances = new DormeVan.DataAccess.TaxInvoiceJobBalances())
                {
                    aTaxInvoiceJobBalanceData = aTaxInvoiceJobBalances.LoadTaxInvoiceJobBalanceByCondition(condition);
                }
                // 处理查询结果为null的情况
                if (aTaxInvoiceJobBalanceData == null)
                {
                    aTaxInvoiceJobBalanceData = new TaxInvoiceJobBalanceData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return aTaxInvoiceJobBalanceData;
        }
        /// <summary>
        /// 查询TaxInvoiceJobBalance
        /// </summary>
        /// <param name="queryFactor"></param>
        /// <param name="secuString"></param>
        /// <returns></returns>
        public TaxInvoiceJobBalanceData QueryTaxInvoiceJobBalance(string queryFactor, string secuString)
        {
            // Doubling single quotes keeps the keyword inside the literal, so x'y yields LIKE
            // '%x''y%'. The condition then matches TaxInvoiceJobBalanceID or Memo.
            string likeStr = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "TaxInvoiceJobBalanceID" + likeStr;
            condition += " OR Memo" + likeStr;
            // Parentheses group the two OR terms so an appended security filter applies to both.
            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            // The search creates a fresh TaxInvoiceJobBalance and uses its condition lookup, so
            // its result never comes back null.
            TaxInvoiceJobBalanceData ds = new TaxInvoiceJobBalance().GetTaxInvoiceJobBalanceByCondition(condition);
            return ds;
        }

		/// <summary>
		/// 修改TaxInvoiceJobBalance,注意数据类型
		/// </summary>
		/// <param name="taxinvoicejobbalanceData">为DataSet数据，包含数据对象TaxInvoiceJobBalanceData</param>
		/// <returns></returns>
        public bool Update(System.Data.DataSet taxinvoicejobbalanceData)
        {
            ApplicationAssert.CheckCondition(taxinvoicejobbalanceData != null, "taxinvoicejobbalanceData can't be null", ApplicationAssert.LineNumber);
            // Each Added row gets its own ID from a separate Seq call before the write. The loop
            // changes only field values, so iterating the Rows collection while assigning is
            // allowed.
            foreach (System.Data.DataRow dataRow in taxinvoicejobbalanceData.Tables["TaxInvoiceJobBalance"].Rows)
                if (System.Data.DataRowState.Added == dataRow.RowState)
                    dataRow["TaxInvoiceJobBalanceID"] = NextTaxInvoiceJobBalanceID();
            bool bResult;
            try
            {
                using (TaxInvoiceJobBalances aTaxInvoiceJobBalances = new TaxInvoiceJobBalances())
                {
                    // The boolean from UpdateTaxInvoiceJobBalance is returned unchanged, and the
                    // dataset's row states are not accepted here.
                    bResult = aTaxInvoiceJobBalances.UpdateTaxInvoiceJobBalance(taxinvoicejobbalanceData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }
		


	}
}

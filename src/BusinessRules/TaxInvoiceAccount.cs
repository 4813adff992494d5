/*
 * Manages account link rows for tax invoices through the TaxInvoiceAccounts data-access object.
 * IDs come from the Seq counter named TaxInvoiceAccountID, and lookups and searches return an
 * empty TaxInvoiceAccountData in place of null. Update stamps IDs on new rows before writing the
 * whole set in one call. TaxInvoice uses the ID generator and the condition lookup when it builds
 * or removes an invoice's account links.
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
	/// TaxInvoiceAccount 的摘要说明。
	/// </summary>
	public class TaxInvoiceAccount
	{
		public string NextTaxInvoiceAccountID()
		{
			Seq aSeq=new Seq();
			int i=aSeq.GetNextValue("TaxInvoiceAccountID");
			// The value is zero-padded to at least six digits with no prefix: 7 becomes 000007.
			return i.ToString("000000");
		}
		/// <summary>
		/// 根据TaxInvoiceAccountID获得TaxInvoiceAccount
		/// </summary>
		/// <param name="id">TaxInvoiceAccountID</param>
		/// <returns>返回TaxInvoiceAccount数据的强类型对象</returns>
        public TaxInvoiceAccountData GetTaxInvoiceAccountByTaxInvoiceAccountID(string id)
        {
            TaxInvoiceAccountData aTaxInvoiceAccountData;
            try
            {
                using (DormeVan.DataAccess.TaxInvoiceAccounts aTaxInvoiceAccounts = new DormeVan.DataAccess.TaxInvoiceAccounts())
                {
                    aTaxInvoiceAccountData = aTaxInvoiceAccounts.LoadTaxInvoiceAccountByTaxInvoiceAccountID(id);
                }
                // 处理查询结果为null的情况
                if (aTaxInvoiceAccountData == null)
                {
                    aTaxInvoiceAccountData = new TaxInvoiceAccountData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return aTaxInvoiceAccountData;
        }

		/// <summary>
		/// 根据Conditiont获得TaxInvoiceAccount
		/// </summary>
		/// <param name="Condition">Condition</param>
		/// <returns>返回TaxInvoiceAccount数据的强类型对象</returns>
        public TaxInvoiceAccountData GetTaxInvoiceAccountByCondition(string condition)
        {
            TaxInvoiceAccountData aTaxInvoiceAccountData;
            try
            {
                using (DormeVan.DataAccess.TaxInvoiceAccounts aTaxInvoiceAccounts = new DormeVan.DataAccess.TaxInvoiceAccounts())
                {
                    aTaxInvoiceAccountData = aTaxInvoiceAccounts.LoadTaxInvoiceAccountByCondition(condition);
                }
                // 处理查询结果为null的情况
                if (aTaxInvoiceAccountData == null)
                {
                    aTaxInvoiceAccountData = new TaxInvoiceAccountData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return aTaxInvoiceAccountData;
        }
        /// <summary>
        /// 查询TaxInvoiceAccount
        /// </summary>
        /// <param name="queryFactor"></param>
        /// <param name="secuString"></param>
        /// <returns></returns>
        public TaxInvoiceAccountData QueryTaxInvoiceAccount(string queryFactor, string secuString)
        {
            // Single quotes are doubled and the keyword is wrapped in %. A null keyword gives LIKE
            // '%%', which matches every row whose column is not null. For ab the condition reads
            // WHERE (TaxInvoiceAccountID LIKE '%ab%' OR Memo LIKE '%ab%').
            string likeStr = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "TaxInvoiceAccountID" + likeStr;
            condition += " OR Memo" + likeStr;
            condition = "WHERE (" + condition + ")";
            // The security filter is ANDed outside the parentheses, so it restricts both keyword
            // terms. A null or empty filter adds nothing.
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            TaxInvoiceAccountData ds = new TaxInvoiceAccount().GetTaxInvoiceAccountByCondition(condition);
            return ds;
        }

		/// <summary>
		/// 修改TaxInvoiceAccount,注意数据类型
		/// </summary>
		/// <param name="taxinvoiceaccountData">为DataSet数据，包含数据对象TaxInvoiceAccountData</param>
		/// <returns></returns>
        public bool Update(System.Data.DataSet taxinvoiceaccountData)
        {
            ApplicationAssert.CheckCondition(taxinvoiceaccountData != null, "taxinvoiceaccountData can't be null", ApplicationAssert.LineNumber);
            // Only Added rows receive a new ID, with one Seq call per row; modified and deleted
            // rows keep theirs. The new IDs stay in the dataset even if the write later fails.
            foreach (System.Data.DataRow dataRow in taxinvoiceaccountData.Tables["TaxInvoiceAccount"].Rows)
                if (System.Data.DataRowState.Added == dataRow.RowState)
                    dataRow["TaxInvoiceAccountID"] = NextTaxInvoiceAccountID();
            bool bResult;
            try
            {
                using (TaxInvoiceAccounts aTaxInvoiceAccounts = new TaxInvoiceAccounts())
                {
                    // The data-access result is returned as is. No AcceptChanges is called here,
                    // so row states are whatever UpdateTaxInvoiceAccount leaves them.
                    bResult = aTaxInvoiceAccounts.UpdateTaxInvoiceAccount(taxinvoiceaccountData);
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

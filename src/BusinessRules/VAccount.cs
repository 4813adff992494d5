/*
 * Reads the VAccount view. After each load, it fills the TaxInvoiceNo column of every account row
 * with a comma-joined list of the invoice numbers linked to it through TaxInvoiceAccount.
 * GetVAccountByDSID fetches one account for each entry in an ID table and collects the rows.
 * QueryVAccount builds a wide LIKE search that also matches accounts whose coagent short name fits
 * the search text. Both go through GetVAccountByCondition, so each row they return has its invoice
 * list filled in.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common;
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;
    using DormeVan.SystemFrameworks;
    using System;
    using System.Collections;
    using System.Data;

    public class VAccount
    {
        public VAccountData GetVAccountByCondition(string condition)
        {
            VAccountData data;
            using (VAccounts accounts = new VAccounts())
            {
                data = accounts.LoadVAccountByCondition(condition);
            }
            if (data == null)
            {
                data = new VAccountData();
            }
            // Runs one tax invoice query per account row. Linked invoices A1 and B2 give "A1,B2";
            // an account with no linked invoices gets an empty string.
            foreach (DataRow accountRow in data.Tables["VAccount"].Rows)
            {
                string accountID = GHelper.GetDBString(accountRow["AccountID"]);
                DataSet set = new TaxInvoice().GetTaxInvoiceByCondition(" WHERE TaxInvoiceID IN(SELECT TaxInvoiceID FROM TaxInvoiceAccount WHERE AccountID='" + accountID + "')");
                string taxInvoiceNos = "";
                foreach (DataRow row in set.Tables["TaxInvoice"].Rows)
                {
                    // A comma is placed before every number except the first, so the list has no
                    // leading or trailing comma.
                    if (taxInvoiceNos != "")
                    {
                        taxInvoiceNos = taxInvoiceNos + ",";
                    }
                    taxInvoiceNos = taxInvoiceNos + GHelper.GetDBString(row["TaxInvoiceNo"]);
                }
                accountRow["TaxInvoiceNo"] = taxInvoiceNos;
            }
            return data;
        }

        public VAccountData GetVAccountByDSID(DataSet dsID)
        {
            ApplicationAssert.CheckCondition(dsID != null, "dsID can't be null", ApplicationAssert.LineNumber);
            VAccountData data = new VAccountData();
            // Expects a table named ID with a column named ID. Each ID goes through the condition
            // read, so its invoice list is filled, and must match exactly one account or the
            // assertion fails.
            foreach (DataRow row in dsID.Tables["ID"].Rows)
            {
                string accountID = GHelper.GetDBString(row["ID"]);
                string condition = " WHERE AccountID='" + accountID?.Replace("'", "''") + "'";
                DataSet set = this.GetVAccountByCondition(condition);
                ApplicationAssert.CheckCondition(set != null, "dsTmp can't be null", ApplicationAssert.LineNumber);
                ApplicationAssert.CheckCondition(set.Tables["VAccount"].Rows.Count == 1, "dsTmp Row count must be null", ApplicationAssert.LineNumber);
                // ImportRow copies the row's values and row state into the result table, so the
                // rows come out in the same order as the IDs.
                data.Tables["VAccount"].ImportRow(set.Tables["VAccount"].Rows[0]);
            }
            if (data == null)
            {
                data = new VAccountData();
            }
            return data;
        }

        public DataSet QueryVAccount(string queryFactor, string secuString)
        {
            string likeFactor = " LIKE '%" + queryFactor?.Replace("'", "''") + "%'";
            string condition = "AccountID" + likeFactor;
            condition = condition + " OR JobID" + likeFactor;
            condition = condition + " OR SO" + likeFactor;
            condition = condition + " OR MasterBLNo" + likeFactor;
            condition = condition + " OR ContainerInfo" + likeFactor;
            condition = condition + " OR InvoiceNo" + likeFactor;
            // Coagents are searched by short name first, and each matching CoagentID is added to
            // the account filter. For example, two matches add OR CoagentID='x' OR CoagentID='y'
            // inside the parentheses.
            string coagentCondition = "WHERE CoagentShort" + likeFactor;
            DataSet set = new Coagent().GetCoagentByCondition(coagentCondition);
            foreach (DataRow row in set.Tables["Coagent"].Rows)
            {
                condition = condition + " OR CoagentID='" + row["CoagentID"].ToString() + "'";
            }
            // The parentheses keep every OR term, including the coagent ones, under any security
            // filter that follows.
            condition = "WHERE (" + condition + ")";
            if ((secuString != null) && (secuString != ""))
            {
                condition = condition + " AND " + secuString;
            }
            DataSet data = new VAccount().GetVAccountByCondition(condition);
            return data;
        }
    }
}

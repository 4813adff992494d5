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
            VAccountData data2;
            using (VAccounts accounts = new VAccounts())
            {
                data2 = accounts.LoadVAccountByCondition(condition);
            }
            if (data2 == null)
            {
                data2 = new VAccountData();
            }
            IEnumerator enumerator = data2.Tables["VAccount"].Rows.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DataRow current = (DataRow) enumerator.Current;
                    string dBString = GHelper.GetDBString(current["AccountID"]);
                    DataSet set = new TaxInvoice().GetTaxInvoiceByCondition(" WHERE TaxInvoiceID IN(SELECT TaxInvoiceID FROM TaxInvoiceAccount WHERE AccountID='" + dBString + "')");
                    string str2 = "";
                    foreach (DataRow row in set.Tables["TaxInvoice"].Rows)
                    {
                        if (str2 != "")
                        {
                            str2 = str2 + ",";
                        }
                        str2 = str2 + GHelper.GetDBString(row["TaxInvoiceNo"]);
                    }
                    current["TaxInvoiceNo"] = str2;
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return data2;
        }

        public VAccountData GetVAccountByDSID(DataSet dsID)
        {
            ApplicationAssert.CheckCondition(dsID != null, "dsID can't be null", ApplicationAssert.LineNumber);
            VAccountData data2 = new VAccountData();
            foreach (DataRow row in dsID.Tables["ID"].Rows)
            {
                string dBString = GHelper.GetDBString(row["ID"]);
                string condition = " WHERE AccountID='" + dBString?.Replace("'", "''") + "'";
                DataSet set = this.GetVAccountByCondition(condition);
                ApplicationAssert.CheckCondition(set != null, "dsTmp can't be null", ApplicationAssert.LineNumber);
                ApplicationAssert.CheckCondition(set.Tables["VAccount"].Rows.Count == 1, "dsTmp Row count must be null", ApplicationAssert.LineNumber);
                data2.Tables["VAccount"].ImportRow(set.Tables["VAccount"].Rows[0]);
            }
            if (data2 == null)
            {
                data2 = new VAccountData();
            }
            return data2;
        }

        public DataSet QueryVAccount(string queryFactor, string secuString)
        {
            string str = " LIKE '%" + queryFactor?.Replace("'", "''") + "%'";
            string str2 = "AccountID" + str;
            str2 = str2 + " OR JobID" + str;
            str2 = str2 + " OR SO" + str;
            str2 = str2 + " OR MasterBLNo" + str;
            str2 = str2 + " OR ContainerInfo" + str;
            str2 = str2 + " OR InvoiceNo" + str;
            string condition = "WHERE CoagentShort" + str;
            DataSet set = new Coagent().GetCoagentByCondition(condition);
            foreach (DataRow row in set.Tables["Coagent"].Rows)
            {
                str2 = str2 + " OR CoagentID='" + row["CoagentID"].ToString() + "'";
            }
            str2 = "WHERE (" + str2 + ")";
            if ((secuString != null) && (secuString != ""))
            {
                str2 = str2 + " AND " + secuString;
            }
            DataSet set2 = new VAccount().GetVAccountByCondition(str2);
            return set2;
        }
    }
}

/*
 * Reads and saves job balance records through the TJobBalances data-access object. Both read
 * methods return a dataset in every case: when the loader gives back null, they return an empty
 * TJobBalanceData instead. QueryTJobBalance turns search text into a LIKE filter over the ID and
 * Memo columns and passes it to the condition read. Update gives each new row a sequence-based ID
 * and then hands the whole dataset to the data layer.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;
    using DormeVan.SystemFrameworks;
    using System;
    using System.Data;

    public class TJobBalance
    {
        /// <summary>
        /// Takes the next value of the TJobBalanceID sequence and pads it to at least six digits,
        /// so 42 becomes "000042"; values above 999999 keep all their digits.
        /// </summary>
        public string NextTJobBalanceID() => 
            new Seq().GetNextValue("TJobBalanceID").ToString("000000");

        public TJobBalanceData GetTJobBalanceByCondition(string condition)
        {
            TJobBalanceData data;
            try
            {
                // The using block disposes the loader once the load returns, and only the returned
                // dataset is used after that.
                using (TJobBalances balances = new TJobBalances())
                {
                    data = balances.LoadTJobBalanceByCondition(condition);
                }
                // A null result becomes an empty typed dataset, so callers can read its tables
                // without a null check.
                if (data == null)
                {
                    data = new TJobBalanceData();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return data;
        }

        public TJobBalanceData GetTJobBalanceByTJobBalanceID(string id)
        {
            TJobBalanceData data;
            try
            {
                using (TJobBalances balances = new TJobBalances())
                {
                    data = balances.LoadTJobBalanceByTJobBalanceID(id);
                }
                if (data == null)
                {
                    data = new TJobBalanceData();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return data;
        }

        public TJobBalanceData QueryTJobBalance(string queryFactor, string secuString)
        {
            // Doubling single quotes keeps the search text inside the SQL literal. A null
            // queryFactor gives LIKE '%%', which matches any non-null value.
            string likeFactor = " LIKE '%" + queryFactor?.Replace("'", "''") + "%'";
            string condition = "TJobBalanceID" + likeFactor;
            condition = condition + " OR Memo" + likeFactor;
            // The parentheses make any security filter added below apply to both OR terms, e.g.
            // WHERE (TJobBalanceID LIKE '%7%' OR Memo LIKE '%7%') AND ...
            condition = "WHERE (" + condition + ")";
            if ((secuString != null) && (secuString != ""))
            {
                condition = condition + " AND " + secuString;
            }
            TJobBalanceData data = new TJobBalance().GetTJobBalanceByCondition(condition);
            return data;
        }

        public bool Update(DataSet tjobbalanceData)
        {
            ApplicationAssert.CheckCondition(tjobbalanceData != null, "tjobbalanceData can't be null", ApplicationAssert.LineNumber);
            // Only rows in the Added state get an ID, and they get it before the save, so the
            // insert carries the new key. Modified and deleted rows keep their keys, and each new
            // row uses up one sequence value.
            foreach (DataRow row in tjobbalanceData.Tables["TJobBalance"].Rows)
            {
                if (DataRowState.Added == row.RowState)
                {
                    row["TJobBalanceID"] = this.NextTJobBalanceID();
                }
            }
            bool flag = false;
            try
            {
                using (TJobBalances balances = new TJobBalances())
                {
                    // The data layer's success flag is returned to the caller as it is.
                    flag = balances.UpdateTJobBalance(tjobbalanceData);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return flag;
        }
    }
}

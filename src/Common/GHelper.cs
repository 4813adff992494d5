/*
 * Static helpers that read raw database values as typed results, with defaults for null or DBNull.
 * They also round and hash values, and pick an exchange rate from a rate table using those
 * readers.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;

namespace DormeVan.Common
{
    public static class GHelper
    {
        /// <summary>
        /// For null or DBNull these readers return an empty string, 0, false or DateTime.MinValue;
        /// any other value goes through Convert, which throws on input it cannot convert.
        /// </summary>
        public static string GetDBString(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public static decimal GetDBDecimal(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToDecimal(value);
        }

        public static int GetDBInt(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        public static bool GetDBBool(object value)
        {
            return value == null || value == DBNull.Value ? false : Convert.ToBoolean(value);
        }

        public static DateTime GetDBDateTime(object value)
        {
            return value == null || value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        public static decimal Round(decimal value, int decimals)
        {
            // AwayFromZero means 2.345 to two places gives 2.35, not the 2.34 that banker's
            // rounding gives.
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        public static string HashString(string value)
        {
            // A null input hashes like an empty string; the output is 64 uppercase hex characters.
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(value ?? ""));
            return Convert.ToHexString(hash);
        }

        public static decimal GetExchangeRateToRMB(DataTable exchangeRate, string moneyTypeID, DateTime date)
        {
            if (moneyTypeID == "RMB")
                return 1;
            decimal rate = 0;
            DateTime rateDate = DateTime.MinValue;
            foreach (DataRow row in exchangeRate.Rows)
            {
                DateTime effectDate = GetDBDateTime(row["EffectDate"]);
                // Keeps the latest EffectDate not after the given date, and on equal dates the
                // later row wins because of >=. The result is 0 if no row matches, and 1 for RMB.
                if (GetDBString(row["MoneyTypeID"]) == moneyTypeID && effectDate <= date && effectDate >= rateDate)
                {
                    rate = GetDBDecimal(row["Rate"]);
                    rateDate = effectDate;
                }
            }
            return rate;
        }
    }
}

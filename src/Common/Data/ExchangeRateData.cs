/*
 * Creates a DataSet with one ExchangeRate table that stores Rate as decimal and EffectDate as
 * DateTime. It also exposes that table through a property.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ExchangeRateData : DataSet
    {
        public ExchangeRateData()
        {
            DataTable table = Tables.Add("ExchangeRate");
            table.Columns.Add("ExchangeRateID", typeof(string));
            table.Columns.Add("MoneyTypeID", typeof(string));
            table.Columns.Add("Rate", typeof(decimal));
            table.Columns.Add("EffectDate", typeof(DateTime));
            table.Columns.Add("Memo", typeof(string));
        }

        /// <summary>
        /// Looks the table up by name on every call, so it returns null if the table has been
        /// removed from Tables.
        /// </summary>
        public DataTable ExchangeRate { get { return Tables["ExchangeRate"]; } }
    }
}

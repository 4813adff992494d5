/*
 * Helpers that build and store test data: AddRow fills one new row from alternating column names
 * and values, Templates stores IDConfig rows whose name and content the tests set before IDs are
 * generated, Store merges several DataSets and writes them in one DBSync call, and Ids builds the
 * ID list that several rules methods take.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;

namespace DormeVan.Tests
{
    internal static class TestRows
    {
        /// <summary>
        /// namesAndValues alternates column name and value, so its length must be even; the row is
        /// added to the table and the same set is returned so calls can be chained.
        /// </summary>
        public static T AddRow<T>(this T data, string table, params object[] namesAndValues) where T : DataSet
        {
            DataRow row = data.Tables[table].NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                row[(string)namesAndValues[i]] = namesAndValues[i + 1];
            }
            data.Tables[table].Rows.Add(row);
            return data;
        }

        public static DataRow Row(this DataSet data, string table)
        {
            return data.Tables[table].Rows[0];
        }

        public static bool Templates(params string[] namesAndContents)
        {
            IDConfigData data = new IDConfigData();
            for (int i = 0; i < namesAndContents.Length; i += 2)
            {
                // Each pair becomes one IDConfig row whose ID and name are both the given name.
                data.AddRow("IDConfig", "IDConfigID", namesAndContents[i], "IDName", namesAndContents[i], "ConfigContent", namesAndContents[i + 1]);
            }
            return new IDConfig().Update(data);
        }

        public static void Store(params DataSet[] sets)
        {
            DataSet all = new DataSet();
            foreach (DataSet set in sets)
            {
                // Merging gathers the tables and rows into one set, so a single UpdateDs2DB call
                // stores them all.
                all.Merge(set);
            }
            new DBSync().UpdateDs2DB(all);
        }

        public static DataSet Ids(params string[] ids)
        {
            IDListData data = new IDListData();
            foreach (string id in ids)
            {
                data.AddRow("ID", "ID", id);
            }
            return data;
        }
    }
}

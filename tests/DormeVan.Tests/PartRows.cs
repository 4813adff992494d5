using System.Data;

namespace DormeVan.Tests
{
    internal static class PartRows
    {
        public static T Add<T>(T data, string table, params object[] namesAndValues) where T : DataSet
        {
            DataRow row = data.Tables[table].NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                row[(string)namesAndValues[i]] = namesAndValues[i + 1];
            }
            data.Tables[table].Rows.Add(row);
            return data;
        }

        public static DataTable Table(DataSet data)
        {
            return data.Tables[0];
        }
    }
}

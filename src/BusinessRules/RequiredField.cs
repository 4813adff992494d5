/*
 * Business rules for required-field records. The class hands out six-digit IDs from the
 * "RequiredFieldID" sequence, loads records by ID or by a caller's WHERE clause, searches the ID
 * and Memo columns for a keyword, and saves a DataSet after its added rows get new IDs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using Data = DormeVan.Common.Data;
using DataAccess = DormeVan.DataAccess;
using SystemFrameworks = DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
    /// <summary>
    /// RequiredField Table BusinessRules
    /// </summary>
    public partial class RequiredField
    {
        public string NextRequiredFieldID()
        {
            // Zero-pads the next sequence value to six digits with no prefix: 27 becomes "000027".
            return new Seq().GetNextValue("RequiredFieldID").ToString("000000");
        }

        public Data.RequiredFieldData GetRequiredFieldByRequiredFieldID(string id)
        {
            // The caller gets an empty RequiredFieldData instead of null when the data-access load
            // returns nothing.
            Data.RequiredFieldData dataSet;

            try
            {
                using (DataAccess.RequiredFields da = new DormeVan.DataAccess.RequiredFields())
                    dataSet = da.LoadRequiredFieldByRequiredFieldID(id);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.RequiredFieldData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// The condition is used as is, so it must be a complete clause such as the one
        /// QueryRequiredField builds.
        /// </summary>
        public Data.RequiredFieldData GetRequiredFieldByCondition(string condition)
        {
            Data.RequiredFieldData dataSet;

            try
            {
                using (DataAccess.RequiredFields da = new DormeVan.DataAccess.RequiredFields())
                    dataSet = da.LoadRequiredFieldByCondition(condition);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.RequiredFieldData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// Example: queryFactor name gives WHERE (RequiredFieldID LIKE '%name%' OR Memo LIKE
        /// '%name%'), followed by AND and secuString if one is given. Quotes are doubled, and a
        /// null factor becomes empty, matching any non-null value.
        /// </summary>
        public Data.RequiredFieldData QueryRequiredField(string queryFactor, string secuString)
        {
            // LIKE Condition

            string likeCondition = " LIKE " + "'%" + (queryFactor ?? "").Replace("'", "''") + "%'";


            // ID Condition

            string idCondition = "RequiredFieldID" + likeCondition;


            // Memo Condiction

            string memoCondition = "Memo" + likeCondition;


            // QueryRequiredField Condiction

            string queryCondition = "WHERE " + "(" + idCondition;

            queryCondition += " OR " + memoCondition;

            queryCondition += ")";


            // SecuString Condition
            
            if (secuString != null && secuString != "")
                queryCondition += " AND " + secuString; 


            // GetRequiredField

            Data.RequiredFieldData queryRequiredField = (new DormeVan.BusinessRules.RequiredField()).GetRequiredFieldByCondition(queryCondition);

            return queryRequiredField;
        }

        /// <summary>
        /// Added rows each take a fresh RequiredFieldID from the sequence before saving, so inserts
        /// carry a key; rows in other states are unchanged by this loop.
        /// </summary>
        public bool Update(DataSet requiredfieldData)
        {
            // 检查参数
            SystemFrameworks.ApplicationAssert.CheckCondition(requiredfieldData != null, "requiredfieldData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);


            // 检查是否需要修改PrimaryKey

            foreach (DataRow dr in requiredfieldData.Tables["RequiredField"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["RequiredFieldID"] = NextRequiredFieldID(); ;


            // 更新数据库
            try
            {
                // The update runs through the data-access object without a shared transaction, so
                // only this DataSet's rows are written.
                using (DataAccess.RequiredFields da = new DormeVan.DataAccess.RequiredFields())
                    return da.UpdateRequiredField(requiredfieldData);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}

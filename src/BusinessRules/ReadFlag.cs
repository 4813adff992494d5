/*
 * Business rules for read-flag records. The class gives out six-digit IDs from the "ReadFlagID"
 * sequence, loads records by ID or by a WHERE clause, filters by a keyword over the ID and Memo
 * columns, and saves a DataSet after keying its added rows.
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
    /// ReadFlag Table BusinessRules
    /// </summary>
    public partial class ReadFlag
    {
        public string NextReadFlagID()
        {
            // Six-digit zero-padded sequence value with no prefix; 45 becomes "000045".
            return new Seq().GetNextValue("ReadFlagID").ToString("000000");
        }

        public Data.ReadFlagData GetReadFlagByReadFlagID(string id)
        {
            // A null load result is swapped for an empty ReadFlagData, so callers receive a
            // DataSet even when the load returned nothing.
            Data.ReadFlagData dataSet;

            try
            {
                using (DataAccess.ReadFlags da = new DormeVan.DataAccess.ReadFlags())
                    dataSet = da.LoadReadFlagByReadFlagID(id);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.ReadFlagData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// Sends the condition on as given; it needs to be a full clause like the one QueryReadFlag
        /// builds.
        /// </summary>
        public Data.ReadFlagData GetReadFlagByCondition(string condition)
        {
            Data.ReadFlagData dataSet;

            try
            {
                using (DataAccess.ReadFlags da = new DormeVan.DataAccess.ReadFlags())
                    dataSet = da.LoadReadFlagByCondition(condition);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.ReadFlagData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// Example: queryFactor 5 gives WHERE (ReadFlagID LIKE '%5%' OR Memo LIKE '%5%'), with AND
        /// secuString appended after the parenthesis when secuString is not empty. A null factor is
        /// treated as empty and quotes are doubled.
        /// </summary>
        public Data.ReadFlagData QueryReadFlag(string queryFactor, string secuString)
        {
            // LIKE Condition

            string likeCondition = " LIKE " + "'%" + (queryFactor ?? "").Replace("'", "''") + "%'";


            // ID Condition

            string idCondition = "ReadFlagID" + likeCondition;


            // Memo Condiction

            string memoCondition = "Memo" + likeCondition;


            // QueryReadFlag Condiction

            string queryCondition = "WHERE " + "(" + idCondition;

            queryCondition += " OR " + memoCondition;

            queryCondition += ")";


            // SecuString Condition
            
            if (secuString != null && secuString != "")
                queryCondition += " AND " + secuString; 


            // GetReadFlag

            Data.ReadFlagData queryReadFlag = (new DormeVan.BusinessRules.ReadFlag()).GetReadFlagByCondition(queryCondition);

            return queryReadFlag;
        }

        /// <summary>
        /// Before the update, every Added row receives its own sequence value as ReadFlagID, so new
        /// rows are inserted with a key. Modified and deleted rows are sent with the keys they
        /// already have.
        /// </summary>
        public bool Update(DataSet readflagData)
        {
            // 检查参数
            SystemFrameworks.ApplicationAssert.CheckCondition(readflagData != null, "readflagData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);


            // 检查是否需要修改PrimaryKey

            foreach (DataRow dr in readflagData.Tables["ReadFlag"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["ReadFlagID"] = NextReadFlagID(); ;


            // 更新数据库
            try
            {
                // The update goes through the data-access object alone, with no transaction shared
                // with other tables.
                using (DataAccess.ReadFlags da = new DormeVan.DataAccess.ReadFlags())
                    return da.UpdateReadFlag(readflagData);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}

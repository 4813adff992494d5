/*
 * Business rules for port records. The class creates IDs of "P" plus five digits from the "PortID"
 * sequence, loads ports by ID or by a WHERE clause, and searches the ID, PortName and Memo columns
 * for a keyword. Before saving a DataSet, it gives each added row a new ID.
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
    /// Port Table BusinessRules
    /// </summary>
    public partial class Port
    {
        public string NextPortID()
        {
            int nextValue = new Seq().GetNextValue("PortID");

            // Pads to at least five digits after the "P" without truncating: 12 gives "P00012",
            // and 123456 gives "P123456".
            return "P" + nextValue.ToString("00000");
        }

        public Data.PortData GetPortByPortID(string id)
        {
            // Unless the load throws, a DataSet is always returned: when the data-access call
            // gives null, an empty PortData is returned instead.
            Data.PortData dataSet;

            try
            {
                using (DataAccess.Ports da = new DormeVan.DataAccess.Ports())
                    dataSet = da.LoadPortByPortID(id);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.PortData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// The condition is forwarded untouched and must be a complete clause, as QueryPort
        /// provides.
        /// </summary>
        public Data.PortData GetPortByCondition(string condition)
        {
            Data.PortData dataSet;

            try
            {
                using (DataAccess.Ports da = new DormeVan.DataAccess.Ports())
                    dataSet = da.LoadPortByCondition(condition);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.PortData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// Unlike the other Query methods here, it tests three columns. Example: queryFactor sh
        /// gives WHERE (PortID LIKE '%sh%' OR PortName LIKE '%sh%' OR Memo LIKE '%sh%'). Quotes are
        /// doubled, and a null factor matches like an empty one.
        /// </summary>
        public Data.PortData QueryPort(string queryFactor, string secuString)
        {
            // LIKE Condition

            string likeCondition = " LIKE " + "'%" + (queryFactor ?? "").Replace("'", "''") + "%'";


            // ID Condition

            string idCondition = "PortID" + likeCondition;

            // Name Condition

            string nameCondition = "PortName" + likeCondition;


            // Memo Condiction

            string memoCondition = "Memo" + likeCondition;


            // QueryPort Condiction

            string queryCondition = "WHERE " + "(" + idCondition;
			
            queryCondition += " OR " + nameCondition;

            queryCondition += " OR " + memoCondition;

            // The parenthesis closes all three OR tests before secuString is added with AND, so
            // the extra condition applies to every branch.
            queryCondition += ")";


            // SecuString Condition
            
            if (secuString != null && secuString != "")
                queryCondition += " AND " + secuString; 


            // GetPort

            Data.PortData queryPort = (new DormeVan.BusinessRules.Port()).GetPortByCondition(queryCondition);

            return queryPort;
        }

        /// <summary>
        /// Each Added row gets one new "P" ID before the data-access update, so inserted ports
        /// carry their key; rows in any other state keep their existing PortID.
        /// </summary>
        public bool Update(DataSet portData)
        {
            // 检查参数
            SystemFrameworks.ApplicationAssert.CheckCondition(portData != null, "portData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);


            // 检查是否需要修改PrimaryKey

            foreach (DataRow dr in portData.Tables["Port"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["PortID"] = NextPortID(); ;


            // 更新数据库
            try
            {
                using (DataAccess.Ports da = new DormeVan.DataAccess.Ports())
                    return da.UpdatePort(portData);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}

/*
 * Business layer for SResource records. It issues IDs from the SResourceID sequence, loads data by
 * ID or by a WHERE fragment through the SResources data access class, searches SResourceID and
 * Memo by substring, and saves changes after numbering new rows. Each call opens and disposes its
 * own SResources object, and the class holds no state between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
    public class SResource
    {
        public SResource() { }

        /// <summary>
        /// Uses the same six-digit padding as the log IDs, so 5 becomes 000005.
        /// </summary>
        public string NextSResourceID()
        {
            int nextValue = new Seq().GetNextValue("SResourceID");
            return nextValue.ToString("000000");
        }

        #region Get SResource Method
        public SResourceData GetSResourceBySResourceID(string id)
        {
            try
            {
                using (SResources db = new SResources())
                {
                    SResourceData data = db.LoadSResourceBySResourceID(id);
                    // A null result from the loader becomes an empty SResourceData, so callers
                    // never receive null.
                    if (data == null)
                        data = new SResourceData();
                    return data;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region GetSResource Method
        /// <summary>
        /// The condition string is passed through unchanged, so the caller writes the WHERE
        /// keyword, as QuerySResource does.
        /// </summary>
        public SResourceData GetSResourceByCondition(string condition)
        {
            try
            {
                using (SResources db = new SResources())
                {
                    SResourceData data = db.LoadSResourceByCondition(condition);
                    if (data == null)
                        data = new SResourceData();
                    return data;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        public SResourceData QuerySResource(string queryFactor, string secuString)
        {
            // Example: queryFactor x'y becomes LIKE '%x''y%', so the quote stays inside the
            // literal. A null factor gives '%%'.
            string likeFactor = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "SResourceID" + likeFactor;
            condition += " OR Memo" + likeFactor;

            condition = "WHERE (" + condition + ")";
            // The extra filter is added with AND only when it is non-empty. It goes outside the
            // parentheses, so it applies to both LIKE tests.
            if (secuString != null && secuString != "")
            {
                condition += " AND " + secuString;
            }
            SResourceData sresourceData = (new SResource()).GetSResourceByCondition(condition);
            return sresourceData;
        }

        #region UpdateSResource Method
        public bool Update(DataSet sresourceData)
        {
            ApplicationAssert.CheckCondition(sresourceData != null, "sresourceData can't be null", ApplicationAssert.LineNumber);
            // The table must be named SResource. Only Added rows receive a new ID before the data
            // set is handed to UpdateSResource.
            foreach (DataRow row in sresourceData.Tables["SResource"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    row["SResourceID"] = NextSResourceID();
                }
            }
            try
            {
                using (SResources db = new SResources())
                {
                    return db.UpdateSResource(sresourceData);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}

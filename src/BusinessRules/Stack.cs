/*
 * Business layer for Stack records, built like the other record classes here. It numbers new
 * stacks from the StackID sequence, loads them by ID or by a WHERE fragment through the Stacks
 * data access class, and runs a substring search over StackID and Memo. It saves a data set
 * through Stacks once IDs are assigned. Each operation creates and disposes its own Stacks object.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
    public class Stack
    {
        public Stack() { }

        /// <summary>
        /// Prefixes S to a five-digit padded value, so 37 becomes S00037 and 123456 becomes
        /// S123456.
        /// </summary>
        public string NextStackID()
        {
            int nextValue = new Seq().GetNextValue("StackID");
            return "S" + nextValue.ToString("00000");
        }

        #region Get Stack Method
        public StackData GetStackByStackID(string id)
        {
            try
            {
                using (Stacks db = new Stacks())
                {
                    StackData data = db.LoadStackByStackID(id);
                    // Replacing a null load with an empty StackData lets callers read Tables
                    // without checking.
                    if (data == null)
                        data = new StackData();
                    return data;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region GetStack Method
        public StackData GetStackByCondition(string condition)
        {
            try
            {
                using (Stacks db = new Stacks())
                {
                    StackData data = db.LoadStackByCondition(condition);
                    if (data == null)
                        data = new StackData();
                    return data;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        public StackData QueryStack(string queryFactor, string secuString)
        {
            // Quotes are doubled and null becomes empty, so a null factor gives LIKE '%%' on both
            // columns.
            string likeFactor = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "StackID" + likeFactor;
            condition += " OR Memo" + likeFactor;

            condition = "WHERE (" + condition + ")";
            // secuString is joined with AND after the closing parenthesis, so it restricts both OR
            // branches.
            if (secuString != null && secuString != "")
            {
                condition += " AND " + secuString;
            }
            StackData stackData = (new Stack()).GetStackByCondition(condition);
            return stackData;
        }

        #region UpdateStack Method
        public bool Update(DataSet stackData)
        {
            ApplicationAssert.CheckCondition(stackData != null, "stackData can't be null", ApplicationAssert.LineNumber);
            // Only rows in the Stack table with state Added get new IDs. The rows are changed in
            // place before UpdateStack sees them.
            foreach (DataRow row in stackData.Tables["Stack"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    row["StackID"] = NextStackID(); 
                }
            }
            try
            {
                using (Stacks db = new Stacks())
                {
                    return db.UpdateStack(stackData);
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

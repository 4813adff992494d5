/*
 * Reads and saves code table entries through the CodeTables data-access class. Reads are keyed by
 * table name. Saving gives each added row an ID from the "ID" sequence, then passes the table name
 * and the DataSet to UpdateCodeTable. Unlike the other wrappers, these methods have no try/catch,
 * so exceptions from data access propagate directly.
 */
using System;
using System.Data;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks; 

namespace DormeVan.BusinessRules
{
	public class CodeTable
	{
		public CodeTable()
		{
		}
		/// <summary>
		/// A sequence value of 42 gives "CT000042".
		/// </summary>
		public string NextCTID()
		{
			Seq seq = new Seq();
			int nextValue = seq.GetNextValue("ID");
			String result = "CT" + nextValue.ToString("000000");
			return result;
		}
		/// <summary>
		/// Get CodeTable list by table name
		/// </summary>
		/// <param name="tableName">tableName</param>
		/// <returns></returns>
		public CodeTableData GetCodeTableByTableName(string tableName)
		{
			CodeTableData myCodeTableData ;
			using (CodeTables myCodeTables = new CodeTables())
			{
				myCodeTableData = myCodeTables.LoadCodeTableByTableName(tableName);
			}
			if (myCodeTableData == null)
			{
				myCodeTableData = new CodeTableData();
			}
			return myCodeTableData;
		}
		/// <summary>
		/// Check the parameter and update/save to db.
		/// </summary>
		/// <param name="codeTableName"></param>
		/// <param name="codeTableData"></param>
		/// <returns></returns>
		public bool Update(string codeTableName, System.Data.DataSet codeTableData)
		{
			ApplicationAssert.CheckCondition(codeTableData != null, "codeTableData can't be null", ApplicationAssert.LineNumber);
			foreach(DataRow row in codeTableData.Tables["CodeTable"].Rows)
			{
				if (row.RowState == DataRowState.Added)
				{
					row["ID"] = NextCTID();
				}
			}
			// The result of UpdateCodeTable is returned from inside the using block, and the
			// data-access object is still disposed afterwards.
			using (CodeTables myCodeTables = new CodeTables())
			{
				return myCodeTables.UpdateCodeTable(codeTableName, codeTableData);
			}
		}

		/// <summary>
		/// Same steps as the overload above; writing ref at the call site selects this overload,
		/// and the DataSet reference is never reassigned.
		/// </summary>
		public bool Update(string codeTableName, ref System.Data.DataSet codeTableData)
		{
			ApplicationAssert.CheckCondition(codeTableData != null, "codeTableData can't be null", ApplicationAssert.LineNumber);
			foreach(DataRow row in codeTableData.Tables["CodeTable"].Rows)
			{
				if (row.RowState == DataRowState.Added)
				{
					row["ID"] = NextCTID();
				}
			}
			using (CodeTables myCodeTables = new CodeTables())
			{
				return myCodeTables.UpdateCodeTable(codeTableName, codeTableData);
			}
		}
	}
}

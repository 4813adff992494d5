/*
 * Pass-through to DataAccess.DBSyncs. Each method opens a DBSyncs in a using block, makes one
 * call, returns the result and rethrows any failure.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.DataAccess;

namespace DormeVan.BusinessRules
{
	public class DBSync
	{
        public DBSync()
		{
		}

		public bool UpdateDs2DB(System.Data.DataSet ds)
		{
			bool ret = false;
			try
			{
				using (DataAccess.DBSyncs dbSync = new DataAccess.DBSyncs())
				{
					ret = dbSync.UpdateDs2DB(ds);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ret;
		}

		/// <summary>
		/// sqlCmd is executed as given. A null result becomes an empty DataSet, which has no
		/// tables.
		/// </summary>
		public DataSet GetDataSetBySQLCmd(string sqlCmd)
		{
			DataSet ds;
			try
			{
				using (DataAccess.DBSyncs dbSync = new DataAccess.DBSyncs())
				{
					ds = dbSync.LoadDataSetBySQLCmd(sqlCmd);
				}
				if (ds == null)
					ds = new DataSet();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}

		/// <summary>
		/// Both condition and spName are forwarded to DBSyncs; a null result is likewise turned
		/// into an empty DataSet.
		/// </summary>
		public DataSet GetDataSetBySPCondition(string condition, string spName)
		{
			DataSet ds;
			try
			{
				using (DataAccess.DBSyncs dbSync = new DataAccess.DBSyncs())
				{
					ds = dbSync.LoadDataSetBySPCondition(condition, spName);
				}
				if (ds == null)
					ds = new DataSet();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}

		/// <summary>
		/// The -1 start value is replaced by the DBSyncs result whenever the call returns normally.
		/// </summary>
		public int ExecSqlCommand(string sqlCmd)
		{
			int ret = -1;
			try
			{
				using (DataAccess.DBSyncs dbSync = new DataAccess.DBSyncs())
				{
					ret = dbSync.ExecSqlCommand(sqlCmd);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ret;
		}
	}
}

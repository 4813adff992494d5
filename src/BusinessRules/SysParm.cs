/*
 * Wraps the SysParms data-access object for system-parameter rows. Each method opens its own
 * SysParms instance in a using block, makes one call, and returns after the instance is disposed.
 * Lookups never hand back null: they substitute an empty SysParmData, and the single-value reader
 * falls back to an empty string. The clock reader prefers the time returned by the data layer and
 * uses the local machine clock when that value is DBNull.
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
	/// <summary>
	/// SysParm 的摘要说明。
	/// </summary>
	public class SysParm
	{
		/// <summary>
		/// 根据SysParmID获得SysParm
		/// </summary>
		/// <param name="id">SysParmID</param>
		/// <returns>返回SysParm数据的强类型对象</returns>
        public SysParmData GetSysParmBySysParmID(string id)
        {
            SysParmData aSysParmData;
            using (DormeVan.DataAccess.SysParms aSysParms = new DormeVan.DataAccess.SysParms())
            {
                aSysParmData = aSysParms.LoadSysParmBySysParmID(id);
            }
            // 处理查询结果为null的情况
            if (aSysParmData == null)
            {
                aSysParmData = new SysParmData();
            }
            return aSysParmData;
        }

		/// <summary>
		/// 根据Conditiont获得SysParm
		/// </summary>
		/// <param name="Condition">Condition</param>
		/// <returns>返回SysParm数据的强类型对象</returns>
        public SysParmData GetSysParmByCondition(string condition)
        {
            SysParmData aSysParmData;
            using (DormeVan.DataAccess.SysParms aSysParms = new DormeVan.DataAccess.SysParms())
            {
                aSysParmData = aSysParms.LoadSysParmByCondition(condition);
            }
            // 处理查询结果为null的情况
            if (aSysParmData == null)
            {
                aSysParmData = new SysParmData();
            }
            return aSysParmData;
        }

		/// <summary>
		/// 修改SysParm,注意数据类型
		/// </summary>
		/// <param name="sysparmData">为DataSet数据，包含数据对象SysParmData</param>
		/// <returns></returns>
        public bool Update(System.Data.DataSet sysparmData)
        {
            ApplicationAssert.CheckCondition(sysparmData != null, "sysparmData can't be null", ApplicationAssert.LineNumber);
            bool bResult;
            using (SysParms aSysParms = new SysParms())
            {
                // No new-row ID is assigned here, unlike the TJob and TaxInvoice updaters. Rows go
                // to UpdateSysParm as given, and its boolean is returned unchanged.
                bResult = aSysParms.UpdateSysParm(sysparmData);
            }
            return bResult;
        }

		/// <summary>
		/// 根据SysParmID获得SysParm
		/// </summary>
		/// <param name="id">SysParmID，对应SysParm数据库表中的SysParmID字段</param>
		/// <returns>返回SysParm数据对象的SysParmValue字段</returns>
		public string GetSysParmValueBySysParmID(string id)
		{
			string sysparmvalue = string.Empty;
			SysParmData aSysParmData = null;
            using (SysParms aSysParms = new SysParms())
			{
				aSysParmData = aSysParms.LoadSysParmBySysParmID(id);
			}
			// Exactly one matching row is required. With zero rows, or with two or more, the
			// method returns string.Empty rather than picking one.
			if (aSysParmData != null && aSysParmData.Tables["SysParm"].Rows.Count==1 )
			{
				// ToString turns a DBNull SysParmValue into an empty string as well, so callers
				// cannot tell a null value from a missing parameter.
				sysparmvalue = aSysParmData.Tables["SysParm"].Rows[0]["SysParmValue"].ToString();
			}
			return sysparmvalue;
		}
		public DateTime GetSysTime()
		{
            using (new SysParms())
            {
                object o = new SysParms().GetSysDateTime();    //获取系统时间
    
                // A DBNull from the data layer falls back to DateTime.Now on this machine. Any
                // other object goes through Convert.ToDateTime, which throws if the value cannot
                // be converted.
                if(o==System.DBNull.Value)
                    return System.DateTime.Now;

                return System.Convert.ToDateTime(o);
            }
            
		}

	}
}

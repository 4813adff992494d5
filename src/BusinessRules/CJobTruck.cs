/*
 * Wraps the CJobTrucks data-access class for job truck rows. It issues six-digit sequence IDs and
 * loads rows by ID, by condition, or by a text search on CJobTruckID and Memo. Saves first assign
 * IDs to added rows. Load paths fall back to an empty CJobTruckData, and the query method reuses
 * GetCJobTruckByCondition.
 */
using System;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;
using System.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// CJobTruck服务类，用户提供针对CJobTruck实体的功能。
	/// </summary>
	public class CJobTruck
	{
		/// <summary>
		/// 获取下一个CJobTruckID，对应级布中CJobTruck资料表的id字段
		/// </summary>

		public string NextCJobTruckID()
		{
			// Six-digit zero padding, e.g. 88 becomes "000088"; larger values are printed in full.
			return new Seq().GetNextValue("CJobTruckID").ToString("000000");
		}


		/// <summary>
        /// 根据指定的CJobTruckID获取CJobTruck实体。
		/// </summary>
        /// <param name="id">指定的CJobTruckID</param>
		/// <returns>取到的CJobTruck实体</returns>
		public CJobTruckData GetCJobTruckByCJobTruckID(string id)
		{
            CJobTruckData cjobtruckData;

			try
			{
				using (CJobTrucks cjobtrucks = new CJobTrucks())
				{
                    cjobtruckData = cjobtrucks.LoadCJobTruckByCJobTruckID(id);
				}

				// An empty CJobTruckData replaces a null load result.
				if(cjobtruckData == null)
				{
                    cjobtruckData = new CJobTruckData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}

			return  cjobtruckData;
		}

		/// <summary>
		/// 根据指定的条件取CJobTruck实体。
		/// </summary>
        /// <param name="condition">使用SELECT语句SELECT和FROM部分之间的内容</param>
		/// <returns>取到的CJobTruck实体</returns>
		public CJobTruckData GetCJobTruckByCondition(string condition)
		{
            CJobTruckData cjobtruckData;

			try
			{
				using (CJobTrucks cjobtrucks = new CJobTrucks())
				{
                    cjobtruckData = cjobtrucks.LoadCJobTruckByCondition(condition);
				}
				if(cjobtruckData == null)
				{
                    cjobtruckData = new CJobTruckData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return  cjobtruckData;

		}

        public CJobTruckData QueryCJobTruck(string queryFactor,string secuString)
		{
			// Single quotes in the search text are doubled before it is placed inside LIKE '%...%'
			// on CJobTruckID and Memo.
			string queryFac = " LIKE '%"+(queryFactor ?? "").Replace("'", "''")+"%'";

			string cmdArgCJobTruckID="CJobTruckID"+queryFac;
			cmdArgCJobTruckID=cmdArgCJobTruckID+" OR Memo" + queryFac;
            cmdArgCJobTruckID = "WHERE (" + cmdArgCJobTruckID + ")";
			// A non-empty secuString is ANDed on unchanged.
			if (secuString!=null && secuString!="")
				cmdArgCJobTruckID = cmdArgCJobTruckID + " AND " + secuString;
            CJobTruckData cjobtruckData = (new CJobTruck()).GetCJobTruckByCondition( cmdArgCJobTruckID);
			return cjobtruckData;
		}


		/// <summary>
		/// 更新CJobTruck实体，将CJobTruck实体保存到数据库中。
		/// </summary>
        /// <param name="cjobtruckData">用户输入的CJobTruck实体，可以是XML DataSet</param>
		/// <returns>更新成功返回true，否则false</returns>
		public bool Update(ref DataSet cjobtruckData)
		{
            ApplicationAssert.CheckCondition(cjobtruckData != null, "cjobtruckData can't be null", ApplicationAssert.LineNumber);

            // Added rows get a fresh CJobTruckID each, directly in the caller's DataSet, before
            // the save. Modified and deleted rows keep their IDs.
            foreach (DataRow dataRow in cjobtruckData.Tables["CJobTruck"].Rows)
                if (dataRow.RowState == DataRowState.Added) 
                    dataRow["CJobTruckID"] = this.NextCJobTruckID();

            bool updated;
			try
			{
                using (CJobTrucks cjobtrucks = new CJobTrucks())
				{
                    updated = cjobtrucks.UpdateCJobTruck(cjobtruckData);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return updated;
		}
	}
}

/*
 * Wraps the CJobTruckPickInfos data-access class for truck pick information rows. It provides
 * six-digit sequence IDs, lookups by ID, by condition, or by text search on CJobTruckPickInfoID
 * and Memo, and two save paths. Update2 saves pick-info rows alone after numbering the added ones.
 * Update saves a CJobTruck DataSet and its pick-info rows in one SQL transaction. Before doing so,
 * it links each added pick-info row to the first truck row's CJobTruckID.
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
	/// CJobTruckPickInfo服务类，用户提供针对CJobTruckPickInfo实体的功能。
	/// </summary>
	public class CJobTruckPickInfo
	{
		/// <summary>
		/// 获取下一个CJobTruckPickInfoID，对应级布中CJobTruckPickInfo资料表的id字段
		/// </summary>

		public string NextCJobTruckPickInfoID()
		{
			// The sequence value is padded to six digits, e.g. 31 becomes "000031".
			return new Seq().GetNextValue("CJobTruckPickInfoID").ToString("000000");
		}


		/// <summary>
        /// 根据指定的CJobTruckPickInfoID获取CJobTruckPickInfo实体。
		/// </summary>
        /// <param name="id">指定的CJobTruckPickInfoID</param>
		/// <returns>取到的CJobTruckPickInfo实体</returns>
		public CJobTruckPickInfoData GetCJobTruckPickInfoByCJobTruckPickInfoID(string id)
		{
            CJobTruckPickInfoData cjobtruckpickinfoData;

			try
			{
				using (CJobTruckPickInfos cjobtruckpickinfos = new CJobTruckPickInfos())
				{
                    cjobtruckpickinfoData = cjobtruckpickinfos.LoadCJobTruckPickInfoByCJobTruckPickInfoID(id);
				}

				// A null load result becomes an empty CJobTruckPickInfoData.
				if(cjobtruckpickinfoData == null)
				{
                    cjobtruckpickinfoData = new CJobTruckPickInfoData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}

			return  cjobtruckpickinfoData;
		}

		/// <summary>
		/// 根据指定的条件取CJobTruckPickInfo实体。
		/// </summary>
        /// <param name="condition">使用SELECT语句SELECT和FROM部分之间的内容</param>
		/// <returns>取到的CJobTruckPickInfo实体</returns>
		public CJobTruckPickInfoData GetCJobTruckPickInfoByCondition(string condition)
		{
            CJobTruckPickInfoData cjobtruckpickinfoData;

			try
			{
				using (CJobTruckPickInfos cjobtruckpickinfos = new CJobTruckPickInfos())
				{
                    cjobtruckpickinfoData = cjobtruckpickinfos.LoadCJobTruckPickInfoByCondition(condition);
				}
				if(cjobtruckpickinfoData == null)
				{
                    cjobtruckpickinfoData = new CJobTruckPickInfoData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return  cjobtruckpickinfoData;

		}

        public CJobTruckPickInfoData QueryCJobTruckPickInfo(string queryFactor,string secuString)
		{
			// Quotes are doubled and the text is matched anywhere in CJobTruckPickInfoID or Memo;
			// null yields LIKE '%%'.
			string queryFac = " LIKE '%"+(queryFactor ?? "").Replace("'", "''")+"%'";

			string cmdArgCJobTruckPickInfoID="CJobTruckPickInfoID"+queryFac;
			cmdArgCJobTruckPickInfoID=cmdArgCJobTruckPickInfoID+" OR Memo" + queryFac;
            cmdArgCJobTruckPickInfoID = "WHERE (" + cmdArgCJobTruckPickInfoID + ")";
			if (secuString!=null && secuString!="")
				cmdArgCJobTruckPickInfoID = cmdArgCJobTruckPickInfoID + " AND " + secuString;
            CJobTruckPickInfoData cjobtruckpickinfoData = (new CJobTruckPickInfo()).GetCJobTruckPickInfoByCondition( cmdArgCJobTruckPickInfoID);
			return cjobtruckpickinfoData;
		}


		/// <summary>
		/// 更新CJobTruckPickInfo实体，将CJobTruckPickInfo实体保存到数据库中。
		/// </summary>
        /// <param name="cjobtruckpickinfoData">用户输入的CJobTruckPickInfo实体，可以是XML DataSet</param>
		/// <returns>更新成功返回true，否则false</returns>
		public bool Update2(DataSet cjobtruckpickinfoData)
		{
            ApplicationAssert.CheckCondition(cjobtruckpickinfoData != null, "cjobtruckpickinfoData can't be null", ApplicationAssert.LineNumber);

            // Single-table save: Added rows receive new IDs, then the rows are written through the
            // data-access class's own update.
            foreach (DataRow dataRow in cjobtruckpickinfoData.Tables["CJobTruckPickInfo"].Rows)
                if (dataRow.RowState == DataRowState.Added) 
                    dataRow["CJobTruckPickInfoID"] = this.NextCJobTruckPickInfoID();

            bool updated;
			try
			{
                using (CJobTruckPickInfos cjobtruckpickinfos = new CJobTruckPickInfos())
				{
                    updated = cjobtruckpickinfos.UpdateCJobTruckPickInfo(cjobtruckpickinfoData);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return updated;
		}
		/// <summary>
		/// Saves a truck and its pick-info rows together. Returns true only if both updates succeed
		/// and commit; otherwise the transaction is rolled back and false is returned.
		/// </summary>
		public bool Update( DataSet cJobTruckData,DataSet cjobtruckpickinfoData)
		{
			ApplicationAssert.CheckCondition(cJobTruckData!=null, "cJobTruckData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(cjobtruckpickinfoData!=null, "cjobtruckpickinfoData can't be null", ApplicationAssert.LineNumber);
			SqlConnection con = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction tx = null;

			foreach (DataRow dataRow in cjobtruckpickinfoData.Tables["CJobTruckPickInfo"].Rows)
				if (dataRow.RowState == DataRowState.Added) 
				{
					dataRow["CJobTruckPickInfoID"] = this.NextCJobTruckPickInfoID();
					// The truck ID is copied as it stands from the first CJobTruck row, so that
					// table needs at least one row whose CJobTruckID is already set. An empty
					// table makes Rows[0] throw before the transaction starts.
					dataRow["CJobTruckID"]=cJobTruckData.Tables["CJobTruck"].Rows[0]["CJobTruckID"];
				}
			
			using (CJobTrucks cjobtrucks=new CJobTrucks())
			{
				using (CJobTruckPickInfos cjobtruckpickinfos=new CJobTruckPickInfos())
				{
					bool update1=false;
					bool update2=false;
					try
					{
						con.Open();
						tx = con.BeginTransaction();
						// Both updates run on the shared transaction whatever the first one
						// returned; a commit happens only when both return true.
						update1=cjobtrucks.UpdateCJobTruck(cJobTruckData,tx,con);
						update2=cjobtruckpickinfos.UpdateCJobTruckPickInfo(cjobtruckpickinfoData,tx,con);
						if (update1)
						{
							if (update2)
							{
								tx.Commit();
								// Changes are accepted only after commit, so a failed save leaves
								// both DataSets with their pending row states.
								cJobTruckData.AcceptChanges();
								cjobtruckpickinfoData.AcceptChanges();
								return true;
							}
						}
						tx.Rollback();
						return false;
					}
					catch
					{
						// An exception rolls back the transaction if one was begun, and is
						// reported as false.
						if (tx != null)
							tx.Rollback();
						return false;
					}
					finally
					{
						// The transaction and connection are released on every exit, including the
						// returns inside the try.
						if (tx != null)
							tx.Dispose();
						con.Close();
						con.Dispose();
					}
				}
			}
		}

	}
}

/*
 * Business rules for HK express dispatch records: branch-based dispatch IDs from IDConfig, lookups
 * and a keyword query that never return null, and two save paths. Update numbers added rows and
 * saves the dispatch table alone. Update2 saves one dispatch together with its goods lines. It
 * loads the goods already on the dispatch, unlinks those no longer selected, and links the
 * selected ones. A line dispatched only in part is split into a dispatched line and a new
 * undispatched remainder. Dispatch and goods are then written in a single transaction.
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
	///描述：港快派件业务逻辑类
	/// </summary>
	public class HKEDispatch
	{
		//生成新的的HKEDispatch单号
		public string NewHKEDispatchID(string branchID)
		{
			return new IDConfig().NewID("HKEDispatchID","",branchID);
		}
		public string NextHKEDispatchID(string branchID)
		{
			// Update and Update2 use this NextID form for added rows, keyed by the row's branch.
			return new IDConfig().NextID("HKEDispatchID","",branchID);
		}
	

		//根据查询条件获取港快派件表信息

		public HKEDispatchData GetHKEDispatchByHKEDispatchID(string id)
		{
			HKEDispatchData hkedispatchData;
			
			try
			{
				using (HKEDispatchs hkedispatchs = new HKEDispatchs())
				{
					// The data-access object is disposed before the null check; a missing result
					// becomes an empty HKEDispatchData.
					hkedispatchData = hkedispatchs.LoadHKEDispatchByHKEDispatchID(id); 
				}
				if (hkedispatchData == null)
					hkedispatchData = new HKEDispatchData();
			}
			catch(Exception e)
			{						
				throw e;
			}			    
			return hkedispatchData;
		}
	
		//根据查询条件获取港快派件表信息

		public HKEDispatchData GetHKEDispatchByCondition(string condition)
		{
			HKEDispatchData hkedispatchData;
			
			try
			{
				using (HKEDispatchs hkedispatchs = new HKEDispatchs())
				{
					// condition must be a complete WHERE clause, as QueryHKEDispatch and other
					// callers build it.
					hkedispatchData = hkedispatchs.LoadHKEDispatchByCondition(condition);
				}
				if (hkedispatchData == null)
					hkedispatchData = new HKEDispatchData();
			}
			catch(Exception e)
			{					
				throw e;
			}			    
			return hkedispatchData;
		}

		public HKEDispatchData QueryHKEDispatch(string queryFactor, string secuString)
		{
			// Quotes are doubled and a null keyword matches '%%'; the OR over HKEDispatchID and
			// Memo is wrapped in parentheses so secuString restricts both.
			string strKey = " LIKE '%"+(queryFactor == null ? null : queryFactor.Replace("'", "''"))+"%'";
			string strCondition = "HKEDispatchID"+strKey;

			strCondition = strCondition + " OR Memo" +strKey;
			strCondition = "WHERE ("+strCondition+")";

			if (secuString != null && secuString != "")
				strCondition = strCondition + " AND "+secuString;

			HKEDispatchData hkedispatchData = new HKEDispatch().GetHKEDispatchByCondition(strCondition);

			return hkedispatchData;
		}

		/// <summary>		
		///保存港快派件表数据(修改)
		/// </summary>
		/// <param name="hkedispatchData"></param>
		/// <returns></returns>
		public bool Update(DataSet hkedispatchData)
		{
			ApplicationAssert.CheckCondition(hkedispatchData != null , "hkedispatchData can't be null", ApplicationAssert.LineNumber);

			foreach (DataRow rowOne in hkedispatchData.Tables["HKEDispatch"].Rows ) 
			{
				if (DataRowState.Added ==  rowOne.RowState)		//若为新建项
				{
					// The new ID depends on the row's BranchID, so that column must be set before
					// saving.
					string branchID = GHelper.GetDBString(rowOne["BranchID"]);
					string hkedispatchID = NextHKEDispatchID(branchID);
					rowOne["HKEDispatchID"] = hkedispatchID;		
				}
			}
			
			try
			{
				using (HKEDispatchs hkedispatchs = new HKEDispatchs())
				{
					return hkedispatchs.UpdateHKEDispatch(hkedispatchData);
				}	
			}
			catch(Exception e)
			{					
				throw e;
			}		
		}

		/// <summary>
		/// 保存港快派件表, 如果是生成结果, 则调用此方法保存
		/// </summary>
		/// <param name="hkedispatchData"></param>
		/// <param name="vOrderGoodsData"></param>
		/// <returns></returns>
		public bool Update2(ref DataSet hkedispatchData, ref DataSet vOrderGoodsData)
		{
			ApplicationAssert.CheckCondition(hkedispatchData != null , "hkedispatchData can't be null", ApplicationAssert.LineNumber);
			// Exactly one dispatch row is required, because its ID is written onto every selected
			// goods line.
			ApplicationAssert.CheckCondition(hkedispatchData.Tables["HKEDispatch"].Rows.Count == 1, "hkedispatchData row count must be 1", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(vOrderGoodsData != null, "vOrderGoodsData can't be null", ApplicationAssert.LineNumber);


			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;

			DataSet hkegoodsData = null;
			// The current ID is read first; for an added row the loop below replaces it with a
			// generated one.
			string hkedispatchID = GHelper.GetDBString(hkedispatchData.Tables["HKEDispatch"].Rows[0]["HKEDispatchID"]);

			// With a single row this runs once: a new dispatch starts from an empty goods set, and
			// an existing one loads every goods line now linked to it.
			foreach (DataRow rowOne in hkedispatchData.Tables["HKEDispatch"].Rows ) 
			{
				if (DataRowState.Added ==  rowOne.RowState)		//若为新建项
				{
					string branchID = GHelper.GetDBString(rowOne["BranchID"]);
					hkedispatchID = NextHKEDispatchID(branchID);
					rowOne["HKEDispatchID"] = hkedispatchID;

					hkegoodsData = new DormeVan.Common.Data.HKEGoodsData();
				}
				else
				{
					hkegoodsData = new HKEGoods().GetHKEGoodsByCondition(
						" WHERE HKEDispatchID='" + hkedispatchID + "'" );
				}			
			}

			// 将“派件生成” 界面上的某票 未“生成派件”的货物行从 不能修改的DataSet(hkegoodsData) 中移除。
			foreach (DataRow dr in hkegoodsData.Tables["HKEGoods"].Rows)
			{
				// Lines on this dispatch that are absent from vOrderGoodsData are unlinked by
				// nulling HKEDispatchID; for a new dispatch the set is empty and nothing changes.
				string hkegoodsID = GHelper.GetDBString(dr["HKEGoodsID"]);
				DataRow[] drs = vOrderGoodsData.Tables["VOrderGoods"].Select("HKEGoodsID='" + hkegoodsID + "'");
				if (drs.Length == 0)
					dr["HKEDispatchID"] = System.DBNull.Value;
			}


			// 更新hkegoodsData
			foreach (DataRow dr in vOrderGoodsData.Tables["VOrderGoods"].Rows)
			{
				string hkegoodsID = GHelper.GetDBString(dr["HKEGoodsID"]);
				
				// 找到依据hkegoodsID 在 hkegoodsData 中对应的行
				DataRow[] drsFinded = hkegoodsData.Tables["HKEGoods"].Select("HKEGoodsID='" + hkegoodsID + "'");
				DataRow drHKEGoods = null;
				// A selected line not yet in the set is loaded by ID and imported; ImportRow keeps
				// its unchanged state, so the edits below save it as a modification.
				if (drsFinded.Length == 0)
				{
					// 该HKEGoods 不在 hkegoodsData（记录该HKEDispatch和其下的所有HKEGoods表数据）中，则从数据库中查询出来放入其中
					DataSet dsHKEGoods = new HKEGoods().GetHKEGoodsByHKEGoodsID(hkegoodsID);
					if (dsHKEGoods.Tables["HKEGoods"].Rows.Count > 0)
					{
						hkegoodsData.Tables["HKEGoods"].ImportRow(dsHKEGoods.Tables["HKEGoods"].Rows[0]);

						// The imported row is found again by Select because ImportRow does not
						// return the copy.
						DataRow[] drs = hkegoodsData.Tables["HKEGoods"].Select("HKEGoodsID='" + hkegoodsID + "'");
						if (drs.Length > 0)
							drHKEGoods = drs[0];
					}
				}
				else
					drHKEGoods = drsFinded[0];

				// Every selected line is linked to this dispatch, whether or not it is split
				// below.
				drHKEGoods["HKEDispatchID"] = hkedispatchID;
				
				// 只要dsOrder.Tables["DispatchGoods"] 中行的DispatchPieces 小于 Pieces, 不管该件是第一次派还是部分派
				// 其就需要修改原有的Pieces, GrossWeight, Measurement
				// 并且多插入一行
				// 计算比例
				if (GHelper.GetDBInt(dr["DispatchPieces"]) < GHelper.GetDBInt(dr["Pieces"]))
				{
					// Partial dispatch: the existing line keeps the dispatched pieces with a
					// proportional share of weight and measurement, and a new line takes the rest.
					// Example: 10 pieces, 50 kg and 2 m3 with 4 dispatched give 4, 20 kg and 0.8
					// m3 here, and 6, 30 kg and 1.2 m3 in the new line.
					decimal oldPieces = GHelper.GetDBDecimal(drHKEGoods["Pieces"]);
					decimal oldGrossWeight = GHelper.GetDBDecimal(drHKEGoods["GrossWeight"]);
					decimal oldMeasurement = GHelper.GetDBDecimal(drHKEGoods["Measurement"]);
					decimal currentPieces = GHelper.GetDBDecimal( dr["DispatchPieces"] );
					// 修改原有货物行
					drHKEGoods["Pieces"] = currentPieces;
					drHKEGoods["GrossWeight"] = currentPieces / oldPieces * oldGrossWeight;
					drHKEGoods["Measurement"] = currentPieces / oldPieces * oldMeasurement;

					// 新插一行未生成派件的数据
					DataRow newDrHKEGoods = hkegoodsData.Tables["HKEGoods"].NewRow();
					hkegoodsData.Tables["HKEGoods"].Rows.Add(newDrHKEGoods);
					newDrHKEGoods["GoodsMarkNo"] = drHKEGoods["GoodsMarkNo"];
					newDrHKEGoods["GoodsName"] = drHKEGoods["GoodsName"];
						
					newDrHKEGoods["GoodsValue"] = drHKEGoods["GoodsValue"];
					newDrHKEGoods["GrossWeight"] = (1-currentPieces / oldPieces) * oldGrossWeight; // 不能小于0
					// A null HKEDispatchID leaves the remainder free for a later dispatch.
					newDrHKEGoods["HKEDispatchID"] = DBNull.Value;
					// The remainder gets its own sequence ID but copies SourceHKEGoodsID and
					// OriginalPieces, so split lines trace back to the same source line.
					newDrHKEGoods["HKEGoodsID"] = new HKEGoods().NextHKEGoodsID();
					newDrHKEGoods["HKEGoodsStatusID"] = "Normal";
					newDrHKEGoods["HKEOrderID"] = drHKEGoods["HKEOrderID"];
					newDrHKEGoods["Measurement"] = (1-currentPieces / oldPieces) * oldMeasurement; // 不能小于0
					newDrHKEGoods["Memo"] = drHKEGoods["Memo"];
					newDrHKEGoods["OriginalPieces"] = drHKEGoods["OriginalPieces"];
					newDrHKEGoods["Pieces"] = oldPieces - currentPieces;
					newDrHKEGoods["SourceHKEGoodsID"] = drHKEGoods["SourceHKEGoodsID"];
						
					newDrHKEGoods["UnitPriceMeasurementHKD"] = drHKEGoods["UnitPriceMeasurementHKD"];
					newDrHKEGoods["UnitPriceMeasurementRMB"] = drHKEGoods["UnitPriceMeasurementRMB"];
					newDrHKEGoods["UnitPriceWeightHKD"] = drHKEGoods["UnitPriceWeightHKD"];
					newDrHKEGoods["UnitPriceWeightRMB"] = drHKEGoods["UnitPriceWeightRMB"];
				}
			}

			// Both data-access objects are disposed in finally, after the connection is closed.
			HKEDispatchs hkedispatchs = new HKEDispatchs();
			HKEGoodss hkegoodss = null;
			bool reOneTableIsOk = false;
			bool reExInnerTableIsOk = false;
			try
			{
				hkegoodss = new HKEGoodss();
				reOneTableIsOk = false;
				reExInnerTableIsOk = false;
				conn.Open();
				trans = conn.BeginTransaction();  

				reOneTableIsOk = hkedispatchs.UpdateHKEDispatch(hkedispatchData, trans, conn);
				// Goods are written even if the dispatch update returned false; both must succeed
				// for a commit.
				reExInnerTableIsOk = hkegoodss.UpdateHKEGoods(hkegoodsData, trans, conn);

				if(reOneTableIsOk && reExInnerTableIsOk)
				{
					// AcceptChanges follows the commit, so after a rollback the DataSets still
					// hold their pending changes and any generated IDs.
					trans.Commit();
					//完成更新操作
					//继续更新dsOneTable						
					hkedispatchData.AcceptChanges();
					// 继续更新 dsExInnerTable
					hkegoodsData.AcceptChanges();
					return true;
				}
				trans.Rollback();
			}
			catch
			{
				// An exception is rolled back and falls through to return false instead of being
				// thrown.
				if (trans != null)
					trans.Rollback();
			}
			finally
			{
				if (trans != null)
					trans.Dispose();  
				conn.Close();  
				conn.Dispose();
			
				if (hkedispatchs != null) hkedispatchs.Dispose();
				if (hkegoodss != null) hkegoodss.Dispose();
			}

			// Reached after any rollback, whether from a false update result or an exception.
			return false;
		}
	}
}

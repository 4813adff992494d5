/*
 * Business rules for HK express order entry: branch-based order IDs from IDConfig, lookups, a
 * keyword query, a view builder and two save paths. GetHKEVOrderByCondition copies each matched
 * order into an HKEVOrder row. It also adds two values computed from the order's goods: the
 * distinct goods mark numbers joined by '|', and a dispatch flag. Update saves orders alone.
 * Update2 saves one order with its goods and balance rows in a single transaction. It first
 * numbers new rows and stamps the order ID on every child, so the children of a new order carry
 * the generated ID.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
	/// <summary>
	///描述：港快录入订单业务逻辑类
	/// </summary>
	public class HKEOrder
	{
		//生成新的的快递单号
		public string NewHKEOrderID(string branchID)
		{
			return new IDConfig().NewID("HKEOrderID","",branchID);
		}
		//生成新的的快递单号
		public string NextHKEOrderID(string branchID)
		{
			return new IDConfig().NextID("HKEOrderID","",branchID);
		}
	

		//根据查询条件获取快递录入订单信息表信息
		public HKEOrderData GetHKEOrderByHKEOrderID(string id)
		{
			HKEOrderData hkeorderData;
			
			try
			{
				using (HKEOrders hkeorders = new HKEOrders())
				{
					// The data-access object is disposed before the null check; a missing result
					// becomes an empty HKEOrderData.
					hkeorderData = hkeorders.LoadHKEOrderByHKEOrderID(id); 
				}
				if (hkeorderData == null)
					hkeorderData = new HKEOrderData();
			}
			catch(Exception e)
			{						
				throw e;
			}			    
			return hkeorderData;
		}
	
		//根据查询条件获取快递录入订单信息表信息
		public HKEOrderData GetHKEOrderByCondition(string condition)
		{
			HKEOrderData hkeorderData;
			
			try
			{
				using (HKEOrders hkeorders = new HKEOrders())
				{
					hkeorderData = hkeorders.LoadHKEOrderByCondition(condition);
				}
				if (hkeorderData == null)
					hkeorderData = new HKEOrderData();
			}
			catch(Exception e)
			{					
				throw e;
			}			    
			return hkeorderData;
		}

		public HKEVOrderData GetHKEVOrderByCondition(string condition)
		{
			HKEVOrderData hkeOrderData = new HKEVOrderData();
			try
			{
				// condition must be a full WHERE clause on HKEOrder; every matched order yields
				// one view row.
				DataSet hkOrderData = GetHKEOrderByCondition(condition);
				foreach (DataRow drInner in hkOrderData.Tables["HKEOrder"].Rows)
				{
					DataRow drHKeOrder = hkeOrderData.Tables["HKEVOrder"].NewRow();
					hkeOrderData.Tables["HKEVOrder"].Rows.Add(drHKeOrder);

					drHKeOrder["BeginPlaceID"] = drInner["BeginPlaceID"];
					drHKeOrder["BranchID"] = drInner["BranchID"];
					drHKeOrder["ConsignDate"] = drInner["ConsignDate"];
					drHKeOrder["ConsigneeAddress"] = drInner["ConsigneeAddress"];
					drHKeOrder["ConsigneeID"] = drInner["ConsigneeID"];
					drHKeOrder["ConsigneeMobile"] = drInner["ConsigneeMobile"];
					drHKeOrder["ConsigneePic"] = drInner["ConsigneePic"];
					drHKeOrder["ConsigneeTel"] = drInner["ConsigneeTel"];
					drHKeOrder["CreateTime"] = drInner["CreateTime"];
					drHKeOrder["Creator"] = drInner["Creator"];
					drHKeOrder["DeliveryPlaceID"] = drInner["DeliveryPlaceID"];
					drHKeOrder["HKDExchangeRate"] = drInner["HKDExchangeRate"];
					drHKeOrder["HKEOrderID"] = drInner["HKEOrderID"];
					drHKeOrder["HKEOrderStatusID"] = drInner["HKEOrderStatusID"];
					drHKeOrder["HKEPayModeID"] = drInner["HKEPayModeID"];
					drHKeOrder["HKEPickGoodsModeID"] = drInner["HKEPickGoodsModeID"];
					drHKeOrder["IsCash"] = drInner["IsCash"];
					drHKeOrder["Memo"] = drInner["Memo"];
					drHKeOrder["SalesID"] = drInner["SalesID"];
					drHKeOrder["ShipperAddress"] = drInner["ShipperAddress"];
					drHKeOrder["ShipperID"] = drInner["ShipperID"];
					drHKeOrder["ShipperMobile"] = drInner["ShipperMobile"];
					drHKeOrder["ShipperPic"] = drInner["ShipperPic"];
					drHKeOrder["ShipperTel"] = drInner["ShipperTel"];
					drHKeOrder["Updater"] = drInner["Updater"];
					drHKeOrder["UpdateTime"] = drInner["UpdateTime"];

					string hkeOrderID = GHelper.GetDBString(drInner["HKEOrderID"]);

					// One goods query runs per order row to derive the two computed columns below.
					DataSet dsHKEGoods = new HKEGoods().GetHKEGoodsByCondition(string.Format(" WHERE HKEOrderID='{0}'", hkeOrderID));

					// 基础资料/录入订单/确认,保存, 计算某货物标识号（返回的可能是多个 '|' 分割的串)
					ArrayList goodsMarkNos = new ArrayList();
					// Duplicate marks are dropped in first-seen order, e.g. marks A, B, A give
					// "A|B".
					foreach (DataRow dr in dsHKEGoods.Tables["HKEGoods"].Rows)
					{
						string goodsMarkNo = GHelper.GetDBString(dr["GoodsMarkNo"]);
						if (!goodsMarkNos.Contains(goodsMarkNo))
							goodsMarkNos.Add(goodsMarkNo);
					}
					string s = "";
					foreach (string ss in goodsMarkNos)
					{
						if (s != "") s += "|";
						s += ss;
					}
					drHKeOrder["GoodsMarkNo"] = s;

					// 基础资料/录入订单/查询[修改,删除], 计算是否派件
					DataRow[] drsFinded = dsHKEGoods.Tables["HKEGoods"].Select("HKEDispatchID IS NULL");
					// IsDispatched is 1 when no goods line lacks a dispatch, including an order
					// with no goods, 0 when all lack one, and 2 otherwise; e.g. three lines with
					// one undispatched give 2.
					int flag = -1;
					if (drsFinded.Length == 0)	// 派件全部生成
						flag = 1;
					else if (drsFinded.Length == dsHKEGoods.Tables["HKEGoods"].Rows.Count)	// 派件未生成
						flag = 0;
					else	// 派件部分生成
						flag = 2;
					drHKeOrder["IsDispatched"] = flag;
				}
			}
			catch(Exception e)
			{					
				throw e;
			}			    
			return hkeOrderData;
		}

		
		public HKEOrderData QueryHKEOrder(string queryFactor, string secuString)
		{
			// A null keyword matches '%%'; the parenthesised OR over HKEOrderID and Memo lets
			// secuString restrict both.
			string strKey = " LIKE '%"+(queryFactor == null ? null : queryFactor.Replace("'", "''"))+"%'";
			string strCondition = "HKEOrderID"+strKey;

			strCondition = strCondition + " OR Memo" +strKey;
			strCondition = "WHERE ("+strCondition+")";

			if (secuString != null && secuString != "")
				strCondition = strCondition + " AND "+secuString;

			HKEOrderData hkeorderData = new HKEOrder().GetHKEOrderByCondition(strCondition);

			return hkeorderData;
		}

		/// <summary>		
		///保存快递录入订单信息表数据(修改)
		/// </summary>
		/// <param name="hkeorderData"></param>
		/// <returns></returns>
		public bool Update(DataSet hkeorderData)
		{
			ApplicationAssert.CheckCondition(hkeorderData != null , "hkeorderData can't be null", ApplicationAssert.LineNumber);
			foreach (DataRow rowOne in hkeorderData.Tables["HKEOrder"].Rows ) 
			{
				if (DataRowState.Added ==  rowOne.RowState)		//若为新建项
				{
					// The new order ID depends on the row's BranchID, so it must be set before
					// saving.
					string branchID = GHelper.GetDBString(rowOne["BranchID"]);
					string hkeOrderID = NextHKEOrderID(branchID);
					rowOne["HKEOrderID"] = hkeOrderID;					
				}
			}
			
			try
			{
				using (HKEOrders hkeorders = new HKEOrders())
				{
					return hkeorders.UpdateHKEOrder(hkeorderData);
				}	
			}
			catch(Exception e)
			{					
				throw e;
			}		
		}
		
		/// <summary>
		/// 调用一个类的操作另外一个类（即调用另外一个表单）从而使这两个类操作的底层数据库在一个事务内
		/// </summary>
		/// <param name="hkeorderData"></param>
		/// <param name="hkegoodsData"></param>
		/// <param name="hkebalanceData"></param>
		/// <returns></returns>
		public bool Update2(ref DataSet hkeorderData, ref DataSet hkegoodsData, ref DataSet hkebalanceData)
		{
			// 依次插入到 HKEOrder -> HKEGoods -> HKEBalance
			ApplicationAssert.CheckCondition(hkeorderData != null,
				"hkegoodsData can't be null", ApplicationAssert.LineNumber);
			// Exactly one order row is required, because every goods and balance row takes its
			// HKEOrderID.
			ApplicationAssert.CheckCondition(hkeorderData.Tables["HKEOrder"].Rows.Count == 1,
				"hkegoodsData row count must be 1", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(hkegoodsData != null,
				"hkegoodsData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(hkebalanceData != null,
				"hkebalanceData can't be null", ApplicationAssert.LineNumber);


			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;

			// The order is numbered before the children are stamped, so they receive the generated
			// ID rather than the unsaved value.
			foreach (DataRow rowOne in hkeorderData.Tables["HKEOrder"].Rows ) 
			{
				if (DataRowState.Added ==  rowOne.RowState)		//若为新建项
				{
					string branchID = GHelper.GetDBString(rowOne["BranchID"]);
					string hkeOrderID = NextHKEOrderID(branchID);
					rowOne["HKEOrderID"] = hkeOrderID;					
				}
			}

			foreach (DataRow dr in hkegoodsData.Tables["HKEGoods"].Rows)
			{
				// A new goods line is its own source: SourceHKEGoodsID equals its new ID, the
				// value later copied into remainder lines when a dispatch splits it.
				if (DataRowState.Added == dr.RowState)
				{
					string hkegoodsID = new HKEGoods().NextHKEGoodsID();
					dr["HKEGoodsID"] = hkegoodsID;
					dr["SourceHKEGoodsID"] = hkegoodsID;
				}
				// Deleted rows are skipped because a deleted DataRow cannot have its fields
				// written.
				if (DataRowState.Deleted != dr.RowState)
					dr["HKEOrderID"] = hkeorderData.Tables["HKEOrder"].Rows[0]["HKEOrderID"];
			}
			
			foreach (DataRow dr in hkebalanceData.Tables["HKEBalance"].Rows)
			{
				// New balance rows are numbered the same way HKEBalance.Update numbers them.
				if (DataRowState.Added == dr.RowState)
					dr["HKEBalanceID"] = new HKEBalance().NextHKEBalanceID();
				if (DataRowState.Deleted != dr.RowState)
					dr["HKEOrderID"] = hkeorderData.Tables["HKEOrder"].Rows[0]["HKEOrderID"];
			}

			// All three data-access objects are disposed in finally, after the connection is
			// closed.
			HKEOrders HKEOrders = new HKEOrders();
			HKEGoodss HKEGoodss = null;
			HKEBalances HKEBalances = null;
			bool reOneTableIsOk = false;
			bool reExInnerTableIsOk = false;
			bool reInnerTableIsOk = false;
			try
			{
				HKEGoodss = new HKEGoodss();
				HKEBalances = new HKEBalances();
				reOneTableIsOk = false;
				reExInnerTableIsOk = false;
				reInnerTableIsOk = false;
				conn.Open();
				trans = conn.BeginTransaction();  

				// Order, then goods, then balances are written on one connection and transaction;
				// each runs even if an earlier one returned false.
				reOneTableIsOk = HKEOrders.UpdateHKEOrder(hkeorderData, trans, conn);
				reExInnerTableIsOk = HKEGoodss.UpdateHKEGoods(hkegoodsData, trans, conn);
				reInnerTableIsOk = HKEBalances.UpdateHKEBalance(hkebalanceData, trans, conn);

				// The commit and AcceptChanges happen only when all three succeed; otherwise the
				// DataSets keep their pending changes and generated IDs.
				if(reOneTableIsOk && reExInnerTableIsOk && reInnerTableIsOk)
				{
					trans.Commit();
					//完成更新操作					
					//继续更新dsOneTable				
					hkeorderData.AcceptChanges();
					// 继续更新 dsExInnerTable
					hkegoodsData.AcceptChanges();
					// 继续更新 dsInnerTable
					hkebalanceData.AcceptChanges();

					return true;
				}
				trans.Rollback();
				return false;
			}
			catch
			{
				// An exception is rolled back and reported as false rather than thrown.
				if (trans != null)
					trans.Rollback();
				return false;
			}
			finally
			{
				if (trans != null)
					trans.Dispose();  
				conn.Close();  
				conn.Dispose();
			
				if (HKEOrders != null) HKEOrders.Dispose();
				if (HKEGoodss != null) HKEGoodss.Dispose();
				if (HKEBalances != null) HKEBalances.Dispose();
			}
		}
	}
}

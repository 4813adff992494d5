/*
 * Builds report datasets for invoices, jobs, coagent accounts and funds by querying the
 * business-rule classes, then grouping and totalling the rows in memory. Most methods follow the
 * same path: load the full exchange-rate and container-size tables once, fetch the source rows for
 * the caller's SQL condition, then for each row convert amounts to RMB, sign them by balance
 * direction and merge them into a typed result table keyed by a grouping column. Job figures come
 * from shared helpers (gross profit, container volume, T count, weight, measurement), which issue
 * their own queries per job. Caller conditions are pasted into SQL as given, while IDs built here
 * go through EscapeSql.
 */
namespace DormeVan.BusinessRules 
{	
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Collections;
		
	/// <summary>
	/// Holds no state between calls, so each public method can be called on its own in any order;
	/// every method creates the rule and data-access objects it needs.
	/// </summary>
	public class Stat
	{
		#region 票务统计
		/// <summary>
		/// Produces one StatTaxInvoice row per invoice that matches whereString. Each row copies
		/// the invoice columns and adds the invoice's net fund total in RMB, a collection status
		/// and the list of fund dates. whereString is passed unchanged to GetTaxInvoiceByCondition.
		/// </summary>
		public DataSet GetStatTaxInvoice(string whereString)
		{
			// The whole exchange-rate table is loaded once here and reused for every fund row
			// below, rather than queried per invoice.
			ExchangeRate exchangeRate = new ExchangeRate();
			Common.Data.ExchangeRateData exchangeRateDS = exchangeRate.GetExchangeRateByCondition("WHERE 1=1");
			
			Common.Data.StatTaxInvoiceData statTaxInvoiceDS =new DormeVan.Common.Data.StatTaxInvoiceData();
			TaxInvoice taxInvoice = new TaxInvoice();
			Common.Data.TaxInvoiceData taxInvoiceDS = taxInvoice.GetTaxInvoiceByCondition(whereString);
			foreach (DataRow taxInvoiceRow in taxInvoiceDS.TaxInvoice.Rows)
			{
				// Per-invoice accumulators. Despite their names, isAllFundIn becomes true when any
				// linked account has a fund, and isAllFundOut becomes true when any linked account
				// has none.
				decimal fundSumRMB = 0;
				bool isAllFundOut = false;
				bool isAllFundIn = false;
				string taxInvoiceID = Convert.ToString(taxInvoiceRow["TaxInvoiceID"]);
				// Selects the account view rows whose AccountID is linked to this invoice through
				// TaxInvoiceAccount; the invoice ID is quote-escaped before being inserted.
				string condition = string.Format("WHERE {0} IN (SELECT {1} FROM {2} WHERE {3}='{4}')",
					"AccountID","AccountID","TaxInvoiceAccount","TaxInvoiceID",EscapeSql(taxInvoiceID));
				VAccount vAccount = new VAccount();
				DataSet vAccountDS = vAccount.GetVAccountByCondition(condition);
				ArrayList dateList = new ArrayList();
				foreach (DataRow vAccountRow in vAccountDS.Tables["VAccount"].Rows)
				{
					// An empty FundID marks an account with no fund recorded against it; only
					// accounts with a fund add to the total and the date list.
					string fundID = Common.GHelper.GetDBString(vAccountRow["FundID"]);
					if (fundID != string.Empty)
					{
						isAllFundIn = true;
						string balanceDirectionID = Common.GHelper.GetDBString(vAccountRow["BalanceDirectionID"]);
						string fundMoneyTypeID = Common.GHelper.GetDBString(vAccountRow["FundMoneyTypeID"]);
						decimal fundAmount = Common.GHelper.GetDBDecimal(vAccountRow["FundAmount"]);
						// The rate comes from the preloaded table, looked up for the fund's
						// currency at the current system time returned by SysParm, not at the fund
						// date.
						decimal fundExchangeRate = Common.GHelper.GetExchangeRateToRMB(exchangeRateDS.ExchangeRate,fundMoneyTypeID,new SysParm().GetSysTime());
						DateTime fundDate = Common.GHelper.GetDBDateTime(vAccountRow["FundDate"]);
						// Keeps each fund date only once, so two funds on the same day give one
						// date in the output.
						if(!dateList.Contains(fundDate))
							dateList.Add(fundDate);
						// Every direction other than "Income" is subtracted. Each term is rounded
						// to two places before summing. Example: an Income fund of 100 at rate 6.5
						// adds 650.00, and a Payout of 20 at rate 1 subtracts 20.00, giving
						// 630.00.
						if(balanceDirectionID == "Income")
							fundSumRMB += Math.Round(fundAmount * fundExchangeRate,2);
						else
							fundSumRMB -= Math.Round(fundAmount * fundExchangeRate,2);
					}
					else
						isAllFundOut = true;
				}
				// Status from the two flags: some accounts with funds and some without gives "部分";
				// funds on all accounts gives "已收"; funds on none gives "未收". An invoice with no
				// linked accounts leaves both flags false and the status empty.
				string taxInvoiceFundStatus = string.Empty;
				if (isAllFundIn)
				{
					if (isAllFundOut)
						taxInvoiceFundStatus = "部分";
				}
				if (isAllFundIn && (!isAllFundOut))
					taxInvoiceFundStatus = "已收";
				if (!isAllFundIn)
				{
					if (isAllFundOut)
						taxInvoiceFundStatus = "未收";
				}		

				string dateString = "";
				// Sorting the DateTime values puts the joined list in ascending order, for example
				// two dates become "yyyy-MM-dd,yyyy-MM-dd" with the earlier one first.
				dateList.Sort();
				foreach (DateTime fundDate in dateList)
				{
					if(dateString != "")
						dateString += ",";
					dateString += fundDate.ToString("yyyy-MM-dd");
				}
				
				DataRow statTaxInvoiceRow = statTaxInvoiceDS.StatTaxInvoice.NewRow();
				statTaxInvoiceRow["TaxInvoiceID"] = taxInvoiceRow["TaxInvoiceID"];
				statTaxInvoiceRow["CoagentID"] = taxInvoiceRow["CoagentID"];
				statTaxInvoiceRow["MoneyTypeID"] = taxInvoiceRow["MoneyTypeID"];
				statTaxInvoiceRow["Amount"] = taxInvoiceRow["Amount"];
				statTaxInvoiceRow["TaxInvoiceTypeID"] = taxInvoiceRow["TaxInvoiceTypeID"];
				statTaxInvoiceRow["JobIDInfo"] = taxInvoiceRow["JobIDInfo"];
				statTaxInvoiceRow["InvoiceNoInfo"] = taxInvoiceRow["InvoiceNoInfo"];
				statTaxInvoiceRow["TaxInvoiceNo"] = taxInvoiceRow["TaxInvoiceNo"];
				statTaxInvoiceRow["Payer"] = taxInvoiceRow["Payer"];
				statTaxInvoiceRow["TemplateID"] = taxInvoiceRow["TemplateID"];
				statTaxInvoiceRow["BranchID"] = taxInvoiceRow["BranchID"];
				statTaxInvoiceRow["Creator"] = taxInvoiceRow["Creator"];
				statTaxInvoiceRow["IssuedDate"] = taxInvoiceRow["IssuedDate"];
				statTaxInvoiceRow["TaxInvoiceStatusID"] = taxInvoiceRow["TaxInvoiceStatusID"];
				// FundSumRMB, TaxInvoiceFundStatus and FundDate are the computed columns; every
				// other column is copied from the invoice row.
				statTaxInvoiceRow["FundSumRMB"] = fundSumRMB;
				statTaxInvoiceRow["TaxInvoiceFundStatus"] = taxInvoiceFundStatus;
				statTaxInvoiceRow["FundDate"] = dateString;
				statTaxInvoiceRow["Memo"] = taxInvoiceRow["Memo"];
				statTaxInvoiceDS.StatTaxInvoice.Rows.Add(statTaxInvoiceRow);
			}
			return statTaxInvoiceDS;
		}
		#endregion

		#region 业务统计
		/// <summary>
		/// 业务统计
		/// </summary>
		/// <param name="statType">统计类别</param>
		/// <param name="whereString">WHERE条件</param>
		/// <returns></returns>
		public DataSet GetBusiStat(string statType,string whereString)
		{
			//统计表
			Common.Data.StatBusiData statBusiDS = new Common.Data.StatBusiData();
			
			// 从统计类别转换为统计字段
			string columnName = "";
			// Maps the statistic type to the Job column used for grouping. statType must be one of
			// these five values; otherwise columnName stays empty and reading jobRow[columnName]
			// below fails because no column has that name.
			switch(statType)
			{
				case "BAgent":
					columnName = "AgentID";
					break;
				case "BBranch":
					columnName = "BranchID";
					break;
				case "BCustomer":
					columnName = "CustomerID";
					break;
				case "BOP":
					columnName = "Principal";
					break;
				case "BSales":
					columnName = "SalesID";
					break;
			}

			//按WHERE条件查询作业信息
			Job job = new Job();
			// whereString must be a full condition starting with WHERE, because it is reused
			// inside a subquery in the pieces pass further down.
			Common.Data.JobData jobDS = job.GetJobByCondition(whereString);
			
			// 按计算类别统计记录
			ContainerSize containerSize = new ContainerSize();
			// The container-size table is loaded once so that TUnit can be looked up in memory for
			// each goods row.
			DataSet containerSizeDS  =containerSize.GetContainerSizeByCondition(" WHERE 1=1");
			foreach (DataRow jobRow in jobDS.Job.Rows)
			{
				//计算类别字段值
				string statName = Common.GHelper.GetDBString(jobRow[columnName]);
				string jobID = Common.GHelper.GetDBString(jobRow["JobID"]);
				DateTime settleFlagDate = Common.GHelper.GetDBDateTime(jobRow["SettleFlagDate"]);
				//计算毛利
				decimal grossProfit = CalcJobGrossProfit(jobID,settleFlagDate);
				
				JobGoods jobGoods = new JobGoods();
				Common.Data.JobGoodsData jobGoodsDS = jobGoods.GetJobGoodsByCondition("WHERE JobID='"+EscapeSql(jobID)+"'");
				int container20 = 0;
				int container40 = 0;
				int container40HQ = 0;
				decimal cntT = 0;
				decimal grossWeight = 0;
				decimal measurement = 0;
				string transitMode = Common.GHelper.GetDBString(jobRow["TransitModeID"]);
				string transitType = Common.GHelper.GetDBString(jobRow["TransitTypeID"]);
				foreach (DataRow jobGoodsRow in jobGoodsDS.JobGoods.Rows)
				{
					// Container counts and T units apply only to sea full-container jobs. Weight
					// and measurement are summed for every goods row whatever the transit mode.
					if(transitMode == "FCL" && transitType == "Sea")
					{
                        string containerSizeID = Common.GHelper.GetDBString(jobGoodsRow["ContainerSizeID"]);
						// Quotes in the size ID are doubled because the value is placed inside a
						// DataTable filter expression.
						DataRow[] foundRows = containerSizeDS.Tables["ContainerSize"].Select("ContainerSizeID='" +containerSizeID.Replace("'","''") + "'");
						// A size found in the size table adds its TUnit. A size missing from the
						// table counts as 2 T units.
						if(foundRows.Length > 0)
							cntT += Common.GHelper.GetDBDecimal(foundRows[0]["TUnit"]);
						else
							cntT += 2;
						// Only the three listed size IDs are counted by type; any other size still
						// adds T units but no container count.
						switch(containerSizeID)
						{
							case "20'":
								container20 ++ ;
								break;
							case "40'":
								container40 ++;
								break;
							case "40HQ":
								container40HQ ++;
								break;
						}
					}
					grossWeight += Common.GHelper.GetDBDecimal(jobGoodsRow["GrossWeight"]);
					measurement += Common.GHelper.GetDBDecimal(jobGoodsRow["Measurement"]);
				}
				// Merges the job into the group row with the same StatName, creating the row on
				// the group's first job.
				DataRow[] statBusiRows = statBusiDS.StatBusi.Select("StatName='" + statName + "'");
				if(statBusiRows.Length == 0)
				{
					DataRow row = statBusiDS.StatBusi.NewRow();
					row["StatName"] = statName;
					// A new group starts at one job with this job's figures. Later jobs add 1 to
					// JobAmount and add their counts and sums to the existing values.
					row["JobAmount"] = 1;
					row["Container20Amount"] = container20;
					row["Container40Amount"] = container40;
					row["Container40HQAmount"] = container40HQ;
					row["GrossProfit"] = grossProfit;
					row["ContainerSumT"] = cntT;
					row["GrossWeight"] = grossWeight;
					row["Measurement"] = measurement;

					statBusiDS.StatBusi.Rows.Add(row);
				}
				else
				{
					statBusiRows[0]["JobAmount"] = Convert.ToInt32(statBusiRows[0]["JobAmount"]) + 1;
					statBusiRows[0]["Container20Amount"] = Convert.ToInt32(statBusiRows[0]["Container20Amount"]) + container20;
					statBusiRows[0]["Container40Amount"] = Convert.ToInt32(statBusiRows[0]["Container40Amount"]) + container40;
					statBusiRows[0]["Container40HQAmount"] = Convert.ToInt32(statBusiRows[0]["Container40HQAmount"]) + container40HQ;
					statBusiRows[0]["GrossProfit"] = Convert.ToDecimal(statBusiRows[0]["GrossProfit"]) + grossProfit;
					statBusiRows[0]["ContainerSumT"] = Convert.ToDecimal(statBusiRows[0]["ContainerSumT"]) + cntT;
					statBusiRows[0]["GrossWeight"] = Convert.ToDecimal(statBusiRows[0]["GrossWeight"]) + grossWeight;
					statBusiRows[0]["Measurement"] = Convert.ToDecimal(statBusiRows[0]["Measurement"]) + measurement;
				}
			}
			
			//统计件数
			DataSet dsPackType = new CodeTable().GetCodeTableByTableName("PackType");
			foreach (DataRow row in statBusiDS.StatBusi.Rows)
			{
				string statName = Common.GHelper.GetDBString(row["StatName"]);
				JobGoods jobGoods = new JobGoods();
				// Fetches goods for every job in this group that also meets the caller's
				// condition. Each occurrence of "WHERE" is removed from whereString so that its
				// condition can follow "and" inside the subquery, so an empty whereString would
				// leave the subquery ending in "and )".
				DataSet ds = jobGoods.GetJobGoodsByCondition(" WHERE JobID IN (SELECT JobID FROM Job WHERE " + columnName + "='"
					+ EscapeSql(statName) + "' and " + whereString.Replace("WHERE", "") + ")");
				Hashtable packTypeTable = new Hashtable();
				foreach (DataRow jobRow in ds.Tables["JobGoods"].Rows)
				{
					string packTypeID = Common.GHelper.GetDBString(jobRow["PackTypeID"]);
					decimal piece = Common.GHelper.GetDBDecimal(jobRow["Piece"]);
					// Sums Piece per pack type within the group. The first row for a type adds its
					// key and later rows add to the stored value.
					if(!packTypeTable.ContainsKey(packTypeID))
						packTypeTable.Add(packTypeID,piece);
					else
					{
						decimal sum = Common.GHelper.GetDBDecimal(packTypeTable[packTypeID]);
						packTypeTable[packTypeID] = sum + piece;
					}
				}
				string pieces = "";
				// Hashtable key order is not defined, so the order of pack types in the joined
				// string can vary. Each entry is the summed pieces, then a space and the DefCN
				// label when the code table has that ID, joined by "/", for example "10 label/2
				// label".
				foreach (string packTypeID in packTypeTable.Keys)
				{
					if(pieces != "")
						pieces += "/";
					pieces += Common.GHelper.GetDBString(packTypeTable[packTypeID]);
					DataRow[] typeRow = dsPackType.Tables[0].Select("ID='" + packTypeID + "'");
					if(typeRow.Length > 0)
						pieces += " " + Common.GHelper.GetDBString(typeRow[0]["DefCN"]);
				}
				row["Pieces"] = pieces;
			}
			return statBusiDS;
		}
		#endregion

		#region 业务趋势统计
		/// <summary>
		/// Builds a pivot: one row per metric (job count, three container counts, T units, weight,
		/// volume and gross profit) and one decimal column per settle year and month. Each cell
		/// holds that metric's total for jobs settled in that month.
		/// </summary>
		public DataSet GetTrendStat(string whereString)
		{
			Common.Data.StatTrendData statTrendDS = new DormeVan.Common.Data.StatTrendData();
						
			Job job = new Job();
			// Ordering by SettleFlagDate means month columns are added in date order as they are
			// first met.
			Common.Data.JobData jobDS = job.GetJobByCondition(whereString + " order by SettleFlagDate");

			ContainerSize containerSize = new ContainerSize();
			DataSet containerSizeDS  =containerSize.GetContainerSizeByCondition(" WHERE 1=1");

			foreach (DataRow jobRow in jobDS.Job.Rows)
			{
				// Convert.ToDateTime is used here, so every matched job must have a
				// SettleFlagDate; a DBNull value makes the conversion throw.
				DateTime settleFlagDate = Convert.ToDateTime(jobRow["SettleFlagDate"]);
				// Column name is the year, a dash and a two-digit month, so a March settle date
				// gives a name ending in "-03".
				string settleFlagYM = settleFlagDate.Year.ToString() + "-" + settleFlagDate.Month.ToString("00");
				// A column is added only the first time a month appears; later jobs of the same
				// month reuse it.
				if(!statTrendDS.StatTrend.Columns.Contains(settleFlagYM))
				{
					DataColumn column = new DataColumn(settleFlagYM,typeof(decimal));
					statTrendDS.StatTrend.Columns.Add(column);
				}

				string jobID = Convert.ToString(jobRow["JobID"]);
				DateTime settleFlagDate2 = Common.GHelper.GetDBDateTime(jobRow["SettleFlagDate"]);
				//计算毛利
				decimal grossProfit = CalcJobGrossProfit(jobID,settleFlagDate2);

				JobGoods jobGoods = new JobGoods();
				Common.Data.JobGoodsData jobGoodsDS = jobGoods.GetJobGoodsByCondition("WHERE JobID='"+EscapeSql(jobID)+"'");
				int container20 = 0;
				int container40 = 0;
				int container40HQ = 0;
				decimal cntT = 0;
				decimal grossWeight = 0;
				decimal measurement = 0;
				string transitType = Common.GHelper.GetDBString(jobRow["TransitTypeID"]);
				string transitMode = Common.GHelper.GetDBString(jobRow["TransitModeID"]);
				foreach (DataRow jobGoodsRow in jobGoodsDS.JobGoods.Rows)
				{
					// Same container and weight accumulation as in GetBusiStat: sea full-container
					// jobs add T units (2 when the size is not in the table) and typed counts, and
					// all jobs add weight and measurement.
					if(transitType == "Sea" && transitMode == "FCL")
					{
						string containerSizeID = Convert.ToString(jobGoodsRow["ContainerSizeID"]);
						DataRow[] foundRows = containerSizeDS.Tables["ContainerSize"].Select("ContainerSizeID='" +containerSizeID.Replace("'","''") + "'");
						if(foundRows.Length > 0)
							cntT += Common.GHelper.GetDBDecimal(foundRows[0]["TUnit"]);
						else
							cntT += 2;
						switch(containerSizeID)
						{
							case "20'":
								container20 ++ ;
								break;
							case "40'":
								container40 ++;
								break;
							case "40HQ":
								container40HQ ++;
								break;
						}
					}
					grossWeight += Common.GHelper.GetDBDecimal(jobGoodsRow["GrossWeight"]);
					measurement += Common.GHelper.GetDBDecimal(jobGoodsRow["Measurement"]);
				}

				//作业量
				DataRow[] jobRows = statTrendDS.StatTrend.Select("StatName='作业数'");
				if(jobRows.Length == 0)
				{
					DataRow row = statTrendDS.StatTrend.NewRow();
					row["StatName"] = "作业数";
					row[settleFlagYM] = 1;
					statTrendDS.StatTrend.Rows.Add(row);
				}
				else
					jobRows[0][settleFlagYM] = Common.GHelper.GetDBDecimal(jobRows[0][settleFlagYM]) + 1;
				//20'
				DataRow[] container20Rows = statTrendDS.StatTrend.Select("StatName='20柜量'");
				if(container20Rows.Length == 0)
				{
					DataRow row = statTrendDS.StatTrend.NewRow();
					row["StatName"] = "20柜量";
					row[settleFlagYM] = container20;
					statTrendDS.StatTrend.Rows.Add(row);
				}
				else
					container20Rows[0][settleFlagYM] = Common.GHelper.GetDBDecimal(container20Rows[0][settleFlagYM]) + container20;
				//40"
				DataRow[] container40Rows = statTrendDS.StatTrend.Select("StatName='40柜量'");
				if(container40Rows.Length == 0)
				{
					DataRow row = statTrendDS.StatTrend.NewRow();
					row["StatName"] = "40柜量";
					row[settleFlagYM] = container40;
					statTrendDS.StatTrend.Rows.Add(row);
				}
				else
					container40Rows[0][settleFlagYM] = Common.GHelper.GetDBDecimal(container40Rows[0][settleFlagYM]) + container40;
				//40HQ
				DataRow[] container40HQRows = statTrendDS.StatTrend.Select("StatName='40HQ柜量'");
				if(container40HQRows.Length == 0)
				{
					DataRow row = statTrendDS.StatTrend.NewRow();
					row["StatName"] = "40HQ柜量";
					row[settleFlagYM] = container40HQ;
					statTrendDS.StatTrend.Rows.Add(row);
				}
				else
					container40HQRows[0][settleFlagYM] = Common.GHelper.GetDBDecimal(container40HQRows[0][settleFlagYM]) + container40HQ;
				//T
				DataRow[] tRows = statTrendDS.StatTrend.Select("StatName='T'");
				if(tRows.Length == 0)
				{
					DataRow row = statTrendDS.StatTrend.NewRow();
					row["StatName"] = "T";
					row[settleFlagYM] = cntT;
					statTrendDS.StatTrend.Rows.Add(row);
				}
				else
					tRows[0][settleFlagYM] = Common.GHelper.GetDBDecimal(tRows[0][settleFlagYM]) + cntT;
				//毛重
				DataRow[] grossWeightRows = statTrendDS.StatTrend.Select("StatName='毛重'");
				if(grossWeightRows.Length == 0)
				{
					DataRow row = statTrendDS.StatTrend.NewRow();
					row["StatName"] = "毛重";
					row[settleFlagYM] = grossWeight;
					statTrendDS.StatTrend.Rows.Add(row);
				}
				else
					grossWeightRows[0][settleFlagYM] = Common.GHelper.GetDBDecimal(grossWeightRows[0][settleFlagYM]) + grossWeight;
				//体积
				DataRow[] measurementRows = statTrendDS.StatTrend.Select("StatName='体积'");
				if(measurementRows.Length == 0)
				{
					DataRow row = statTrendDS.StatTrend.NewRow();
					row["StatName"] = "体积";
					row[settleFlagYM] = measurement;
					statTrendDS.StatTrend.Rows.Add(row);
				}
				else
					measurementRows[0][settleFlagYM] = Common.GHelper.GetDBDecimal(measurementRows[0][settleFlagYM]) + measurement;
				//毛利
				DataRow[] grossProfitRows = statTrendDS.StatTrend.Select("StatName='毛利'");
				if(grossProfitRows.Length == 0)
				{
					DataRow row = statTrendDS.StatTrend.NewRow();
					row["StatName"] = "毛利";
					row[settleFlagYM] = grossProfit;
					statTrendDS.StatTrend.Rows.Add(row);
				}
				else
					grossProfitRows[0][settleFlagYM] = Common.GHelper.GetDBDecimal(grossProfitRows[0][settleFlagYM]) + grossProfit;
			}
			return statTrendDS;
		}
		#endregion

		#region 作业统计
		/// <summary>
		/// Produces one StatJob row per job that matches whereString. Most columns are copied from
		/// the job and the rest are computed by the helpers below.
		/// </summary>
		public DataSet GetStatJob(string whereString)
		{
			Common.Data.StatJobData statJobDS = new DormeVan.Common.Data.StatJobData();

			//按WHERE条件查询作业信息
			Job job = new Job();
			DataSet jobDS = job.GetJobByCondition(whereString);

			foreach (DataRow jobRow in jobDS.Tables["Job"].Rows)
			{
				string jobID = jobRow["JobID"].ToString();
				string transitMode = Common.GHelper.GetDBString(jobRow["TransitModeID"]);
				DateTime settleFlagDate = Common.GHelper.GetDBDateTime(jobRow["SettleFlagDate"]);
				JobGoods jobGoods = new JobGoods();
				// These goods rows feed only the volume and container-info columns. T count,
				// weight and measurement run their own queries for the same job.
				DataSet jobGoodsDS = jobGoods.GetJobGoodsByCondition("WHERE JobID='"+EscapeSql(jobID)+"'");
				
				DataRow statJobRow = statJobDS.StatJob.NewRow();
				statJobRow["JobID"] = jobRow["JobID"];
				statJobRow["JobModeID"] = jobRow["JobModeID"];
				statJobRow["TransitTypeID"] = jobRow["TransitTypeID"];
				statJobRow["TransitItemID"] = jobRow["TransitItemID"];
				statJobRow["HousePayModeID"] = jobRow["HousePayModeID"];
				statJobRow["MasterPayModeID"] = jobRow["MasterPayModeID"];
				statJobRow["CustomModeID"] = jobRow["CustomModeID"];
				statJobRow["TruckModeID"] = jobRow["TruckModeID"];
				statJobRow["TransitModeID"] = jobRow["TransitModeID"];
				statJobRow["JobBLTypeID"] = jobRow["JobBLTypeID"];
				statJobRow["CustomerID"] = jobRow["CustomerID"];
				statJobRow["ShipperID"] = jobRow["ShipperID"];
				statJobRow["ConsigneeID"] = jobRow["ConsigneeID"];
				statJobRow["CarrierID"] = jobRow["CarrierID"];
				statJobRow["VesselName"] = jobRow["VesselName"];
				statJobRow["ShippingLine"] = jobRow["ShippingLine"];
				statJobRow["SO"] = jobRow["SO"];
				statJobRow["ClosingDate"] = jobRow["ClosingDate"];
				statJobRow["ETD"] = jobRow["ETD"];
				statJobRow["ETA"] = jobRow["ETA"];
				statJobRow["POL"] = jobRow["POL"];
				statJobRow["POD"] = jobRow["POD"];
				statJobRow["MasterBLNo"] = jobRow["MasterBLNo"];
				statJobRow["FinalDestination"] = jobRow["FinalDestination"];
				statJobRow["ClearanceDate"] = jobRow["ClearanceDate"];
				statJobRow["SettleFlagDate"] = jobRow["SettleFlagDate"];
				// Volume text depends on the job's transit mode; only FCL and LCL give text, other
				// modes give an empty string.
				statJobRow["ContainerVolume"] = JobGoodsToVolume(jobGoodsDS,transitMode);
				statJobRow["ContainerInfo"] = JobGoodsToContainerInfo(jobGoodsDS);
				statJobRow["GrossProfit"] = CalcJobGrossProfit(jobID,settleFlagDate);
				statJobRow["ContainerSumT"] = GetTCount(jobID);
				statJobRow["GrossWeight"] = GetGrossWeight(jobID);
				statJobRow["Measurement"] = GetMeasurement(jobID);
				statJobRow["JobSourceID"] = jobRow["JobSourceID"];
				statJobRow["AgentID"] = jobRow["AgentID"];
				statJobRow["CargoID"] = jobRow["CargoID"];
				statJobRow["CustomsBrokerID"] = jobRow["CustomsBrokerID"];
				statJobRow["BranchID"] = jobRow["BranchID"];
				statJobRow["SalesID"] = jobRow["SalesID"];
				statJobRow["Principal"] = jobRow["Principal"];
				statJobRow["JobStatusID"] = jobRow["JobStatusID"];
				statJobRow["Memo"] = jobRow["Memo"];
				
				statJobDS.StatJob.Rows.Add(statJobRow);
			}
			return statJobDS;
		}
		#endregion

		#region 协作方记账统计
		/// <summary>
		/// Totals account amounts per coagent in a StatAccount row: a net RMB total in Amount, plus
		/// the signed original amounts split into HKD, USD, EUR, RMB or Other columns by the
		/// account currency. queryString is passed unchanged to GetVAccountByCondition.
		/// </summary>
		public DataSet GetStatAccount(string queryString)
		{
			// 实例化DataSet对象
			Common.Data.StatAccountData statAccountDS = new Common.Data.StatAccountData();
			
			VAccount vAccount = new VAccount();
			DataSet vAccountDS = vAccount.GetVAccountByCondition(queryString);

			ExchangeRate exchageRate = new ExchangeRate();
			Common.Data.ExchangeRateData exchangeRateDS = 
				exchageRate.GetExchangeRateByCondition(" WHERE 1=1");

			foreach (DataRow vAccountRow in vAccountDS.Tables["VAccount"].Rows)
			{
				string coagentID = Common.GHelper.GetDBString(vAccountRow["CoagentID"]);
				decimal accountAmount = Common.GHelper.GetDBDecimal(vAccountRow["AccountAmount"]);
				decimal rmbAmount = accountAmount;
				string  accountMoneyType = Common.GHelper.GetDBString(vAccountRow["AccountMoneyTypeID"]);
				string balanceDirectionID = Common.GHelper.GetDBString(vAccountRow["BalanceDirectionID"]);

				// Each row gets the rate for its currency at the current system time, fetched
				// again for each row.
				decimal exchangeRate = 
					Common.GHelper.GetExchangeRateToRMB(
						exchangeRateDS.Tables["ExchangeRate"],
						accountMoneyType,
						new SysParm().GetSysTime());

				rmbAmount = rmbAmount * exchangeRate;
				
				// Payout rows are negated in both the RMB and the original amount; every other
				// direction counts as positive.
				if(balanceDirectionID == "Payout")
				{
					rmbAmount = rmbAmount * (-1);
					accountAmount = accountAmount * (-1);
				}

				// 保留两位小数
				accountAmount = Math.Round(accountAmount,2);
				rmbAmount = Math.Round(rmbAmount,2);

				DataRow[] foundRows = statAccountDS.StatAccount.Select("CoagentID='" + coagentID + "'");
				// The coagent's FSID is looked up only when its first row is created; an unknown
				// coagent gets an empty FSID.
				if(foundRows.Length == 0)
				{
					//取该协作方信息
					Coagent cg = new Coagent();
					DataSet cgDS = cg.GetCoagentByCoagentID(coagentID);
					string fsName = "";
					if(cgDS.Tables["Coagent"].Rows.Count >0)
						fsName = Common.GHelper.GetDBString(cgDS.Tables["Coagent"].Rows[0]["FSID"]);
					
					DataRow newRow = statAccountDS.StatAccount.NewRow();
					// The row is added to the table before its fields are set; the assignments
					// below still update it in place.
					statAccountDS.StatAccount.Rows.Add(newRow);
					newRow["CoagentID"] = coagentID;
					newRow["Amount"] = rmbAmount;
					newRow["FSID"] = fsName;
					// Currency IDs other than the four named ones go to OtherAmount, so
					// OtherAmount can mix several currencies.
					switch(accountMoneyType)
					{
						case "HKDollar":
							newRow["HKDAmount"] = accountAmount;
							break;
						case "Dollar":
							newRow["USDAmount"] = accountAmount;
							break;
						case "EUR":
							newRow["EURAmount"] = accountAmount;
							break;
						case "RMB":
							newRow["RMBAmount"] = accountAmount;
							break;
						default:
							newRow["OtherAmount"] = accountAmount;
							break;
					}
				}
				else 
				{
					// Existing coagent: add to the running RMB total, then add the amount to its
					// currency column.
					decimal sumRMBAmount = Common.GHelper.GetDBDecimal(foundRows[0]["Amount"]);
					foundRows[0]["Amount"] = sumRMBAmount + rmbAmount;
					switch(accountMoneyType)
					{
						case "HKDollar":
							decimal sumHKDAmount = Common.GHelper.GetDBDecimal(foundRows[0]["HKDAmount"]);
							foundRows[0]["HKDAmount"] = sumHKDAmount + accountAmount;
							break;
						case "Dollar":
							decimal sumUSDAmount = Common.GHelper.GetDBDecimal(foundRows[0]["USDAmount"]);
							foundRows[0]["USDAmount"] = sumUSDAmount + accountAmount;
							break;
						case "EUR":
							decimal sumEURAmount = Common.GHelper.GetDBDecimal(foundRows[0]["EURAmount"]);
							foundRows[0]["EURAmount"] = sumEURAmount + accountAmount;
							break;
						case "RMB":
							decimal sumRMBAmount2 = Common.GHelper.GetDBDecimal(foundRows[0]["RMBAmount"]);
							foundRows[0]["RMBAmount"] = sumRMBAmount2 + accountAmount;
							break;
						default:
							decimal sumOtherAmount = Common.GHelper.GetDBDecimal(foundRows[0]["OtherAmount"]);
							foundRows[0]["OtherAmount"] = sumOtherAmount + accountAmount;
							break;
					}
				}
			}
			return statAccountDS;
		}
		#endregion

		#region 协作方收款统计
		/// <summary>
		/// Same grouping as GetStatAccount, but built from the fund fields (FundAmount,
		/// FundMoneyTypeID) into a StatFund table.
		/// </summary>
		public DataSet GetStatFund(string queryString)
		{
			// 实例化DataSet对象
			Common.Data.StatFundData statFundDS = new Common.Data.StatFundData();
			
			VAccount vAccount = new VAccount();
			DataSet vAccountDS = vAccount.GetVAccountByCondition(queryString);

			ExchangeRate exchageRate = new ExchangeRate();
			Common.Data.ExchangeRateData exchangeRateDS = 
				exchageRate.GetExchangeRateByCondition(" WHERE 1=1");

			foreach (DataRow vAccountRow in vAccountDS.Tables["VAccount"].Rows)
			{
				string coagentID = Common.GHelper.GetDBString(vAccountRow["CoagentID"]);
				decimal fundAmount = Common.GHelper.GetDBDecimal(vAccountRow["FundAmount"]);
				decimal rmbAmount = fundAmount;
				string  fundMoneyType = Common.GHelper.GetDBString(vAccountRow["FundMoneyTypeID"]);
				string balanceDirectionID = Common.GHelper.GetDBString(vAccountRow["BalanceDirectionID"]);

				// The rate is looked up for the fund currency at the current system time, not at
				// the fund date.
				decimal exchangeRate = 
					Common.GHelper.GetExchangeRateToRMB(
					exchangeRateDS.Tables["ExchangeRate"],
					fundMoneyType,
					new SysParm().GetSysTime());

				rmbAmount = rmbAmount * exchangeRate;
				
				// Payout funds are negated in both amounts before the two-place rounding below.
				if(balanceDirectionID == "Payout")
				{
					rmbAmount = rmbAmount * (-1);
					fundAmount = fundAmount * (-1);
				}
				// 保留两位小数
				fundAmount = Math.Round(fundAmount,2);
				rmbAmount = Math.Round(rmbAmount,2);

                // Rows are grouped by CoagentID; the FSID lookup below runs only when a coagent's
                // row is first created.
                DataRow[] foundRows = statFundDS.StatFund.Select("CoagentID='" + coagentID + "'");
				if(foundRows.Length == 0)
				{
					//取该协作方信息
					Coagent cg = new Coagent();
					DataSet cgDS = cg.GetCoagentByCoagentID(coagentID);
					string fsName = "";
					if(cgDS.Tables["Coagent"].Rows.Count >0)
						fsName = Common.GHelper.GetDBString(cgDS.Tables["Coagent"].Rows[0]["FSID"]);
					
					DataRow newRow = statFundDS.StatFund.NewRow();
					statFundDS.StatFund.Rows.Add(newRow);
					newRow["CoagentID"] = coagentID;
					newRow["Amount"] = rmbAmount;
					newRow["FSID"] = fsName;
					// Fund currencies outside the four named IDs are summed in OtherAmount.
					switch(fundMoneyType)
					{
						case "HKDollar":
							newRow["HKDAmount"] = fundAmount;
							break;
						case "Dollar":
							newRow["USDAmount"] = fundAmount;
							break;
						case "EUR":
							newRow["EURAmount"] = fundAmount;
							break;
						case "RMB":
							newRow["RMBAmount"] = fundAmount;
							break;
						default:
							newRow["OtherAmount"] = fundAmount;
							break;
					}
				}
				else 
				{
					// Existing coagent: add to the RMB total and to the matching currency column.
					decimal sumRMBAmount = Common.GHelper.GetDBDecimal(foundRows[0]["Amount"]);
					foundRows[0]["Amount"] = sumRMBAmount + rmbAmount;
					switch(fundMoneyType)
					{
						case "HKDollar":
							decimal sumHKDAmount = Common.GHelper.GetDBDecimal(foundRows[0]["HKDAmount"]);
							foundRows[0]["HKDAmount"] = sumHKDAmount + fundAmount;
							break;
						case "Dollar":
							decimal sumUSDAmount = Common.GHelper.GetDBDecimal(foundRows[0]["USDAmount"]);
							foundRows[0]["USDAmount"] = sumUSDAmount + fundAmount;
							break;
						case "EUR":
							decimal sumEURAmount = Common.GHelper.GetDBDecimal(foundRows[0]["EURAmount"]);
							foundRows[0]["EURAmount"] = sumEURAmount + fundAmount;
							break;
						case "RMB":
							decimal sumRMBAmount2 = Common.GHelper.GetDBDecimal(foundRows[0]["RMBAmount"]);
							foundRows[0]["RMBAmount"] = sumRMBAmount2 + fundAmount;
							break;
						default:
							decimal sumOtherAmount = Common.GHelper.GetDBDecimal(foundRows[0]["OtherAmount"]);
							foundRows[0]["OtherAmount"] = sumOtherAmount + fundAmount;
							break;
					}
				}
			}
			return statFundDS;
		}
		#endregion

		#region 协作方应收账龄统计
		/// <summary>
		/// Same per-coagent currency totals as GetStatAccount, plus an aging split of the RMB
		/// amount into Age1, Age2, Age3 and AgeOther by how old each account row is.
		/// </summary>
		public DataSet GetStatAccountOfCoagent(string queryString)
		{
			// 实例化DataSet对象
			Common.Data.StatAccountOfCoagentData statAccountDS = new Common.Data.StatAccountOfCoagentData();
			
			VAccount vAccount = new VAccount();
			DataSet vAccountDS = vAccount.GetVAccountByCondition(queryString);
			ExchangeRate exchageRate = new ExchangeRate();
			Common.Data.ExchangeRateData exchangeRateDS = 
				exchageRate.GetExchangeRateByCondition(" WHERE 1=1");

			// One system time is captured for every row's age; exchange rates below still fetch
			// the system time again per row.
			DateTime dtNow = new SysParm().GetSysTime();

			foreach (DataRow vAccountRow in vAccountDS.Tables["VAccount"].Rows)
			{
				string coagentID = Common.GHelper.GetDBString(vAccountRow["CoagentID"]);
				decimal accountAmount = Common.GHelper.GetDBDecimal(vAccountRow["AccountAmount"]);
				decimal rmbAmount = accountAmount;
				string  accountMoneyType = Common.GHelper.GetDBString(vAccountRow["AccountMoneyTypeID"]);
				string balanceDirectionID = Common.GHelper.GetDBString(vAccountRow["BalanceDirectionID"]);

				decimal exchangeRate = 
					Common.GHelper.GetExchangeRateToRMB(
					exchangeRateDS.Tables["ExchangeRate"],
					accountMoneyType,
					new SysParm().GetSysTime());

				rmbAmount = rmbAmount * exchangeRate;
				
				if(balanceDirectionID == "Payout")
				{
					rmbAmount = rmbAmount * (-1);
					accountAmount = accountAmount * (-1);
				}

				// 账龄时间计算
				DateTime dtRecordCreate = 
					vAccountRow["CreateTime"] == System.DBNull.Value ? dtNow : Convert.ToDateTime(vAccountRow["CreateTime"]);
				TimeSpan ts = dtNow - dtRecordCreate;
				// Age in whole 30-day periods, with the cast truncating toward zero. Example: 75
				// days gives 2 (Age3) and 29 days gives 0 (Age1). A CreateTime 40 days ahead of
				// now gives -1, which falls to AgeOther.
				int monthsAgo = (int)(ts.TotalDays/30);				
				
				// 金额 保留两位小数
				accountAmount = Math.Round(accountAmount,2);
				rmbAmount = Math.Round(rmbAmount,2);

				DataRow[] foundRows = statAccountDS.StatAccountOfCoagent.Select("CoagentID='" + coagentID + "'");
				if(foundRows.Length == 0)
				{
					//取该协作方信息
					Coagent cg = new Coagent();
					DataSet cgDS = cg.GetCoagentByCoagentID(coagentID);
					string fsName = "";
					if(cgDS.Tables["Coagent"].Rows.Count >0)
						fsName = Common.GHelper.GetDBString(cgDS.Tables["Coagent"].Rows[0]["FSID"]);
					
					DataRow newRow = statAccountDS.StatAccountOfCoagent.NewRow();
					statAccountDS.StatAccountOfCoagent.Rows.Add(newRow);
					newRow["CoagentID"] = coagentID;
					newRow["Amount"] = rmbAmount;
					newRow["FSID"] = fsName;
					switch(accountMoneyType)
					{
						case "HKDollar":
							newRow["HKDAmount"] = accountAmount;
							break;
						case "Dollar":
							newRow["USDAmount"] = accountAmount;
							break;
						case "EUR":
							newRow["EURAmount"] = accountAmount;
							break;
						case "RMB":
							newRow["RMBAmount"] = accountAmount;
							break;
						default:
							newRow["OtherAmount"] = accountAmount;
							break;
					}

					// Buckets 0, 1 and 2 go to Age1 to Age3; every other value, including
					// negatives below -29 days, goes to AgeOther. The signed RMB amount is used,
					// so payouts lower a bucket.
					switch(monthsAgo)
					{
						case 0:
							newRow["Age1"] = rmbAmount;
							break;
						case 1:
							newRow["Age2"] = rmbAmount;
							break;
						case 2:
							newRow["Age3"] = rmbAmount;
							break;
						default:
							newRow["AgeOther"] = rmbAmount;
							break;
					}
				}
				else 
				{
					// Existing coagent: add to the RMB total, the currency column and the age
					// bucket, in the same way as for a new row.
					decimal sumRMBAmount = Common.GHelper.GetDBDecimal(foundRows[0]["Amount"]);
					foundRows[0]["Amount"] = sumRMBAmount + rmbAmount;
					switch(accountMoneyType)
					{
						case "HKDollar":
							decimal sumHKDAmount = Common.GHelper.GetDBDecimal(foundRows[0]["HKDAmount"]);
							foundRows[0]["HKDAmount"] = sumHKDAmount + accountAmount;
							break;
						case "Dollar":
							decimal sumUSDAmount = Common.GHelper.GetDBDecimal(foundRows[0]["USDAmount"]);
							foundRows[0]["USDAmount"] = sumUSDAmount + accountAmount;
							break;
						case "EUR":
							decimal sumEURAmount = Common.GHelper.GetDBDecimal(foundRows[0]["EURAmount"]);
							foundRows[0]["EURAmount"] = sumEURAmount + accountAmount;
							break;
						case "RMB":
							decimal sumRMBAmount2 = Common.GHelper.GetDBDecimal(foundRows[0]["RMBAmount"]);
							foundRows[0]["RMBAmount"] = sumRMBAmount2 + accountAmount;
							break;
						default:
							decimal sumOtherAmount = Common.GHelper.GetDBDecimal(foundRows[0]["OtherAmount"]);
							foundRows[0]["OtherAmount"] = sumOtherAmount + accountAmount;
							break;
					}
					switch(monthsAgo)
					{
						case 0:
							decimal sumAge1 = Common.GHelper.GetDBDecimal(foundRows[0]["Age1"]);
							foundRows[0]["Age1"] =  sumAge1 + rmbAmount;
							break;
						case 1:
							decimal sumAge2 = Common.GHelper.GetDBDecimal(foundRows[0]["Age2"]);
							foundRows[0]["Age2"] =  sumAge2 + rmbAmount;
							break;
						case 2:
							decimal sumAge3 = Common.GHelper.GetDBDecimal(foundRows[0]["Age3"]);
							foundRows[0]["Age3"] =  sumAge3 + rmbAmount;
							break;
						default:
							decimal sumAgeOther = Common.GHelper.GetDBDecimal(foundRows[0]["AgeOther"]);
							foundRows[0]["AgeOther"] =  sumAgeOther + rmbAmount;
							break;
					}
				}
			}
			return statAccountDS;
		}
		#endregion

		#region 统计报表公用方法
		/// <summary>
		/// 创建报表
		/// </summary>
		/// <param name="mode">查询模式</param>
		/// <param name="spName">存储过程名</param>
		/// <param name="condition1">条件1</param>
		/// <param name="condition2">条件2</param>
		/// <param name="columnCondition">比较列</param>
		/// <returns>统计后的业务数据集</returns>
		public DataSet GetStatReport(string mode,string spName,string condition1,string condition2,string columnCondition)
		{
			// The data-access object is disposed by the using block once the report is loaded,
			// whichever branch runs.
			DataSet resultDS = null;
			using (DataAccess.StatReports da = new DataAccess.StatReports())
			{
				// Mode "1" turns the stored procedure's Name and ID columns into a StatFilter
				// list, all unchecked and tagged with columnCondition. Any other mode returns the
				// procedure's dataset as loaded.
				if (mode=="1")//表头
				{
					resultDS=new Common.Data.StatFilterData();
					DataSet ds=da.LoadStatReport(spName,condition1,condition2,columnCondition, mode);
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						DataRow newRow = resultDS.Tables["StatFilter"].NewRow();
						resultDS.Tables["StatFilter"].Rows.Add(newRow);
						newRow["FilterDisplay"]=dr["Name"];
						newRow["FilterValue"]=dr["ID"];
						newRow["Checked"]=false;
						newRow["FilterType"]=columnCondition;
					}
				}
				else
				{
					resultDS=da.LoadStatReport(spName,condition1,condition2,columnCondition, mode);
				}
			}
			return resultDS;
		}
		#endregion

		#region 获得作业统计需要的数据
		//获得作业相关的ContainerVolume
		public static string JobGoodsToVolume(DataSet dsJobGoods,string transitMode)
		{
			try
			{
				string returnString = string.Empty;  
				Hashtable packType = new Hashtable();
				Hashtable containerSize = new Hashtable();
				decimal totalGrossWeight = 0;
				decimal totalMeasurement = 0;
	
				foreach (DataRow dr in dsJobGoods.Tables["JobGoods"].Rows)
				{
					if(dr.RowState == DataRowState.Deleted)
						continue;
					//计算件数
					string packTypeID = Convert.ToString(dr["PackTypeID"]);
					decimal piece = (dr["Piece"] == System.DBNull.Value ? 0 : Convert.ToDecimal(dr["Piece"])); 
					if(packType.Contains(packTypeID))
						packType[packTypeID] = Convert.ToDecimal(packType[packTypeID]) + piece;
					else
						packType.Add(packTypeID,piece);
					//计算G/W
					decimal grossWeight = (dr["GrossWeight"] == System.DBNull.Value ? 0 : Convert.ToDecimal(dr["GrossWeight"]));
					totalGrossWeight = totalGrossWeight + grossWeight;
					//计算CBM
					decimal measurement = (dr["Measurement"] == System.DBNull.Value ? 0 : Convert.ToDecimal(dr["Measurement"]));
					totalMeasurement = totalMeasurement + measurement;
					//计算柜量
					string sizeID = Convert.ToString(dr["ContainerSizeID"]);
					if(containerSize.Contains(sizeID))
						containerSize[sizeID] = Convert.ToInt32(containerSize[sizeID]) + 1;
					else
						containerSize.Add(sizeID,1);
				}
				// FCL output is the sorted size IDs, each written as count, "X" and size, followed
				// by a space. Example: two 20' and one 40HQ give "2X20' 1X40HQ ".
				if(transitMode == "FCL")
				{
					ArrayList sizeKeys = new ArrayList(containerSize.Keys);
					sizeKeys.Sort();
					foreach (string sizeID in sizeKeys)
					{
						returnString = returnString + containerSize[sizeID].ToString() + "X" + sizeID + " ";
					}
				}
				else if(transitMode == "LCL")
				{
					DataSet dsPackType = new CodeTable().GetCodeTableByTableName("PackType");
					// A pack type is written only when exactly one code-table row matches it, as
					// the sum followed directly by DefCN, with no separator between pack types.
					foreach (string key in packType.Keys)
					{
						decimal packTypeSum = Convert.ToDecimal(packType[key]);
						DataRow[] dtPack = dsPackType.Tables["CodeTable"].Select("ID='" + key + "'");
						if(dtPack.Length == 1)
							returnString = returnString + packTypeSum.ToString() + Convert.ToString(dtPack[0]["DefCN"]);
					}
					// Weight and measurement are always appended for LCL, for example
					// ".../1200.5KGS/3.2CBM"; decimal ToString keeps the stored scale.
					returnString = returnString + "/";
					returnString = returnString + totalGrossWeight.ToString() + "KGS/";
					returnString = returnString + totalMeasurement.ToString() + "CBM";
				}
				return returnString;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		//获得作业相关的柜号封号
		public string JobGoodsToContainerInfo(DataSet dsJobGoods)
		{
			try
			{
				string returnString = string.Empty;
				DataView view = new DataView();
				view.Table = dsJobGoods.Tables["JobGoods"];
				view.Sort = "ContainerSizeID";

				foreach (DataRowView drv in view)
				{
					string containerNumber = Convert.ToString(drv["ContainerNumber"]);
					string containerSizeID = Convert.ToString(drv["ContainerSizeID"]);
					returnString = returnString +　containerNumber + "/" + containerSizeID + " ";
				}
				return returnString;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		//get the job gross profit
		public decimal CalcJobGrossProfit(string jobID,DateTime dtSettleDate)
		{
			decimal returnValue = 0;
			//Exchange Rate
			ExchangeRate exchangeRate = new ExchangeRate();
			// The full exchange-rate table is loaded again on every call, so callers looping over
			// many jobs repeat this query for each job.
			DataSet dsExchangeRate = exchangeRate.GetExchangeRateByCondition("WHERE 1=1");
			//JobBalance
			JobBalance jobBalance = new JobBalance();
			DataSet dsJobBalance = 
				jobBalance.GetJobBalanceByCondition("WHERE JobID='" + EscapeSql(jobID) + "'");
			//calc gross profit
			foreach(DataRow dr in dsJobBalance.Tables["JobBalance"].Rows)
			{
				string balanceDirectionID = Convert.ToString(dr["BalanceDirectionID"]);
				// A null Amount counts as 0, so it adds nothing whatever its direction.
				decimal amount = dr["Amount"] == System.DBNull.Value ? 0 : Convert.ToDecimal(dr["Amount"]);
				string moneyTypeID = Convert.ToString(dr["MoneyTypeID"]);
				decimal rate = Common.GHelper.GetExchangeRateToRMB(dsExchangeRate.Tables["ExchangeRate"],moneyTypeID,dtSettleDate);
				if(balanceDirectionID == "Income")
					returnValue = returnValue + Math.Round(amount * rate,2);
				if(balanceDirectionID == "Payout")
					returnValue = returnValue - Math.Round(amount * rate,2);
			}
			return returnValue;
		}

		//获得作业相关的分单号
		private string JobFileToHouseBLNo(DataSet dsJobFile)
		{
			string returnString = "";
			foreach (DataRow dr in dsJobFile.Tables["JobFile"].Rows)
			{
				string jobFileTypeID = Common.GHelper.GetDBString(dr["JobFileTypeID"]);
				if(jobFileTypeID == "HouseBL")
				{
					string fileNo = Common.GHelper.GetDBString(dr["FileNo"]);
					if(returnString != "" && fileNo != "")
						returnString += "/";
					returnString += fileNo;
				}
			}
			return returnString;
		}

		//SQL字符串转义
		private static string EscapeSql(string value)
		{
			// Doubles single quotes so a value can sit inside a quoted SQL literal; null becomes
			// an empty string.
			return value == null ? string.Empty : value.Replace("'", "''");
		}
		#endregion

		#region 作业统计用的公共部分GetTCount,GetGrossWeight,GetMeasurement,GetIsAdvancePay,GetLCLMeasurement,GetAirGrossWeight
		
		/// <summary>
		/// Total T units for a sea full-container job: containers are counted per size, then each
		/// count is multiplied by that size's TUnit. Missing jobs and other transit types return 0.
		/// </summary>
		private int GetTCount(string jobID)
		{
			Job job = new Job();
			DataSet jobDS = job.GetJobByJobID(jobID);
			if (jobDS==null || jobDS.Tables["Job"].Rows.Count<=0)
				return 0;
			string transitMode = Common.GHelper.GetDBString(jobDS.Tables["Job"].Rows[0]["TransitModeID"]);
			string transitType = Common.GHelper.GetDBString(jobDS.Tables["Job"].Rows[0]["TransitTypeID"]);
			if(transitType == "Sea" && transitMode =="FCL" )
			{
				Hashtable containerSize = new Hashtable();
				JobGoods jobGoods = new JobGoods();
				DataSet jobGoodsDS = jobGoods.GetJobGoodsByCondition(" WHERE JobID='" + EscapeSql(jobID) + "'");
				foreach (DataRow dr in jobGoodsDS.Tables["JobGoods"].Rows)
				{
					// Rows marked deleted are skipped before any column is read.
					if(dr.RowState == DataRowState.Deleted)
						continue;
					string sizeID = Common.GHelper.GetDBString(dr["ContainerSizeID"]);
					if(containerSize.Contains(sizeID))
						containerSize[sizeID] = Convert.ToInt32(containerSize[sizeID]) + 1;
					else
						containerSize.Add(sizeID,1);
				}
				DataSet dssize = null;
				// The size table is read straight through the data-access class, and the finally
				// block disposes it even if the load throws.
				DataAccess.ContainerSizes da=new DataAccess.ContainerSizes(); 
				try
				{
					dssize = da.LoadContainerSizeByCondition(" WHERE 1=1");
				}
				finally
				{
					if (da!=null)
						da.Dispose();
				}
				decimal sumT=0;
				foreach (string sizeID in containerSize.Keys)
				{
					int quantity=Convert.ToInt32(containerSize[sizeID]);
					string newID=sizeID.Replace("'","''");
					DataRow[] drSize = dssize.Tables["ContainerSize"].Select(
						"ContainerSizeID='"+newID+"'");
					// A size missing from the table adds nothing here, whereas the loops in
					// GetBusiStat and GetTrendStat add 2 for it. Example: if 20' has TUnit 1 and
					// 40' has TUnit 2, two 20' and one 40' give 4.
					if(drSize.Length > 0)
						sumT += quantity * Common.GHelper.GetDBDecimal(drSize[0]["TUnit"]);
				}
				// The cast to int drops any fraction of the summed T units.
				return (int)sumT;
			}
			return 0;
		}

		/// <summary>
		/// Sums GrossWeight over the job's goods rows for every transit type, skipping deleted
		/// rows.
		/// </summary>
		private decimal GetGrossWeight(string jobID)
		{
			decimal sumGW = 0;
			JobGoods jobGoods = new JobGoods();
			DataSet dsJobGoods = jobGoods.GetJobGoodsByCondition(string.Format(" WHERE {0}='{1}'",
				"JobID",EscapeSql(jobID)));
			foreach (DataRow dr in dsJobGoods.Tables["JobGoods"].Rows)
			{
				if(dr.RowState == DataRowState.Deleted)
					continue;
				sumGW += Common.GHelper.GetDBDecimal(dr["GrossWeight"]);
			}
			return sumGW;
		}

		//应收CBM
		private decimal GetMeasurement(string jobID)
		{
			decimal sumM = 0;
			JobGoods jobGoods = new JobGoods();
			DataSet dsJobGoods = jobGoods.GetJobGoodsByCondition(string.Format(" WHERE {0}='{1}'",
				"JobID",EscapeSql(jobID)));
			foreach (DataRow dr in dsJobGoods.Tables["JobGoods"].Rows)
			{
				if(dr.RowState == DataRowState.Deleted)
					continue;
				sumM += Common.GHelper.GetDBDecimal(dr["Measurement"]);
			}
			return sumM;
		}

		//是否有垫付
		private bool GetIsAdvancePay(string jobID)
		{
			VAccount account = new VAccount();
			DataSet dsVAccount = account.GetVAccountByCondition(" WHERE JobID='" + EscapeSql(jobID) +
				"' AND BalanceDirectionID='Payout' AND AccountStatusID='Settle'");
			if(dsVAccount == null || dsVAccount.Tables["VAccount"].Rows.Count < 1)
				return false;
			return true;
		}

		//收入操作量
		private decimal GetLCLMeasurement(string jobID)
		{
			Job job = new Job();
			DataSet jobDS = job.GetJobByJobID(jobID);
			if (jobDS==null || jobDS.Tables["Job"].Rows.Count<=0)
				return 0;
			string transitMode = Common.GHelper.GetDBString(jobDS.Tables["Job"].Rows[0]["TransitModeID"]);
			string transitType = Common.GHelper.GetDBString(jobDS.Tables["Job"].Rows[0]["TransitTypeID"]);
			if(transitType == "Sea" && transitMode =="LCL" )
			{
				decimal sumM = 0;
				JobGoods jobGoods = new JobGoods();
				DataSet jobGoodsDS = jobGoods.GetJobGoodsByCondition(" WHERE JobID='" + EscapeSql(jobID) + "'");
				foreach (DataRow dr in jobGoodsDS.Tables["JobGoods"].Rows)
				{
					if(dr.RowState == DataRowState.Deleted)
						continue;
				sumM += Common.GHelper.GetDBDecimal(dr["Measurement"]);
				}
				return sumM;
			}
			else
				return 0;
		}

		//空运毛重
		private decimal GetAirGrossWeight(string jobID)
		{
			Job job = new Job();
			DataSet jobDS = job.GetJobByJobID(jobID);
			if (jobDS==null || jobDS.Tables["Job"].Rows.Count<=0)
				return 0;
			string transitType = Common.GHelper.GetDBString(jobDS.Tables["Job"].Rows[0]["TransitTypeID"]);
			if(transitType == "Air")
			{
				decimal sumGW = 0;
				JobGoods jobGoods = new JobGoods();
				DataSet dsJobGoods = jobGoods.GetJobGoodsByCondition(" WHERE JobID='" + EscapeSql(jobID) + "'");
				foreach (DataRow dr in dsJobGoods.Tables["JobGoods"].Rows)
				{
					if(dr.RowState == DataRowState.Deleted)
						continue;
					sumGW += Common.GHelper.GetDBDecimal(dr["GrossWeight"]);
				}
				return sumGW;
			}
			else
				return 0;
		}
	
		#endregion
		
		#region 账表统计
		/// <summary>
		/// 账户清单
		/// </summary>
		/// <param name="accountID">账单号</param>
		/// <returns></returns>
		public DataSet GetFileAccount(string accountID)
		{
			//账簿清单数据表
			Common.Data.FileAccountData fileAccountDS = new DormeVan.Common.Data.FileAccountData();
			// Ordering by JobID keeps each job's fee lines together in the output.
			DataSet jobBalanceDS = new JobBalance().GetJobBalanceInfo2ByCondition("WHERE AccountID='" + EscapeSql(accountID) + "' ORDER BY JobID");
			foreach (DataRow jobBalanceRow in jobBalanceDS.Tables["JobBalanceInfo2"].Rows)
			{
				DataRow fileAccountRow = fileAccountDS.Tables["FileAccount"].NewRow();
				fileAccountRow["JobID"] = jobBalanceRow["JobID"];
				fileAccountRow["SO"] = jobBalanceRow["SO"];
				fileAccountRow["BOLNo"] = jobBalanceRow["BOLNo"];
				fileAccountRow["FeeTypeID"] = jobBalanceRow["FeeTypeID"];
				fileAccountRow["MoneyTypeID"] = jobBalanceRow["MoneyTypeID"];
				fileAccountRow["Amount"] = jobBalanceRow["Amount"];
				fileAccountDS.Tables["FileAccount"].Rows.Add(fileAccountRow);
			}

			return fileAccountDS;
		}
		#endregion
	}
	
}

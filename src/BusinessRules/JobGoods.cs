/*
 * Business-layer access to goods lines: it draws "JG" keys, loads through the JobGoodss data
 * class, makes plain saves, and turns a goods set into summary text. JobGoodsToVolume reports
 * container counts when any row has a 20', 40' or 40HQ size. Otherwise it reports piece totals per
 * pack type, followed by the total weight and measurement. JobGoodsToContainerInfo lists the
 * number and size of each sized container.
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
	/// <summary>JobGoods 的摘要说明。</summary>
	public class JobGoods
	{
		/// <summary>
		/// 生成指定类型主键的唯一序列
		/// </summary>
		public string NextJobGoodsID()
		{
			int KeySeq = new Seq().GetNextValue("JobGoodsID");
			// A sequence value of 7 gives "JG00007".
			string ID = "JG" + KeySeq.ToString("00000");

			return ID;
		}

		/// <summary>
		/// 按 ID 读取唯一实例
		/// </summary>
		public JobGoodsData GetJobGoodsByJobGoodsID(string id)
		{
			JobGoodsData jobgoodsData=null;
			try
			{
				using (JobGoodss db=new JobGoodss())
					jobgoodsData = db.LoadJobGoodsByJobGoodsID(id);

				// No match still yields a non-null, empty JobGoodsData.
				if (jobgoodsData == null) jobgoodsData = new JobGoodsData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return jobgoodsData;
		}

		/// <summary>
		/// 按条件读取唯一实例
		/// </summary>
		public JobGoodsData GetJobGoodsByCondition(string condition)
		{
			JobGoodsData jobgoodsData=null;
			try
			{
				using (JobGoodss db=new JobGoodss())
					jobgoodsData = db.LoadJobGoodsByCondition(condition);
				if (jobgoodsData == null) jobgoodsData = new JobGoodsData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return jobgoodsData;
		}

		public bool Update(DataSet jobgoodsData)
		{
			ApplicationAssert.CheckCondition(jobgoodsData != null, "jobgoodsData can't be null", ApplicationAssert.LineNumber);

			try
			{
				using (JobGoodss db=new JobGoodss())
					return db.UpdateJobGoods(jobgoodsData);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 货物内容项转成件数等数据
		/// </summary>
		public string JobGoodsToVolume(DataSet dsJobGoods)
		{
			string volume = string.Empty;
			// Maps each PackTypeID string to its running piece total; a DBNull pack type becomes
			// the key "" because Convert.ToString turns DBNull into an empty string.
			System.Collections.Hashtable packTypePieces = new System.Collections.Hashtable();
			// The code table is loaded up front, even though only the pack-type branch reads it.
			DataSet dsPackType = new CodeTable().GetCodeTableByTableName("PackType");
			decimal dGrossWeight = 0;
			decimal dMeasurement = 0;
			int c20 = 0;
			int c40 = 0;
			int c40HQ = 0;
			foreach(DataRow row in dsJobGoods.Tables["JobGoods"].Rows)
			{
				string packTypeIDStr = Convert.ToString(row["PackTypeID"]);
				decimal dPiece = row["Piece"] == DBNull.Value ? 0 : Convert.ToDecimal(row["Piece"]);
				if(packTypePieces.Contains(packTypeIDStr))
				{
					// Example: two rows of pack type A with 3 and 5 pieces leave A mapped to 8; a
					// null Piece adds 0.
					packTypePieces[packTypeIDStr] = Convert.ToDecimal(packTypePieces[packTypeIDStr]) + dPiece;
				}
				else
				{
					packTypePieces.Add(packTypeIDStr,dPiece);
				}
				dGrossWeight = dGrossWeight + (row["GrossWeight"]==DBNull.Value ? 0 : Convert.ToDecimal(row["GrossWeight"]));
				dMeasurement = dMeasurement + (row["Measurement"]==DBNull.Value ? 0 : Convert.ToDecimal(row["Measurement"]));
				string containerSizeID = Convert.ToString(row["ContainerSizeID"]);
				// Sizes match by exact text; any other size is not counted, and a single match
				// switches the output to container mode.
				if(containerSizeID == "20'") c20++;
				if(containerSizeID == "40'") c40++;
				if(containerSizeID == "40HQ") c40HQ++;
			}
			// Example: sizes 20', 20', 40HQ give "2X20' 1X40HQ " with a trailing space; weights,
			// measurements and pieces are left out.
			if(c20 > 0 || c40 > 0 || c40HQ > 0)
			{
				volume += c20 > 0 ? c20.ToString() + "X20' " : "";
				volume += c40 > 0 ? c40.ToString() + "X40' " : "";
				volume += c40HQ > 0 ? c40HQ.ToString() + "X40HQ " : "";
			}
			else
			{
				// Hashtable order is not defined, so pack entries can appear in any order. Entries
				// are joined with no separator. A pack type without exactly one code-table row is
				// dropped from the text but still counts toward weight and measurement.
				foreach(string s in packTypePieces.Keys)
				{
					decimal d = Convert.ToDecimal(packTypePieces[s]);
					DataRow[] rows = dsPackType.Tables["CodeTable"].Select("ID='" + s + "'");
					if(rows.Length == 1)
					{
						volume += d.ToString() + Convert.ToString(rows[0]["DefCN"]);
					}
				}
				// Example: weights 100.5 and 200 with measurements 1.2 and null end the text with
				// "/300.5KGS/1.2CBM".
				volume += "/";
				volume += dGrossWeight.ToString() + "KGS/";
				volume += dMeasurement.ToString() + "CBM";
			}

			return volume;
		}

		/// <summary>
		/// 集装箱信息
		/// </summary>
		public string JobGoodsToContainerInfo(DataSet dsJobGoods)
		{
			string containerInfo = string.Empty;
			// Each sized row adds "number/size ", e.g. "ABCU1234567/20' "; rows with other sizes
			// are skipped, and an empty table gives an empty string.
			foreach(DataRow row in dsJobGoods.Tables["JobGoods"].Rows)
			{
				string containerNumber = Convert.ToString(row["ContainerNumber"]);
				string containerSizeID = Convert.ToString(row["ContainerSizeID"]);
				if(containerSizeID == "20'") containerInfo += containerNumber + "/20' ";
				if(containerSizeID == "40'") containerInfo += containerNumber + "/40' ";
				if(containerSizeID == "40HQ") containerInfo += containerNumber + "/40HQ ";
			}
			return containerInfo;
		}
	}
}

/*
 * Business rules for container sizes. It loads rows through ContainerSizes, by ID or by WHERE
 * clause, searches ContainerSizeID and Memo, and saves a DataSet. No counter value is drawn: a new
 * row's key comes from its own ContainerSizeDefCN column.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.DataAccess;

namespace DormeVan.BusinessRules
{
	public class ContainerSize
	{	
		/// <summary>
		/// Returns an empty ContainerSizeData instead of null when the loader finds nothing.
		/// </summary>
		public Common.Data.ContainerSizeData GetContainerSizeByContainerSizeID(string id)
		{
			try
			{
				using (ContainerSizes cst = new ContainerSizes())
				{
					Common.Data.ContainerSizeData ctData = cst.LoadContainerSizeByContainerSizeID(id);
					if (ctData == null)
						ctData = new Common.Data.ContainerSizeData();

					return ctData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public Common.Data.ContainerSizeData GetContainerSizeByCondition(string condition)
		{
			try
			{
				using (ContainerSizes cst = new ContainerSizes())
				{
					Common.Data.ContainerSizeData ctData = cst.LoadContainerSizeByCondition(condition);
					if (ctData == null)
						ctData = new Common.Data.ContainerSizeData();

					return ctData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// With queryFactor "20" the clause is WHERE (ContainerSizeID LIKE '%20%' OR Memo LIKE
		/// '%20%'), followed by AND secuString when that is non-empty.
		/// </summary>
		public Common.Data.ContainerSizeData QueryContainerSize(string queryFactor, string secuString)
		{
			string q = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string condition = "ContainerSizeID" + q;
				condition = condition + " OR Memo" + q;
		
			condition = "WHERE (" + condition + ")";
			if (secuString != null && secuString != "")
				condition = condition + " AND " + secuString;

			Common.Data.ContainerSizeData ctData = new ContainerSize().GetContainerSizeByCondition(condition);
			return ctData;
		}
		
		public bool Update(System.Data.DataSet containersizeData)
		{
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(containersizeData != null, "containersizeData can't be null",
					DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			// A new row's key is a copy of its ContainerSizeDefCN value, so that column must be
			// filled before saving. Rows that are not Added are untouched.
			foreach (DataRow dr in containersizeData.Tables["ContainerSize"].Rows)
				if (dr.RowState == DataRowState.Added)
                    dr["ContainerSizeID"] = dr["ContainerSizeDefCN"];

			bool updated;
			try
			{
				using (DataAccess.ContainerSizes cst = new DataAccess.ContainerSizes())
				{
					updated = cst.UpdateContainerSize(containersizeData);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return updated;
		}
	}
}

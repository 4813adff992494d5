/*
 * Wraps DataAccess.FileConfigs for file-configuration records: fetch by ID or by a raw WHERE
 * clause, a keyword search over FileConfigID and Memo, and a save. The class has no ID generator,
 * and Update passes the rows exactly as given. Each call creates and disposes its own DataAccess
 * object.
 */
using System;
using System.Data;
using DormeVan.DataAccess;
using DormeVan.Common.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// BusinessRules component
	/// </summary>
	public class FileConfig
	{
		
		public FileConfigData GetFileConfigByFileConfigID(string id)
		{
			FileConfigData fileconfigData;

			try
			{
				using (DormeVan.DataAccess.FileConfigs fileconfigsDS = new DormeVan.DataAccess.FileConfigs())
				{
					fileconfigData = fileconfigsDS.LoadFileConfigByFileConfigID(id);	
				}
				// If the loader returns null, an empty FileConfigData is returned, so callers
				// never receive null from the lookups.
				if(fileconfigData == null)
					fileconfigData = new FileConfigData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return fileconfigData;
		}
		
		public FileConfigData GetFileConfigByCondition(string condition)
		{
			FileConfigData fileconfigData;

			try
			{
				using (DormeVan.DataAccess.FileConfigs fileconfigsDS = new DormeVan.DataAccess.FileConfigs())
				{
					fileconfigData = fileconfigsDS.LoadFileConfigByCondition(condition);	
				}
				if(fileconfigData == null)
					fileconfigData = new FileConfigData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return fileconfigData;
		}
		
		public FileConfigData QueryFileConfig(string queryFactor, string secuString)
		{
			// Doubling single quotes keeps the keyword inside the LIKE literal, e.g. a'b becomes
			// '%a''b%'; a null keyword gives '%%'.
			string qF = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
			
			string filter = "FileConfigID" + qF;
			filter += " OR " + "Memo" + qF;
			
			filter = "WHERE (" + filter + ")";
			
			// secuString is ANDed after the parenthesised OR group, so it filters both
			// alternatives; null or empty adds nothing.
			if(secuString!=null && secuString!="")
				filter += " AND " + secuString;

			FileConfigData fileconfigData = new FileConfig().GetFileConfigByCondition(filter);

			return fileconfigData;
		}

		// 通过执行 update 语句修改数据库表中的一条或多条记录
		public bool Update(DataSet fileconfigData)
		{
			// 检查数据集fileconfigData是否为null
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(fileconfigData != null, "fileconfigData can't be null", DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			// The null check above is the only validation; the DataSet reaches the data layer
			// unchanged.
			try
			{
				// 3) 利用DataAccess.FileConfigs组件，运行数据更新操作
				using (DormeVan.DataAccess.FileConfigs fileconfigUpdate = new DormeVan.DataAccess.FileConfigs())
				{
					return fileconfigUpdate.UpdateFileConfig(fileconfigData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}

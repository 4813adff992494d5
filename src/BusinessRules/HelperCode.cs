/*
 * Loads and saves HelperCode rows. Loads by ID or by condition replace a null result with an empty
 * HelperCodeData. QueryHelperCode builds an escaped LIKE search over HelperCodeID and Memo. Update
 * numbers added rows from a sequence before the dataset is handed to the accessor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace DormeVan.BusinessRules
{
	/// <summary>
	///	Summary description for HelperCode.
	/// </summary>
	public class HelperCode
	{
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 得到下一个代码编号
		/// </summary>
		public string NextHelperCodeID()
		{
			// Pads the sequence value to six digits, so 42 becomes "000042"; values above 999999
			// simply produce more digits.
			return new Seq().GetNextValue("HelperCodeID").ToString("000000");
		}
		/// <summary>
		/// 获取代码信息
		/// </summary>
		public HelperCodeData GetHelperCodeByHelperCodeID(string id)
		{
			HelperCodeData resultData;	

			try
			{
				using (DormeVan.DataAccess.HelperCodes dataAccessor = new DormeVan.DataAccess.HelperCodes())
				{
					resultData = dataAccessor.LoadHelperCodeByHelperCodeID(id);
				}

				// Callers receive an empty dataset rather than null when nothing is loaded.
				if (resultData == null)
					resultData = new HelperCodeData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return resultData; 	
		}
		/// <summary>
		/// 获取代码信息
		/// </summary>
		public HelperCodeData GetHelperCodeByCondition(string condition)
		{
			HelperCodeData resultData;	

			try
			{
				using (DormeVan.DataAccess.HelperCodes dataAccessor = new DormeVan.DataAccess.HelperCodes())
				{
					resultData = dataAccessor.LoadHelperCodeByCondition(condition);
				}

				if (resultData == null)
					resultData = new HelperCodeData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return resultData; 	
		}

        /// <summary>
        /// 代码查询 
        /// </summary>
        public HelperCodeData QueryHelperCode(string queryFactor, string secuString)
        {
            string tmpStr = " LIKE '%" + EscapeSqlLiteral(queryFactor) + "%'";

            string condition = "HelperCodeID" + tmpStr;
            condition = condition + " OR Memo" + tmpStr;
            // The parentheses keep the OR grouped, so an appended authorisation condition
            // restricts both alternatives.
            condition = "WHERE (" + condition + ")";

            //添加授权条件
            if (secuString != null && secuString != "")
                condition = condition + " AND " + secuString;
          
            HelperCodeData resultData = new HelperCode().GetHelperCodeByCondition(condition);
            return resultData;
        }

        /// <summary>
        ///  update
        /// </summary>
        public bool Update(DataSet helpercodeData)
        {
            ApplicationAssert.CheckCondition(helpercodeData != null, "helpercodeData can't be null", ApplicationAssert.LineNumber);

            // Each added row draws its own sequence value; modified and deleted rows keep their
            // IDs.
            foreach (DataRow row in helpercodeData.Tables["HelperCode"].Rows)
            {
                //新增时,自动生成一个编号
                if (DataRowState.Added == row.RowState)
                {
                    row["HelperCodeID"] = NextHelperCodeID();
                }
            }

            try
            {
                using (DormeVan.DataAccess.HelperCodes dataAccessor = new DormeVan.DataAccess.HelperCodes())
                {
                    // All row changes go to the accessor in a single call, with no explicit
                    // transaction in this class.
                    return dataAccessor.UpdateHelperCode(helpercodeData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
	}
}

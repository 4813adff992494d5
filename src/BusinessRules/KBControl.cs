/*
 * Business-layer access to KBControl records through the KBControls data class. Its loads return
 * an empty KBControlData on no match, and it runs a keyword search over KBControlID and Memo. Its
 * save gives added rows keys before writing them. Unlike the other keys, these carry no letter
 * prefix.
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
	/// <summary>KBControl 的摘要说明。</summary>
	public class KBControl
	{
		/// <summary>
		/// 生成指定类型主键的唯一序列
		/// </summary>
		public string NextKBControlID()
		{
			int KeySeq = new Seq().GetNextValue("KBControlID");
			// The empty prefix leaves only the padded number: a sequence value of 42 gives
			// "000042".
			string ID = "" + KeySeq.ToString("000000");

			return ID;
		}

		/// <summary>
		/// 按 ID 读取唯一实例
		/// </summary>
		public KBControlData GetKBControlByKBControlID(string id)
		{
			KBControlData kbcontrolData=null;
			try
			{
				using (KBControls db=new KBControls())
					kbcontrolData = db.LoadKBControlByKBControlID(id);
				// No match still yields a non-null, empty KBControlData.
				if (kbcontrolData == null) kbcontrolData = new KBControlData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return kbcontrolData;
		}

		/// <summary>
		/// 按条件读取唯一实例
		/// </summary>
		public KBControlData GetKBControlByCondition(string condition)
		{
			KBControlData kbcontrolData=null;
			try
			{
				using (KBControls db=new KBControls())
					kbcontrolData = db.LoadKBControlByCondition(condition);
				if (kbcontrolData == null) kbcontrolData = new KBControlData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return kbcontrolData;
		}

	   public KBControlData QueryKBControl(string queryFactor, string secuString)
		{
			// Quotes are doubled for the SQL literal; a null factor gives LIKE '%%', matching any
			// non-null value.
			string queryString = " LIKE '%"+(queryFactor == null ? "" : queryFactor.Replace("'","''"))+"%'";
			string condition = "KBControlID"+queryString;
			condition=condition+" OR Memo"+queryString;

			condition = "WHERE ("+condition+")";
			// secuString goes in after AND as given, outside the brackets.
			if ((secuString != null) && (secuString != "")) condition = condition +" AND "+ secuString;

			KBControlData kbcontrolData=new KBControl().GetKBControlByCondition(condition);

			return kbcontrolData;
		}

		public bool Update(DataSet kbcontrolData)
		{
			ApplicationAssert.CheckCondition(kbcontrolData != null, "kbcontrolData can't be null", ApplicationAssert.LineNumber);
			// Every added row gets a fresh key before the save, replacing any caller value; other
			// rows keep theirs.
			foreach (DataRow row in kbcontrolData.Tables["KBControl"].Rows)
				if (DataRowState.Added == row.RowState)
					row["KBControlID"] = NextKBControlID();

			try
			{
				using (KBControls db=new KBControls())
					return db.UpdateKBControl(kbcontrolData);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}

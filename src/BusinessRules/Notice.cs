using DormeVan.SystemFrameworks;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using System;
using System.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	///		Summary description for Notice.
	///		This clas maintains Notice entity
	/// </summary>
	
	public class Notice
	{
		/// <summary>
		/// get next NoticeID value
		/// </summary>
		/// <returns></returns>
		private string NextNoticeID()
		{
			int tmp = new Seq().GetNextValue("NoticeID");
			// Sequence value 42 becomes "N000042"; values above 999999 are not cut but gain a
			// seventh digit.
			return "N" + tmp.ToString("000000");
		}
		/// <summary>
		/// get an notice or empty notice dataset, if notice id not in the database
		/// </summary>
		/// <param name="id">notice id value</param>
		/// <returns>strong typed NoticeData</returns>
		public NoticeData GetNoticeByNoticeID(string id)
		{
			NoticeData noticeData;
			try
			{
				using (Notices notices = new Notices())
				{
					noticeData = notices.LoadNoticeByNoticeID(id);
				}
				
				// A missing result becomes an empty NoticeData, so callers can read
				// Tables["Notice"] without a null check.
				if (noticeData == null)
					noticeData = new NoticeData();
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return noticeData;
		}
		/// <summary>
		/// get notice info by condition
		/// </summary>
		/// <param name="condition">sql condition statement</param>
		/// <returns>NoticeData (strong typed)</returns>
		public NoticeData GetNoticeByCondition(string condition)
		{
			NoticeData noticeData;
			try
			{
				using (Notices notices = new Notices())
				{
					noticeData = notices.LoadNoticeByCondition(condition);
				}

				if (noticeData == null)
					noticeData = new NoticeData();
			}
			catch (Exception e)
			{
					throw e;
			}
			
			return noticeData;
		}
		/// <summary>
		/// Query Notice information by some keyword
		/// </summary>
		/// <param name="queryFactor">query factor, keyword for query</param>
		/// <param name="secuString">query permmission</param>
		/// <returns></returns>
		private NoticeData QueryNotice(string queryFactor,string secuString)
		{
			// Single quotes are doubled to keep the keyword inside the literal; a null keyword
			// gives '%%', which matches every non-null NoticeID or Memo.
			string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string queryCondition = "NoticeID" + likeString;
			queryCondition += " OR Memo" + likeString;
			// The parentheses keep the OR pair together so the permission clause below restricts
			// both.
			queryCondition = "WHERE (" + queryCondition + ")";
			// The permission text is appended as given, so it must already be a valid SQL
			// condition; null or empty adds nothing.
			if(secuString != null && secuString != "") queryCondition += " AND " + secuString;
			NoticeData noticeData = new Notice().GetNoticeByCondition(queryCondition);
			return noticeData;
		}
		/// <summary>
		/// update database's related records according to the dataset's changes,
		/// including insert, update and delete
		/// </summary>
		/// <param name="noticeData">notice dataset (strong typed)</param>
		/// <returns>true -- successful, false -- failed</returns>
		public bool Update(DataSet noticeData)
		{
			// A null dataset fails here; a dataset with no "Notice" table would fail at the loop
			// below.
			ApplicationAssert.CheckCondition(noticeData != null, "noticeData can't be null", ApplicationAssert.LineNumber); 

			// Only rows in Added state get a fresh NoticeID, replacing any value the caller set;
			// changed and deleted rows keep theirs.
			foreach(DataRow row in noticeData.Tables["Notice"].Rows) 
			{
				if(row.RowState == DataRowState.Added)
				{
					row["NoticeID"] = NextNoticeID();
				}
			}	
			
			try
			{
				using (Notices notices = new Notices())
				{
					return notices.UpdateNotice(noticeData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public  bool NewNotice(string OperatorID,string BranchID,string NoticeTypeID,string Title,
			string Content,string Attribute1 ,string Attribute2 , string Attribute3,
			string Attribute4,bool IsNeedGrand,string Creator)
		{
			DataSet noticeData=new NoticeData();
			DataRow rowNewNotice=noticeData.Tables["Notice"].NewRow();
			// Empty strings are stored as DBNull rather than as empty text.
			rowNewNotice["Attribute1"]=(Attribute1==""?(object)DBNull.Value:Attribute1);
			rowNewNotice["Attribute2"]=(Attribute2==""?(object)DBNull.Value:Attribute2);
			rowNewNotice["Attribute3"]=(Attribute3==""?(object)DBNull.Value:Attribute3);
			rowNewNotice["Attribute4"]=(Attribute4==""?(object)DBNull.Value:Attribute4);
			rowNewNotice["BranchID"]=(BranchID==""?(object)DBNull.Value:BranchID);
			rowNewNotice["Content"]=(Content==""?(object)DBNull.Value:Content);
			rowNewNotice["CreateTime"]=new SysParm().GetSysTime();
			rowNewNotice["Creator"]=(Creator==""?(object)DBNull.Value:Creator);
			rowNewNotice["IsNeedGrand"]=IsNeedGrand;
			// Every new notice starts as "New", the status GetNotices filters on.
			rowNewNotice["NoticeStatusID"]="New";
			rowNewNotice["NoticeTypeID"]=(NoticeTypeID==""?(object)DBNull.Value:NoticeTypeID);
			rowNewNotice["OperatorID"]=(OperatorID==""?(object)DBNull.Value:OperatorID);
			rowNewNotice["Title"]=(Title==""?(object)DBNull.Value:Title);

			// NoticeID stays unset here; Update fills it because the row is in Added state.
			noticeData.Tables["Notice"].Rows.Add(rowNewNotice);
			return new Notice().Update(noticeData);

		}
		public bool ProcessNotice(string noticeID)
		{
			bool ret=true;

			DataSet dsNotice=new Notice().GetNoticeByNoticeID(noticeID);
			// Only an exact single-row match is marked; an unknown ID returns false without
			// saving.
			if(dsNotice!=null && dsNotice.Tables["Notice"].Rows.Count==1)
			{
				// Once "Processed", the notice no longer appears in GetNotices.
				dsNotice.Tables["Notice"].Rows[0]["NoticeStatusID"]="Processed";
				ret= new Notice().Update(dsNotice);
			}
			else ret=false;
			
			return ret;
		}
		public DataSet GetNotices(string operatorID, string branchID)
		{
			// Returns new notices for the operator or the branch; a null ID becomes '' and matches
			// only rows with an empty value.
			return new Notice().GetNoticeByCondition(
				" WHERE (OperatorID='" + (operatorID ?? "").Replace("'", "''")
				+ "' OR BranchID='" + (branchID ?? "").Replace("'", "''")
				+ "') AND NoticeStatusID='New'");
		}

	}
}

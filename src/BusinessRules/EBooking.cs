/*
 * Business rules for electronic booking records. It issues six-digit IDs from the Seq counter and
 * loads rows through EBookings, by ID or by WHERE clause. It also runs a text search over five
 * booking columns and saves a DataSet through either of two equivalent Update overloads.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.DataAccess;

namespace DormeVan.BusinessRules
{
	public class EBooking
	{
		public string NextEBookingID()
		{
			Seq seq = new Seq();
			return seq.GetNextValue("EBookingID").ToString("000000");
		}

		/// <summary>
		/// A null load result becomes an empty EBookingData.
		/// </summary>
		public Common.Data.EBookingData GetEBookingByEBookingID(string id)
		{
			try
			{
				using (EBookings eb = new EBookings())
				{
					Common.Data.EBookingData ebData = eb.LoadEBookingByEBookingID(id);
					if (ebData == null)
						ebData = new Common.Data.EBookingData();

					return ebData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// condition goes to EBookings verbatim; a null result becomes an empty EBookingData.
		/// </summary>
		public Common.Data.EBookingData GetEBookingByCondition(string condition)
		{
			try
			{
				using (EBookings eb = new EBookings())
				{
					Common.Data.EBookingData ebData = eb.LoadEBookingByCondition(condition);
					if (ebData == null)
						ebData = new Common.Data.EBookingData();

					return ebData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The search spans EBookingID, AcceptMobile, CustomerName, CustomerPIC and Memo. Each
		/// column is tested with LIKE '%x%' and joined by OR inside one pair of parentheses, so an
		/// appended secuString constrains all five.
		/// </summary>
		public Common.Data.EBookingData QueryEBooking(string queryFactor, string secuString)
		{
			string q = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string condition = "EBookingID" + q;
			condition = condition + " OR AcceptMobile" + q;
			condition = condition + " OR CustomerName" + q;
			condition = condition + " OR CustomerPIC" + q;
			condition = condition + " OR Memo" + q;

			condition = "WHERE (" + condition + ")";
			if (secuString != null && secuString != "")
				condition = condition + " AND " + secuString;

			Common.Data.EBookingData ebData = new EBooking().GetEBookingByCondition(condition);
			return ebData;
		}

		/// <summary>
		/// Added rows get IDs before the EBookings update; other rows are saved as they are.
		/// </summary>
		public bool Update(System.Data.DataSet ebookingData)
		{
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(ebookingData != null, "ebookingData can't be null",
					DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			foreach (DataRow dr in ebookingData.Tables["EBooking"].Rows)
				if (dr.RowState == DataRowState.Added)
					dr["EBookingID"] = NextEBookingID();

			bool updated;
			try
			{
				using (EBookings eb = new EBookings())
				{
					updated = eb.UpdateEBooking(ebookingData);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return updated;
		}

		/// <summary>
		/// Same steps as the overload above. The ref parameter is never reassigned, so the caller
		/// keeps the same DataSet object, now holding the new IDs.
		/// </summary>
		public bool Update(ref System.Data.DataSet ebookingData)
		{
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(ebookingData != null, "ebookingData can't be null",
					DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			foreach (DataRow dr in ebookingData.Tables["EBooking"].Rows)
				if (dr.RowState == DataRowState.Added)
					dr["EBookingID"] = NextEBookingID();

			bool updated;
			try
			{
				using (EBookings eb = new EBookings())
				{
					updated = eb.UpdateEBooking(ebookingData);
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

/*
 * Business rules for customer advice records. It issues "CA"-prefixed IDs from the Seq counter and
 * loads rows through CustomerAdvices, by ID or by WHERE clause. It also searches ID and Memo text
 * and saves a DataSet after numbering its new rows.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.DataAccess;

namespace DormeVan.BusinessRules
{
	public class CustomerAdvice
	{
		/// <summary>
		/// Adds a "CA" prefix to a five-digit padded counter value: 7 gives "CA00007", and 123456
		/// gives "CA123456".
		/// </summary>
		public string NextCustomerAdviceID()
		{
			Seq seq = new Seq();
			return "CA" + seq.GetNextValue("CustomerAdviceID").ToString("00000");
		}

		/// <summary>
		/// A null load result becomes an empty CustomerAdviceData.
		/// </summary>
		public Common.Data.CustomerAdviceData GetCustomerAdviceByCustomerAdviceID(string id)
		{
			try
			{
				using (CustomerAdvices cst = new CustomerAdvices())
				{
					Common.Data.CustomerAdviceData ctData = cst.LoadCustomerAdviceByCustomerAdviceID(id);
					if (ctData == null)
						ctData = new Common.Data.CustomerAdviceData();

					return ctData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public Common.Data.CustomerAdviceData GetCustomerAdviceByCondition(string condition)
		{
			try
			{
				using (CustomerAdvices cst = new CustomerAdvices())
				{
					Common.Data.CustomerAdviceData ctData = cst.LoadCustomerAdviceByCondition(condition);
					if (ctData == null)
						ctData = new Common.Data.CustomerAdviceData();

					return ctData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Produces WHERE (CustomerAdviceID LIKE '%x%' OR Memo LIKE '%x%') with quotes doubled, and
		/// appends AND secuString only when secuString is non-empty.
		/// </summary>
		public Common.Data.CustomerAdviceData QueryCustomerAdvice(string queryFactor, string secuString)
		{
			string q = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string condition = "CustomerAdviceID" + q;
				condition = condition + " OR Memo" + q;
		
			condition = "WHERE (" + condition + ")";
			if (secuString != null && secuString != "")
				condition = condition + " AND " + secuString;

			Common.Data.CustomerAdviceData ctData = new CustomerAdvice().GetCustomerAdviceByCondition(condition);
			return ctData;
		}
		
		/// <summary>
		/// The ref parameter is never reassigned; only the Added rows change, each receiving a
		/// CA-prefixed ID before the CustomerAdvices update runs. Exceptions are rethrown.
		/// </summary>
		public bool Update(ref System.Data.DataSet customeradviceData)
		{
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(customeradviceData != null, "customeradviceData can't be null",
					DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			foreach (DataRow dr in customeradviceData.Tables["CustomerAdvice"].Rows)
				if (dr.RowState == DataRowState.Added)
					dr["CustomerAdviceID"] = NextCustomerAdviceID();

			bool updated;
			try
			{
				using (DataAccess.CustomerAdvices cst = new DataAccess.CustomerAdvices())
				{
					updated = cst.UpdateCustomerAdvice(customeradviceData);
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

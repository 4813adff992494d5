/*
 * Business rules for consolidated truck records. It issues six-digit IDs from the Seq counter and
 * loads trucks through ConsolTrucks, either by ID or by a WHERE clause, which the query method
 * builds from search text. The two multi-table Update overloads open one SqlConnection and one
 * transaction. Before any write, they stamp a newly added truck's ID onto its goods rows and, in
 * the three-table overload, its pick-info rows. They pass that shared transaction to every
 * data-access update and commit only when all of them report success. The single-table Update
 * opens no transaction here.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.DataAccess;
using System.Data.SqlClient;

namespace DormeVan.BusinessRules
{
	public class ConsolTruck
	{	
		/// <summary>
		/// Pads the counter value to at least six digits: 42 becomes "000042", and 1234567 keeps
		/// all seven digits.
		/// </summary>
		public string NextConsolTruckID()
		{
			Seq seq = new Seq();
			return seq.GetNextValue("ConsolTruckID").ToString("000000");
		}

		/// <summary>
		/// Never returns null. When the loader yields null, an empty ConsolTruckData is returned
		/// instead.
		/// </summary>
		public Common.Data.ConsolTruckData GetConsolTruckByConsolTruckID(string id)
		{
			try
			{
				using (ConsolTrucks cst = new ConsolTrucks())
				{
					Common.Data.ConsolTruckData ctData = cst.LoadConsolTruckByConsolTruckID(id);
					if (ctData == null)
						ctData = new Common.Data.ConsolTruckData();

					return ctData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// condition is passed to the loader unchanged; QueryConsolTruck supplies one that starts
		/// with "WHERE". A null result becomes an empty ConsolTruckData.
		/// </summary>
		public Common.Data.ConsolTruckData GetConsolTruckByCondition(string condition)
		{
			try
			{
				using (ConsolTrucks cst = new ConsolTrucks())
				{
					Common.Data.ConsolTruckData ctData = cst.LoadConsolTruckByCondition(condition);
					if (ctData == null)
						ctData = new Common.Data.ConsolTruckData();

					return ctData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Example: queryFactor "O'Neil" gives WHERE (ConsolTruckID LIKE '%O''Neil%' OR Memo LIKE
		/// '%O''Neil%'). A null queryFactor yields '%%'. The OR pair is parenthesised so that a
		/// non-empty secuString, appended verbatim after AND, restricts both matches.
		/// </summary>
		public Common.Data.ConsolTruckData QueryConsolTruck(string queryFactor, string secuString)
		{
			string q = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string condition = "ConsolTruckID" + q;
				condition = condition + " OR Memo" + q;
		
			condition = "WHERE (" + condition + ")";
			if (secuString != null && secuString != "")
				condition = condition + " AND " + secuString;

			Common.Data.ConsolTruckData ctData = new ConsolTruck().GetConsolTruckByCondition(condition);
			return ctData;
		}
			
		/// <summary>
		/// Saves a truck and its goods in one transaction; the ref parameters are never reassigned.
		/// It returns true only if both updates return true. On false, or on any exception, the
		/// transaction is rolled back, and the exception is rethrown.
		/// </summary>
		public bool Update(ref System.Data.DataSet consoltruckData, ref System.Data.DataSet consolGoodsData)
		{
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(consoltruckData != null, "consoltruckData can't be null",
				DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

            SqlConnection cn = new SqlConnection(Common.DormeVanConfiguration.ConnectionString);
            SqlTransaction transaction = null;
            bool updated = false;

			try
			{
				using (DataAccess.ConsolTrucks cst = new DataAccess.ConsolTrucks())
				using (DataAccess.ConsolGoodss csg = new ConsolGoodss())
				{
					cn.Open();
					transaction = cn.BeginTransaction();

					// Only the first ConsolTruck row is checked. If it is new, every goods row is
					// pointed at its fresh ID, so the child rows reference the truck before either
					// table is written.
					if (consoltruckData.Tables["ConsolTruck"].Rows.Count > 0 && consoltruckData.Tables["ConsolTruck"].Rows[0].RowState == DataRowState.Added)
					{
						string newID = NextConsolTruckID();
						consoltruckData.Tables["ConsolTruck"].Rows[0]["ConsolTruckID"] = newID;
						foreach (DataRow dr in consolGoodsData.Tables["ConsolGoods"].Rows)
							dr["ConsolTruckID"] = newID;
					}

					// The truck is written first, on the shared connection and transaction. The
					// non-short-circuit & still runs the goods update after a false truck result.
					updated = cst.UpdateConsolTruck(consoltruckData, transaction, cn);
					updated = updated & csg.UpdateConsolGoods(consolGoodsData, transaction, cn);
				
					if (updated)
					{
						// AcceptChanges runs only on success and before Commit; after a rollback
						// the rows keep their pending states.
						consoltruckData.AcceptChanges();
						consolGoodsData.AcceptChanges();
						transaction.Commit();
					}
					else
						transaction.Rollback();
				}
			}
			catch (Exception e)
			{
				if (transaction != null)
					transaction.Rollback();
				updated = false;
				throw e;
			}
			finally
			{
				if (transaction != null)
					transaction.Dispose();
				cn.Close();
				cn.Dispose();
			}

			return updated;
		}

        public bool Update(System.Data.DataSet consoltruckData, System.Data.DataSet consolGoodsData, System.Data.DataSet consolTruckPickInfoData)
        {
            DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(consoltruckData != null, "consoltruckData can't be null",
                DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

            DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(consolTruckPickInfoData != null, "consolTruckPickInfoData can't be null",
                DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

            SqlConnection cn = new SqlConnection(Common.DormeVanConfiguration.ConnectionString);
            SqlTransaction transaction = null;
            bool updated = false;

            // New pick-info rows are numbered before the connection opens, each from a fresh
            // ConsolTruckPickInfo, so these IDs stay assigned even if the save fails.
            foreach (System.Data.DataRow dr in consolTruckPickInfoData.Tables["ConsolTruckPickInfo"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["ConsolTruckPickInfoID"] = new ConsolTruckPickInfo().NextConsolTruckPickInfoID();

            try
            {
                using (DataAccess.ConsolTrucks cst = new DataAccess.ConsolTrucks())
                using (DataAccess.ConsolGoodss csg = new ConsolGoodss())
                using (DataAccess.ConsolTruckPickInfos ctpi = new DataAccess.ConsolTruckPickInfos())
                {
                    cn.Open();
                    transaction = cn.BeginTransaction();

                    if (consoltruckData.Tables["ConsolTruck"].Rows.Count > 0 && consoltruckData.Tables["ConsolTruck"].Rows[0].RowState == DataRowState.Added)
                    {
                        string newID = NextConsolTruckID();
                        consoltruckData.Tables["ConsolTruck"].Rows[0]["ConsolTruckID"] = newID;
                        // Unlike the two-table overload, goods rows whose ConsolTruckID is DBNull
                        // are left as they are. Every pick-info row is repointed.
                        foreach (DataRow dr in consolGoodsData.Tables["ConsolGoods"].Rows)
                            if (dr["ConsolTruckID"] != System.DBNull.Value)
                            dr["ConsolTruckID"] = newID;
                        
                        foreach (DataRow dr in consolTruckPickInfoData.Tables["ConsolTruckPickInfo"].Rows)
                            dr["ConsolTruckID"] = newID;
                    }

                    // The order is truck, goods, then pick info. All three updates run, and each
                    // must return true for the commit.
                    updated = cst.UpdateConsolTruck(consoltruckData, transaction, cn);
                    updated = updated & csg.UpdateConsolGoods(consolGoodsData, transaction, cn);
                    updated = updated & ctpi.UpdateConsolTruckPickInfo(consolTruckPickInfoData, transaction, cn);

                    if (updated)
                    {
                        consoltruckData.AcceptChanges();
                        consolGoodsData.AcceptChanges();
                        consolTruckPickInfoData.AcceptChanges();
                        transaction.Commit();
                    }
                    else
                        transaction.Rollback();
                }
            }
            catch (Exception e)
            {
                if (transaction != null)
                    transaction.Rollback();
                updated = false;
                throw e;
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
                cn.Close();
                cn.Dispose();
            }

            return updated;
        }

        /// <summary>
        /// Every Added truck row, not only the first, gets its own new ID before ConsolTrucks saves
        /// the table.
        /// </summary>
        public bool Update(System.Data.DataSet consoltruckData)
        {
            DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(consoltruckData != null, "consoltruckData can't be null",
                    DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

            foreach (DataRow dr in consoltruckData.Tables["ConsolTruck"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["ConsolTruckID"] = NextConsolTruckID();

            bool updated;
            try
            {
                using (DataAccess.ConsolTrucks cst = new DataAccess.ConsolTrucks())
                {
                    updated = cst.UpdateConsolTruck(consoltruckData);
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

/*
 * Gives HKEDispatch records load-by-ID, load-by-condition and two Update forms, all delegating
 * directly to DataAccessBase.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class HKEDispatchs : DataAccessBase<HKEDispatchData>
    {
        public HKEDispatchs() : base("HKEDispatch")
        {
        }

        public HKEDispatchData LoadHKEDispatchByHKEDispatchID(string id)
        {
            // Lookup key name is "HKEDispatchID".
            return LoadByID("HKEDispatchID", id);
        }

        public HKEDispatchData LoadHKEDispatchByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateHKEDispatch(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// The caller's transaction and connection are passed to the base Update unchanged; this
        /// class neither opens nor closes them.
        /// </summary>
        public bool UpdateHKEDispatch(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}

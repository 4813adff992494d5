/*
 * Wraps DataAccessBase for ExceptionLog records; every public method is a one-line pass-through,
 * so behaviour on null, empty or missing input is whatever the base class does.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ExceptionLogs : DataAccessBase<ExceptionLogData>
    {
        public ExceptionLogs() : base("ExceptionLog")
        {
        }

        public ExceptionLogData LoadExceptionLogByExceptionLogID(string id)
        {
            // Keyed on "ExceptionLogID".
            return LoadByID("ExceptionLogID", id);
        }

        public ExceptionLogData LoadExceptionLogByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateExceptionLog(DataSet data)
        {
            return Update(data);
        }
    }
}

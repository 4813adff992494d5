/*
 * Thin wrapper over DataAccessBase for the AuthorizedMachine table, offering an ID lookup on
 * AuthorizedMachineID, a condition query and an update, all delegated to the base.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class AuthorizedMachines : DataAccessBase<AuthorizedMachineData>
    {
        public AuthorizedMachines() : base("AuthorizedMachine")
        {
        }

        public AuthorizedMachineData LoadAuthorizedMachineByAuthorizedMachineID(string id)
        {
            return LoadByID("AuthorizedMachineID", id);
        }

        public AuthorizedMachineData LoadAuthorizedMachineByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Returns the base Update result; this class has no overload taking a transaction.
        /// </summary>
        public bool UpdateAuthorizedMachine(DataSet data)
        {
            return Update(data);
        }
    }
}

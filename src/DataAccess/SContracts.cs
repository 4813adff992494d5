/*
 * Loads SContract rows by SContractID or a caller-built condition and saves a DataSet, delegating
 * all work to the base class bound to the SContract table.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SContracts : DataAccessBase<SContractData>
    {
        public SContracts() : base("SContract")
        {
        }

        public SContractData LoadSContractBySContractID(string id)
        {
            return LoadByID("SContractID", id);
        }

        public SContractData LoadSContractByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSContract(DataSet data)
        {
            return Update(data);
        }
    }
}

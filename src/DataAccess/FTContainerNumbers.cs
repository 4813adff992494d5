/*
 * Gives FTContainerNumber records load-by-ID, load-by-condition and a DataSet update, each a
 * direct call into DataAccessBase.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class FTContainerNumbers : DataAccessBase<FTContainerNumberData>
    {
        public FTContainerNumbers() : base("FTContainerNumber")
        {
        }

        public FTContainerNumberData LoadFTContainerNumberByFTContainerNumberID(string id)
        {
            // The base lookup is told to match on "FTContainerNumberID".
            return LoadByID("FTContainerNumberID", id);
        }

        public FTContainerNumberData LoadFTContainerNumberByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Hands the DataSet to the base Update as is.
        /// </summary>
        public bool UpdateFTContainerNumber(DataSet data)
        {
            return Update(data);
        }
    }
}

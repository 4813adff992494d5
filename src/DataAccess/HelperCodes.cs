/*
 * Thin HelperCode wrapper: the constructor passes its name to DataAccessBase and the three methods
 * forward to LoadByID, LoadByCondition and Update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class HelperCodes : DataAccessBase<HelperCodeData>
    {
        public HelperCodes() : base("HelperCode")
        {
        }

        public HelperCodeData LoadHelperCodeByHelperCodeID(string id)
        {
            // Matches on "HelperCodeID".
            return LoadByID("HelperCodeID", id);
        }

        public HelperCodeData LoadHelperCodeByCondition(string condition)
        {
            // Condition passed through as is.
            return LoadByCondition(condition);
        }

        public bool UpdateHelperCode(DataSet data)
        {
            return Update(data);
        }
    }
}

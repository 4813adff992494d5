/*
 * Loads SFreightIssue rows by SFreightIssueID or by condition and saves a DataSet without a caller
 * transaction, forwarding each call to the base bound to SFreightIssue.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SFreightIssues : DataAccessBase<SFreightIssueData>
    {
        public SFreightIssues() : base("SFreightIssue")
        {
        }

        public SFreightIssueData LoadSFreightIssueBySFreightIssueID(string id)
        {
            return LoadByID("SFreightIssueID", id);
        }

        public SFreightIssueData LoadSFreightIssueByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSFreightIssue(DataSet data)
        {
            return Update(data);
        }
    }
}

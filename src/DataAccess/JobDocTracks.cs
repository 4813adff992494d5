/*
 * Forwards JobDocTrack load and update calls to DataAccessBase; this class declares no
 * transactional overload.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobDocTracks : DataAccessBase<JobDocTrackData>
    {
        public JobDocTracks() : base("JobDocTrack")
        {
        }

        public JobDocTrackData LoadJobDocTrackByJobDocTrackID(string id)
        {
            // ID lookups use the key name "JobDocTrackID".
            return LoadByID("JobDocTrackID", id);
        }

        public JobDocTrackData LoadJobDocTrackByCondition(string condition)
        {
            // Condition string passed through unchanged.
            return LoadByCondition(condition);
        }

        public bool UpdateJobDocTrack(DataSet data)
        {
            return Update(data);
        }
    }
}

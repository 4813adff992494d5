/*
 * Load-by-ID, load-by-condition and DataSet update for Notice records, each delegated in one line
 * to DataAccessBase.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Notices : DataAccessBase<NoticeData>
    {
        public Notices() : base("Notice")
        {
        }

        public NoticeData LoadNoticeByNoticeID(string id)
        {
            // Key name "NoticeID".
            return LoadByID("NoticeID", id);
        }

        public NoticeData LoadNoticeByCondition(string condition)
        {
            // Condition passed on as received.
            return LoadByCondition(condition);
        }

        public bool UpdateNotice(DataSet data)
        {
            return Update(data);
        }
    }
}

/*
 * Hands out per-key counters from the Seq table, where a key is an ObjectID plus three optional
 * parameters. A call increments the matching row's CurrentValue and reads it back on one
 * transaction, or inserts the row at 1 when nothing matches. The standalone overload passes a
 * callback to the base's InTransaction that runs the transactional overload.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Seqs : DataAccessBase<SeqData>
    {
        public Seqs() : base("Seq")
        {
        }

        public SeqData LoadSeqByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSeq(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateSeq(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }

        public int GetSeqNext(string objectID, object parm1, object parm2, object parm3)
        {
            // Stays 0 if InTransaction never runs the callback, since the lambda is the only place
            // it is set.
            int next = 0;
            InTransaction(null, null, (tx, conn) => next = GetSeqNext(objectID, parm1, parm2, parm3, tx, conn));
            return next;
        }

        public int GetSeqNext(string objectID, object parm1, object parm2, object parm3, SqlTransaction tx, SqlConnection conn)
        {
            object[] parms = { objectID, parm1 ?? DBNull.Value, parm2 ?? DBNull.Value, parm3 ?? DBNull.Value };
            string[] columns = { "ObjectID", "ObjectParm1", "ObjectParm2", "ObjectParm3" };
            string condition = "";
            for (int i = 0; i < columns.Length; i++)
            {
                // Example: objectID "A", parm1 5, parm2 and parm3 null give " WHERE
                // ObjectID=@ObjectID AND ObjectParm1=@ObjectParm1 AND ObjectParm2 IS NULL AND
                // ObjectParm3 IS NULL", because "= NULL" never matches under SQL null rules.
                condition += (i == 0 ? " WHERE " : " AND ") + columns[i] + (parms[i] == DBNull.Value ? " IS NULL" : "=@" + columns[i]);
            }
            // The increment comes before the read, so the returned value is the new one: a row at
            // 7 becomes 8, and 8 is returned.
            int updated = Execute("UPDATE Seq SET CurrentValue=CurrentValue+1" + condition, tx, conn, columns, parms);
            if (updated == 0)
            {
                Execute("INSERT INTO Seq (ObjectID, ObjectParm1, ObjectParm2, ObjectParm3, CurrentValue) VALUES (@ObjectID, @ObjectParm1, @ObjectParm2, @ObjectParm3, 1)", tx, conn, columns, parms);
                return 1;
            }
            using (SqlCommand command = NewCommand("SELECT CurrentValue FROM Seq" + condition, tx, conn, columns, parms))
            {
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        private static int Execute(string sql, SqlTransaction tx, SqlConnection conn, string[] names, object[] values)
        {
            using (SqlCommand command = NewCommand(sql, tx, conn, names, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds one "@"-prefixed parameter per name, using the value at the same index, so names
        /// and values must be equally long; callers dispose the returned command.
        /// </summary>
        private static SqlCommand NewCommand(string sql, SqlTransaction tx, SqlConnection conn, string[] names, object[] values)
        {
            SqlCommand command = new SqlCommand(sql, conn, tx);
            for (int i = 0; i < names.Length; i++)
            {
                AddParameter(command, "@" + names[i], values[i]);
            }
            return command;
        }
    }
}

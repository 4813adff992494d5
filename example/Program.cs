/*
 * Points the shared connection string at a new path in the temp folder and runs schema.sql over
 * that connection. It then adds two stack rows through the business layer, prints the StackID and
 * Memo of each row a stack query returns, and prints two results from the sequence generator.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using DormeVan.BusinessRules;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.Example
{
    public static class Program
    {
        public static void Main()
        {
            // The GUID in the file name gives each run a path that no earlier run has used.
            string path = Path.Combine(Path.GetTempPath(), "dormevan-example-" + Guid.NewGuid().ToString("N") + ".db");
            DormeVanConfiguration.ConnectionString = "Data Source=" + path;
            // schema.sql must sit beside the executable, or File.ReadAllText throws. The whole
            // script runs as one command.
            using (SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString))
            using (SqlCommand command = new SqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")), conn))
            {
                conn.Open();
                command.ExecuteNonQuery();
            }

            Stack stack = new Stack();
            StackData stacks = new StackData();
            // Values fill columns by position. The null first value leaves that column to its
            // default.
            stacks.Tables["Stack"].Rows.Add(null, "Yard A, row 3");
            stacks.Tables["Stack"].Rows.Add(null, "Yard B, reefer plugs");
            stack.Update(stacks);

            foreach (DataRow row in stack.QueryStack("Yard", null).Tables["Stack"].Rows)
            {
                Console.WriteLine("Stack " + row["StackID"] + ": " + row["Memo"]);
            }

            Seq seq = new Seq();
            Console.WriteLine("Next job number: " + seq.GetNextValue("JobID", "SH"));
            Console.WriteLine("Next job number: " + seq.GetNextValue("JobID", "SH"));
        }
    }
}

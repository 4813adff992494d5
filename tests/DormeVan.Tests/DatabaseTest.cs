/*
 * Gives every test its own database file in the temp folder, built by running schema.sql, and lets
 * a test break the connection on purpose. xUnit builds a new instance for each test, so every test
 * starts from an empty schema.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using DormeVan.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DormeVan.Tests
{
    public abstract class DatabaseTest
    {
        protected DatabaseTest()
        {
            string path = Path.Combine(Path.GetTempPath(), "dormevan-" + Guid.NewGuid().ToString("N") + ".db");
            // ConnectionString is a static setting, so this assignment affects every test, and
            // that is why test parallelization is disabled for the assembly.
            DormeVanConfiguration.ConnectionString = "Data Source=" + path;
            string schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql"));
            using (SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString))
            using (SqlCommand command = new SqlCommand(schema, conn))
            {
                conn.Open();
                command.ExecuteNonQuery();
            }
        }

        protected static void CannotOpen()
        {
            // The file sits in a directory that is never created, so every later attempt to open a
            // connection fails.
            DormeVanConfiguration.ConnectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), "dormevan-missing-" + Guid.NewGuid().ToString("N"), "x.db");
        }
    }
}

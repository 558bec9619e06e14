/*
 * Supplies the connection string and two helpers that the tests use to seed and check the
 * database. Test parallelisation is turned off for the assembly, since every test shares one
 * database and some set user state that the library reads.
 */
using System;
using System.Data.SqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Enterprise.Tests
{
    // The database the tests run on: the connection string comes from ENTERPRISE_DB (test.sh sets it).
    public static class Database
    {
        /// <summary>
        /// Null when ENTERPRISE_DB is unset; every test then fails as soon as it connects.
        /// </summary>
        public static readonly string ConString = Environment.GetEnvironmentVariable("ENTERPRISE_DB");

        public static object Scalar(string sql, params object[] values)
        {
            using (var conn = new SqlConnection(ConString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                // Parameters are named @p0, @p1, … in argument order, which is how the SQL strings
                // in the tests refer to them.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                conn.Open();
                // ExecuteScalar returns the first column of the first row, or null when the
                // statement returns no rows, as with the inserts.
                return cmd.ExecuteScalar();
            }
        }

        public static string Unique(string prefix)
        {
            // The prefix plus the first 8 hex digits of a new GUID, e.g. "S" + "3f9a1c2b".
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}

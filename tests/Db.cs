using System.Data.SqlClient;
using Xunit;

// The jobs share one database and fixed ports, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    /// <summary>
    /// The tests' own statements on the database that the SQL Server stand-in serves.
    /// </summary>
    static class Db
    {
        public const string ConnString = "Data Source=127.0.0.1,1433;Initial Catalog=backend;User ID=backend;Password=backend";

        public static int Exec(string sql)
        {
            using (var con = new SqlConnection(ConnString))
            {
                con.Open();
                return new SqlCommand(sql, con).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (var con = new SqlConnection(ConnString))
            {
                con.Open();
                return new SqlCommand(sql, con).ExecuteScalar();
            }
        }
    }
}

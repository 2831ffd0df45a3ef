using System.Data;
using System.Data.SQLite;

namespace EvlaVia.Helpers.AdoDotNet
{
    /// <summary>SQL on a SQLite database file (the archive and the packing stations' databases).</summary>
    public static class SqliteClientHelper
    {
        public static int ExecuteNonQuery(string sql, string dbPath)
        {
            return Create(dbPath).ExecuteNonQuery(sql);
        }

        public static DataTable GetDataTable(string sql, string dbPath)
        {
            return Create(dbPath).GetDataTable(sql);
        }

        private static AdoDotNetHelper Create(string dbPath)
        {
            return new AdoDotNetHelper(SQLiteFactory.Instance, new SQLiteConnectionStringBuilder { DataSource = dbPath }.ConnectionString);
        }
    }
}

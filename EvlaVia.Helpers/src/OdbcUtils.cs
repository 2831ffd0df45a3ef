using Microsoft.Win32;

namespace EvlaVia.Helpers
{
    /// <summary>
    /// The user's ODBC data sources (Windows registry), through which the carrier desktop programs read EvlaVia's SQLite files.
    /// </summary>
    public static class OdbcUtils
    {
        private const string OdbcIniKey = @"SOFTWARE\ODBC\ODBC.INI";
        private const string SQLiteDriverName = "SQLite3 ODBC Driver";

        public static bool IsDsnExist(string dsn)
        {
            using (var dsnKey = OpenDsnKey(dsn, false))
                return dsnKey != null;
        }

        public static void CreateSQLiteDsn(string dsn, string dbPath)
        {
            string driverPath = null;
            using (var driverKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\" + SQLiteDriverName))
                driverPath = driverKey?.GetValue("Driver") as string;

            using (var dsnKey = Registry.CurrentUser.CreateSubKey(OdbcIniKey + "\\" + dsn))
            {
                if (driverPath != null)
                    dsnKey.SetValue("Driver", driverPath);
                dsnKey.SetValue("Database", dbPath);
            }
            using (var sourcesKey = Registry.CurrentUser.CreateSubKey(OdbcIniKey + @"\ODBC Data Sources"))
                sourcesKey.SetValue(dsn, SQLiteDriverName);
        }

        /// <summary>Points the data source at the database file, where it names another one.</summary>
        public static void SetValidPath(string dsn, string dbPath)
        {
            using (var dsnKey = OpenDsnKey(dsn, true))
            {
                if (dsnKey != null && !string.Equals(dsnKey.GetValue("Database") as string, dbPath, System.StringComparison.OrdinalIgnoreCase))
                    dsnKey.SetValue("Database", dbPath);
            }
        }

        private static RegistryKey OpenDsnKey(string dsn, bool writable)
        {
            return Registry.CurrentUser.OpenSubKey(OdbcIniKey + "\\" + dsn, writable)
                ?? Registry.LocalMachine.OpenSubKey(OdbcIniKey + "\\" + dsn, writable);
        }
    }
}

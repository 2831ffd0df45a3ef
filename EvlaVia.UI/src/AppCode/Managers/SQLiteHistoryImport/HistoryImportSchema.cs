/*
 * Creates the run log and journal tables in the Central database from an embedded SQL script, and
 * reads column metadata for the tables an import writes to. The script is read once and cached in
 * a static field. EnsureCreated runs it on a connection of its own, while LoadTables works inside
 * the caller's connection and transaction, so the metadata is read within that transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>
    /// The two import logs (one header per run, one row per inserted/updated row) in EvlaViaCentralDB.
    /// They live with SLHistory, so they travel with it to every Central database.
    /// </summary>
    public static class HistoryImportSchema
    {
        public const string ImportTable = "SLHistoryImport";
        public const string JournalTable = "SLHistoryImportJournal";

        private const string SchemaResource = "SLHistoryImport_Schema.sql";

        /// <summary>
        /// Null until the first read of CreateSql fills it from the embedded resource. After that,
        /// the cached text is returned.
        /// </summary>
        private static string createSql;

        public static string CreateSql
        {
            get
            {
                if (createSql == null)
                {
                    // Match by suffix, the namespace part depends on how the file is physically placed.
                    var assembly = typeof(HistoryImportSchema).Assembly;
                    // Takes the first resource whose name ends with ".SLHistoryImport_Schema.sql",
                    // compared without regard to case.
                    var resourceName = assembly.GetManifestResourceNames()
                                               .FirstOrDefault(n => n.EndsWith("." + SchemaResource, StringComparison.OrdinalIgnoreCase));

                    // A build without the script fails here with a clear message rather than a
                    // null stream further on.
                    if (resourceName == null)
                    {
                        throw new InvalidOperationException("Embedded resource " + SchemaResource + " is missing from " + assembly.GetName().Name + ".");
                    }

                    using (var stream = assembly.GetManifestResourceStream(resourceName))
                    using (var reader = new StreamReader(stream))
                    {
                        createSql = reader.ReadToEnd();
                    }
                }

                return createSql;
            }
        }

        public static void EnsureCreated(string connectionString)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                using (var cmd = new SqlCommand(CreateSql, conn))
                {
                    // Gives the whole script up to 120 seconds instead of the SqlCommand default
                    // of 30.
                    cmd.CommandTimeout = 120;
                    // The startup runner calls this at every sign-in, before checking the log, so
                    // the script has to succeed when the tables already exist.
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static Dictionary<string, SqlTableMeta> LoadTables(SqlConnection conn, SqlTransaction tx, IEnumerable<string> tableNames)
        {
            var result = new Dictionary<string, SqlTableMeta>(StringComparer.OrdinalIgnoreCase);
            // Names that repeat, ignoring case, are loaded only once.
            foreach (var tableName in tableNames.Distinct(StringComparer.OrdinalIgnoreCase))
            {
                var meta = SqlTableMeta.Load(conn, tx, tableName);
                // A table whose columns could not be found is left out, so a missing table shows
                // up as a missing key rather than a null value.
                if (meta != null)
                {
                    result[tableName] = meta;
                }
            }

            return result;
        }
    }
}

using System.ComponentModel;
using System.Data.SqlClient;
using EvlaVia.Configuration;

namespace EvlaVia.UI.AppCode.Managers
{
    /// <summary>
    /// Copies the EvlaViaCentral (SLC) tables from the current SLC data source to the EvlaViaCentral database on the target server.
    /// </summary>
    public class SLCDataMigrationManager
    {
        // The tables of the SLC model (EvlaVia.Configuration.Entities.SLC.SLCEntities), parents before children.
        private static readonly string[] tables =
        {
            "SLCSetting", "SLCShipmentInformation", "SLCShipmentDetail", "SLCShipmentPackage", "SLCShipmentPackageContent",
            "SLCShipmentByOrder", "SLASN", "SLShipFrom", "SLShipTo", "SLInternationalDocumentation", "SLInternationalGood",
            "SLShipmentLTLDetail", "SLParcel", "SLCDocument", "SLCEvent", "SLCEventDocument", "SLCOutput", "SLCEmailDetail",
            "EODSiteClose", "EODSiteCloseDetail", "EODShipmentInformation", "EODShipmentDetail", "EODShipmentPackage",
            "EODShipmentByOrder", "FailedAutoShip"
        };

        public string TargetServerName { get; set; }
        public string TargetAuthentication { get; set; }
        public string TargetUsername { get; set; }
        public string TargetPassword { get; set; }

        public void StartMigration(BackgroundWorker worker)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = TargetServerName ?? "",
                InitialCatalog = "EvlaViaCentral",
                TrustServerCertificate = true
            };
            if (TargetAuthentication == "Windows Authentication")
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = TargetUsername ?? "";
                builder.Password = TargetPassword ?? "";
            }

            using (var source = new SqlConnection(Config.ERP.EvlaViaCentral.GetConnectionString()))
            using (var target = new SqlConnection(builder.ConnectionString))
            {
                source.Open();
                target.Open();
                using (var transaction = target.BeginTransaction())
                {
                    for (int i = 0; i < tables.Length; i++)
                    {
                        worker.ReportProgress(i * 100 / tables.Length, "Migrating " + tables[i]);
                        using (var command = new SqlCommand("SELECT * FROM [" + tables[i] + "]", source))
                        using (var reader = command.ExecuteReader())
                        using (var bulkCopy = new SqlBulkCopy(target, SqlBulkCopyOptions.KeepIdentity, transaction))
                        {
                            bulkCopy.DestinationTableName = "[" + tables[i] + "]";
                            bulkCopy.BulkCopyTimeout = 0;
                            for (int c = 0; c < reader.FieldCount; c++)
                            {
                                bulkCopy.ColumnMappings.Add(reader.GetName(c), reader.GetName(c));
                            }
                            bulkCopy.WriteToServer(reader);
                        }
                    }
                    transaction.Commit();
                }
            }

            Config.ERP.EvlaViaCentral.IsNewSLC = true;
            worker.ReportProgress(100, "Migration completed");
        }
    }
}

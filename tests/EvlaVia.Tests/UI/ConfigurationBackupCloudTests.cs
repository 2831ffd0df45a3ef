using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Repository;
using EvlaVia.Configuration.Repository.SQLite;
using EvlaVia.Helpers.Backup;
using EvlaVia.Stubs.Central;
using EvlaVia.Tests.Configuration;
using EvlaVia.Tests.Licensing;
using Newtonsoft.Json;
using Xunit;

namespace EvlaVia.Tests.UI
{
    [Collection("Config")]
    public class ConfigurationBackupCloudTests
    {
        // Support pages: a configuration backup of this PC is uploaded as UploadConfigurationWindow sends it, listed as
        // BackupRestoreControl reads the customer's backups, then downloaded and restored into another database.
        [Fact]
        public void ABackupUploadedToTheCloudIsListedAndRestored()
        {
            using (var central = new EvlaViaCentralStub().Start())
            {
                var result = (string[])CentralDomain.Run(central.BaseUrl, () =>
                {
                    EvlaViaDbFixture.NewDatabase();
                    Directory.CreateDirectory(Path.GetDirectoryName(SQLitePath.Config));
                    Directory.CreateDirectory(Path.GetDirectoryName(SQLitePath.Backup_Destination));
                    File.Delete(SQLitePath.Config);
                    File.Delete(SQLitePath.Backup_Destination);
                    using (var config = new ConfigContext_SQLite(SQLitePath.Config))
                    {
                        config.Accounts.Add(new Account_SQLite { CompanyName = "Acme", AccountNumber = "A12345", Description = "", Carrier = "UPS" });
                        config.SaveChanges();
                    }
                    var sqliteRepository = new BackupRestoreRepository_SQLite();
                    int rowId = 1;
                    long backupId = sqliteRepository.TakeSqliteBackup("1.0", "Nightly", "notes", ref rowId);

                    var backup = new BackupModel
                    {
                        Name = "Nightly_10", Notes = "notes", Version = "1.0", CustomerId = Config.License.CustomerId,
                        CustomerSiteId = Config.License.CustomerPC.CustomerSiteId, CustomerPC_Id = Config.License.CustomerPC.Id,
                        BackupType = BackupType.Site.ToString(),
                        BackupData = sqliteRepository.GetBackupDataByBackupId(backupId).Select(p => new BackupDataModel
                        { TableName = p.TableName, FieldName = p.FieldName, FieldValue = p.FieldValue, PrimaryKey = p.PrimaryKey }).ToList()
                    };
                    var helper = new BackupHelper();
                    bool uploaded = helper.UploadConfigurationSettings(backup).IsSucceeded;
                    var listed = JsonConvert.DeserializeObject<List<BackupModel>>(helper.GetConfigurationSettings(Config.License.CustomerId).Message.ToString());
                    var rows = JsonConvert.DeserializeObject<List<BackupData>>(helper.DownloadConfigurationSettings(listed.Single().Id).Message.ToString());

                    EvlaViaDbFixture.NewDatabase();
                    bool restored = new BackupRestoreRepository().RestoreSqliteDB(ConnectionString.EvlaViaDB, rows, true);
                    AppDomain.CurrentDomain.SetData("result", new[]
                    {
                        uploaded.ToString(), listed.Single().Name, listed.Single().BackupType, restored.ToString(),
                        new AccountRepository().GetAll("UPS").Single().AccountNumber
                    });
                });

                Assert.Equal(new[] { "True", "Nightly_10", "Site", "True", "A12345" }, result);
            }
        }
    }
}

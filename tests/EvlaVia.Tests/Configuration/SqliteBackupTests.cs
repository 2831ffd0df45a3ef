using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Repository;
using EvlaVia.Configuration.Repository.SQLite;
using Xunit;

namespace EvlaVia.Tests.Configuration
{
    [Collection("Config")]
    public class SqliteBackupTests
    {
        [Fact]
        public void LegacySqliteBackupIsRestoredIntoThisPcsConfiguration()
        {
            EvlaViaDbFixture.NewDatabase();
            Directory.CreateDirectory(Path.GetDirectoryName(SQLitePath.Config));
            Directory.CreateDirectory(Path.GetDirectoryName(SQLitePath.Backup_Destination));
            File.Delete(SQLitePath.Config);
            File.Delete(SQLitePath.Backup_Destination);
            using (var config = new ConfigContext_SQLite(SQLitePath.Config))
            {
                config.Accounts.Add(new Account_SQLite { CompanyName = "Acme", AccountNumber = "A12345", Description = "", Carrier = "UPS" });
                config.EvlaViaSettings.Add(new EvlaViaSetting_SQLite { Key = "LabelPrinter", Value = "Zebra" });
                config.SaveChanges();
            }
            var repository = new BackupRestoreRepository_SQLite();
            int rowId = 1;

            long backupId = repository.TakeSqliteBackup("1.0", "Nightly", "notes", ref rowId);

            Assert.True(repository.IsBackupExist("Nightly"));
            var backupData = repository.GetBackupDataByBackupId(backupId)
                .Select(p => new BackupData { Id = p.Id, Backup_Id = p.Backup_Id, TableName = p.TableName, PrimaryKey = p.PrimaryKey, FieldName = p.FieldName, FieldValue = p.FieldValue })
                .ToList();

            Assert.True(new BackupRestoreRepository().RestoreSqliteDB(ConnectionString.EvlaViaDB, backupData));

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var account = context.Accounts.Single();
                Assert.Equal("A12345", account.AccountNumber);
                Assert.Equal(1, account.PCId);
                Assert.Equal("Zebra", context.SLCSettings.Single(p => p.Key == "LabelPrinter" && p.PCId == 1).Value);
            }
        }

        [Fact]
        public void AFormulaDocumentNamingTheOldInstallFolderIsRestoredWithTheBasePath()
        {
            EvlaViaDbFixture.NewDatabase();
            var backupData = new List<BackupData>();
            void Row(string table, string field, string value) => backupData.Add(new BackupData { TableName = table, PrimaryKey = "1", FieldName = field, FieldValue = value });
            Row("Formula", "Id", "1"); Row("Formula", "Name", "Logo"); Row("Formula", "FormulaType", "UserDefined"); Row("Formula", "DataType", "String"); Row("Formula", "FormulaText", "result = Logo();");
            Row("FormulaDocument", "Id", "1"); Row("FormulaDocument", "Formula_Id", "1"); Row("FormulaDocument", "DocumentName", "Paths");
            Row("FormulaDocument", "DocumentText", @"string Logo() { return ""C:\Program Files (x86)\EvlaVia 2019\logo.png""; }");

            Assert.True(new BackupRestoreRepository().RestoreSqliteDB(ConnectionString.EvlaViaDB, backupData));

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                Assert.Equal(@"string Logo() { return SLLib.GetBasePath() + ""\logo.png""; }", context.FormulaDocuments.Single().DocumentText);
            }
        }

        [Fact]
        public void AnEvlaViaCountryCodeAlreadyPresentIsNotRestoredAgain()
        {
            EvlaViaDbFixture.NewDatabase();
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.CountryCodes.Add(new CountryCode { Id = 1, CountryCodeISO = "CA", CountryName = "Canada", IsEvlaViaCountry = true });
                context.ERPCountryCodes.Add(new ERPCountryCode { CountryCode_Id = 1, CountryISOCode = "CA", CountryName = "Canada", ERPCountryName = "CANADA", IsEvlavia = true, PCId = 1 });
                context.SaveChanges();
            }
            var backupData = new List<BackupData>();
            void Row(string field, string value) => backupData.Add(new BackupData { TableName = "ERPCountryCode", PrimaryKey = "2", FieldName = field, FieldValue = value });
            Row("Id", "2"); Row("CountryCode_Id", "1"); Row("CountryISOCode", "CA"); Row("CountryName", "Canada"); Row("ERPCountryName", "CANADA");

            Assert.True(new BackupRestoreRepository().RestoreSqliteDB(ConnectionString.EvlaViaDB, backupData));

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                Assert.Equal(1, context.ERPCountryCodes.Count(p => p.CountryISOCode == "CA"));
            }
        }

        [Fact]
        public void TheBackupsFoldersReplaceThisPcsFolders()
        {
            EvlaViaDbFixture.NewDatabase();
            new FolderRepository().Insert(new Folder { Name = "Old", ParentId = 0 });
            var backupData = new List<BackupData>();
            void Row(string field, string value) => backupData.Add(new BackupData { TableName = "Folder", PrimaryKey = "1", FieldName = field, FieldValue = value });
            Row("Id", "1"); Row("Name", "Freight"); Row("ParentId", "0"); Row("PCId", "9");

            Assert.True(new BackupRestoreRepository().RestoreSqliteDB(ConnectionString.EvlaViaDB, backupData));

            Assert.Equal("Freight", new FolderRepository().GetAll().Single().Name);
        }

        [Fact]
        public void TheBackupFileKeepsRowsOfTwoBackupsThatShareRowIds()
        {
            var path = Path.Combine(Path.GetTempPath(), "evlavia-backup-" + System.Guid.NewGuid().ToString("N") + ".db3");
            var contextType = typeof(BackupData).Assembly.GetType("EvlaVia.Configuration.Entities.BackupContext");
            System.Func<System.Data.Entity.DbContext> open = () => (System.Data.Entity.DbContext)System.Activator.CreateInstance(contextType,
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { path }, null);
            using (var context = open())
            {
                context.Set<BackupData>().Add(new BackupData { Id = 1, Backup_Id = 1, TableName = "Account", PrimaryKey = "1", FieldName = "AccountNumber", FieldValue = "A1" });
                context.Set<BackupData>().Add(new BackupData { Id = 1, Backup_Id = 2, TableName = "Account", PrimaryKey = "1", FieldName = "AccountNumber", FieldValue = "B2" });
                context.SaveChanges();
            }

            using (var context = open())
            {
                Assert.Equal(new[] { "A1", "B2" }, context.Set<BackupData>().OrderBy(p => p.Backup_Id).Select(p => p.FieldValue).ToArray());
            }
        }
    }
}

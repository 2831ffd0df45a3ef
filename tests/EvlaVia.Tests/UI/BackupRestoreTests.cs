using System;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Tests.Configuration;
using EvlaVia.UI.AppCode.Managers;
using Xunit;

namespace EvlaVia.Tests.UI
{
    [Collection("Config")]
    public class BackupRestoreTests
    {
        // Support pages / restore: a backup kept in EvlaViaDB replaces this PC's configuration (as the progress window's
        // worker runs it), and the program's settings and formulas are reloaded from it.
        [Fact]
        public void ALocalBackupReplacesTheConfigurationAndIsReloaded()
        {
            EvlaViaDbFixture.NewDatabase();
            long backupId;
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.SLCSettings.Add(new EvlaViaSetting { Key = "LabelPrinter", Value = "Laser", PCId = 1 });
                context.Formulas.Add(new Formula { Name = "Old Ship Day", FormulaText = "result = 0;", FormulaType = "UserDefined", PCId = 1 });
                var backup = context.Backups.Add(new Backup { Name = "Nightly", Version = "1.0", CreatedDate = DateTime.Now, PCId = 1 });
                context.SaveChanges();
                backupId = backup.Id;
                var rows = new[]
                {
                    new[] { "Account", "AccountNumber", "A12345" }, new[] { "Account", "CompanyName", "Acme" }, new[] { "Account", "Carrier", "UPS" },
                    new[] { "EvlaViaSetting", "Key", "LabelPrinter" }, new[] { "EvlaViaSetting", "Value", "Zebra" },
                    new[] { "Formula", "Name", "Ship Day" }, new[] { "Formula", "FormulaText", "result = 1;" }, new[] { "Formula", "FormulaType", "UserDefined" }
                };
                for (int i = 0; i < rows.Length; i++)
                    context.BackupDatas.Add(new BackupData { Id = i + 1, Backup_Id = backupId, TableName = rows[i][0], PrimaryKey = "1", FieldName = rows[i][1], FieldValue = rows[i][2] });
                context.SaveChanges();
            }

            new BackupRestoreManager { BackupId = backupId }.StartRestore(null);

            Assert.Equal("A12345", new EvlaVia.Configuration.Repository.AccountRepository().GetAll("UPS").Single().AccountNumber);
            Assert.Equal("LabelPrinter", Config.LoadSettingByValue("Zebra").Key);
            Assert.Null(Config.LoadSettingByValue("Laser"));
            Assert.Equal("Ship Day", Config.FormulaList.Single().Name);
            Assert.True(Config.ApplicationInfo.IsFormulaUpdate);
        }
    }
}

/*
 * Restores the application's SQLite database from a backup, either downloaded by id or read from
 * the local backup store, then runs a fixed series of follow-up steps on the restored data. Report
 * is passed into the repository restore as a callback, so the BackgroundWorker given to
 * StartRestore receives every progress message. After the restore, these steps run in order:
 * carrier cleanup, settings reload, an optional FreightPOP sync, custom-field conversion and
 * formula conversion. Local restores then also refresh the Brironix folder settings.
 */
using System;
using System.Windows;
using EvlaVia.Configuration.Repository;
using System.IO;
using Newtonsoft.Json;
using System.ComponentModel;
using EvlaVia.Configuration;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Backup;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Library.Objects;
using EvlaVia.Helpers;
using EvlaVia.UI.Helpers;
using EvlaVia.Library;

namespace EvlaVia.UI.AppCode.Managers
{
    public class BackupRestoreManager
    {
        private BackgroundWorker worker;

        #region Public Properties

        /// <summary>
        /// Identifies the backup to restore. For a cloud backup it is sent to the download call;
        /// otherwise it is looked up in the local backup repository.
        /// </summary>
        public long BackupId { get; set; }

        /// <summary>
        /// Selects the download path instead of the local one. It also skips the Brironix folder
        /// update at the end of Restore.
        /// </summary>
        public bool IsCloudBackup { get; set; }

        #endregion

        #region Methods

        public void StartRestore(BackgroundWorker _worker)
        {
            worker = _worker;
            Restore();
        }

        /// <summary>
        /// Also handed to RestoreSqliteDB as a delegate, so progress from inside the repository
        /// goes through the same null check. A null worker only suppresses reporting; it does not
        /// stop the restore.
        /// </summary>
        private void Report(int percent, string message)
        {
            if (worker != null)
            {
                worker.ReportProgress(percent, message);
            }
        }

        private void Restore()
        {
            var repository = new BackupRestoreRepository();

            if (IsCloudBackup)
            {
                Report(2, "Downloading backup from EvlaVia Central");
                // The download result's Message holds a JSON array of BackupData rows. It is
                // parsed once so the same list feeds both the database restore and the logo lookup
                // below.
                var backupData = JsonConvert.DeserializeObject<List<BackupData>>(new BackupHelper().DownloadConfigurationSettings(BackupId).Message.ToString());

                repository.RestoreSqliteDB(ConnectionString.EvlaViaDB, backupData, true, Report);

                // The row in table Misc with key LabelImage carries the logo as base64 in
                // FieldValue. A backup without that row leaves the existing logo file untouched.
                var logoImageData = backupData.FirstOrDefault(p => p.TableName == "Misc" && p.PrimaryKey == "LabelImage");

                if (logoImageData != null)
                {
                    using (var imageFrom64 = ImageHelper.Base64ToImage(logoImageData.FieldValue))
                    {
                        var path = Utils.GetDestinationPath("logo.png", "EvlaVia");

                        imageFrom64.Save(path, imageFrom64.RawFormat);
                    }
                }
            }
            else
            {
                Report(2, "Reading backup");
                repository.RestoreSqliteDB(ConnectionString.EvlaViaDB, repository.GetBackupDataByBackupId(BackupId), false, Report);
            }

            Report(65, "Removing unsupported carriers");
            new CarrierMatchesRepository().DeleteCarrierMatchForUnSupportedCarriers(AppUtility.GetSupportedCarriers());

            Report(70, "Reloading settings");
            // Reloading has to follow the restore, because every later step reads Config.License
            // or Config.ERP. Before the reload, those still hold the settings from before the
            // restore.
            Config.LoadSettings();
            Config.ApplicationInfo.IsFormulaUpdate = true;
            Config.ApplicationInfo.IsCrystalReportRuntimeInstalledCheck = false;

            if (Config.License.HasFreightPOP != null)
            {
                if ((bool)Config.License.HasFreightPOP)
                {
                    Report(78, "Synchronizing FreightPOP carriers");
                    new Seed().SynchronizeFreightPOPCarriers();
                }
            }

            Report(84, "Converting end of day custom fields");
            new EODCustomFieldRepository().ConvertCustomFields();

            Report(88, "Checking ERP connection");

            var erpConnection = new ERPDataSourceRepository().GetPrimaryConnection();
            var objectGetter = new ObjectGetter();

            // When property metadata already lists any ERP-type entries, formulas are converted
            // without testing the connection. The else-if connection test runs only when there are
            // no such entries, and only if a primary connection exists, because && short-circuits.
            if (objectGetter.GetAllProperties(null, null).Count(p => p.EntityType == EvlaViaEntityType.ERP) > 0)
            {
                Report(92, "Converting formulas");
                new FormulaConversion().Convert();
                Config.ApplicationInfo.IsFormulasConverted = true;
            }
            else if (erpConnection != null && Utils.IsConnectionSuccessful(
                erpConnection.Server,
                erpConnection.UserId,
                erpConnection.Password,
                erpConnection.DatabaseName,
                erpConnection.IsWindowsAuthentication))
            {
                Report(92, "Converting formulas");
                // The ObjectGetter cache is cleared only on this path. This happens right after
                // the lookup above found no ERP entries and the connection test passed.
                objectGetter.ClearCache();
                new FormulaConversion().Convert();
                Config.ApplicationInfo.IsFormulasConverted = true;
            }
            else
            {
                Config.ApplicationInfo.IsFormulasConverted = false;
            }

            // Runs only for local restores. It also requires that the license names the E9 ERP,
            // that the license integration mode is FileTransfer, and that the IN path is non-blank
            // and exists on disk.
            if (!IsCloudBackup)
            {
                if (Config.License.ERPName == ERPName.BrironixE9.GetEnumDescription())
                {
                    if (Config.License.IntegrationMode == BrironixIntegrationMode.FileTransfer.ToString())
                    {
                        if (!string.IsNullOrWhiteSpace(Config.ERP.Brironix.FilePathIN) && Directory.Exists(Config.ERP.Brironix.FilePathIN))
                        {
                            Report(97, "Updating Brironix folder locations");
                            var evlaViaDataSource = new EvlaViaDataSource();
                            var brironixWebServiceSetting = new BrironixWebServiceSetting();
                            brironixWebServiceSetting.FileIN = Config.ERP.Brironix.FilePathIN;
                            brironixWebServiceSetting.FileOUT = Config.ERP.Brironix.FilePathOUT;

                            // This is a different setting from the license mode checked above. The
                            // ERP configuration's Brironix mode chooses between file drop with a
                            // 300-second timeout and the web service address.
                            if (Config.ERP.Brironix.Mode == BrironixMode.FileTransfer.ToString())
                            {
                                brironixWebServiceSetting.UseFileDropInterface = true;
                                brironixWebServiceSetting.FileDropTimeoutSeconds = 300;
                            }
                            else
                            {
                                brironixWebServiceSetting.UseFileDropInterface = false;
                                brironixWebServiceSetting.Address = Config.ERP.Brironix.Address;
                            }

                            evlaViaDataSource.SaveFolderLocation(brironixWebServiceSetting);
                        }
                    }
                }
            }

            // Reached only when every earlier step returned without throwing. If any step throws,
            // the last lower percentage stays the final update.
            Report(100, "Backup restored");
        }
        #endregion
    }
}

/*
 * Copies chosen backups from the local SQLite store into the main backup repository, reporting
 * progress through an optional BackgroundWorker. Callers set BackupIds to a comma-separated id
 * list, then call StartImport, which runs the whole import on the calling thread. A backup whose
 * name already exists in the main repository is skipped; ImportedCount and SkippedCount record
 * outcomes and keep growing across calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Repository;
using EvlaVia.Configuration.Repository.SQLite;

namespace EvlaVia.UI.AppCode.Managers
{
    public class BackupImportManager
    {
        private BackgroundWorker worker;

        public string BackupIds { get; set; }

        public int ImportedCount { get; private set; }

        public int SkippedCount { get; private set; }

        /// <summary>
        /// Keeps the worker for progress reports; with a null worker the import runs without
        /// reports.
        /// </summary>
        public void StartImport(BackgroundWorker _worker)
        {
            worker = _worker;

            Import();
        }

        private void Report(int percent, string message)
        {
            if (worker != null) worker.ReportProgress(percent, message);
        }

        private void Import()
        {
            List<long> lstBackupIds = ParseBackupIds();

            if (lstBackupIds.Count == 0)
            {
                Report(100, "Nothing to import");
                return;
            }

            var repository = new BackupRestoreRepository();
            var repositorySQLite = new BackupRestoreRepository_SQLite();

            Report(1, "Reading local backups");

            // Ids with no local backup are dropped here and count as neither imported nor skipped;
            // a repeated id still matches its backup once.
            List<Backup_SQLite> lstBackup = repositorySQLite.GetAllBackups().Where(p => lstBackupIds.Contains(p.Id)).ToList();

            for (int index = 0; index < lstBackup.Count; index++)
            {
                Backup_SQLite backup = lstBackup[index];

                // Progress runs from 2 to 99 across the backups: with 4 backups, the third (index
                // 2) reports 51 when checked and 63 when loaded.
                int startPercent = 2 + (int)((double)index / lstBackup.Count * 98);
                int loadedPercent = 2 + (int)((index + 0.5) / lstBackup.Count * 98);

                Report(startPercent, $"Checking {backup.Name} ({index + 1} of {lstBackup.Count})");

                // Matching is by name only, so running the import again skips backups it already
                // imported.
                if (repository.IsBackupExist(backup.Name))
                {
                    SkippedCount++;
                    continue;
                }

                List<BackupData_SQLite> lstBackupData = repositorySQLite.GetBackupDataByBackupId(backup.Id);

                var newBackup = new Backup()
                {
                    Name = backup.Name,
                    Notes = backup.Notes,
                    CreatedDate = backup.CreatedDate,
                    Version = backup.Version
                };

                // The id returned by Insert ties every copied row to the new backup.
                long backupId = repository.Insert(newBackup);

                Report(loadedPercent, $"Importing {backup.Name} ({lstBackupData.Count:N0} rows)");

                var lstNewBackupData = new List<BackupData>(lstBackupData.Count);
                // Row ids restart at 1 for each backup.
                int rowId = 1;

                foreach (BackupData_SQLite data in lstBackupData)
                {
                    lstNewBackupData.Add(new BackupData()
                    {
                        Id = rowId++,
                        Backup_Id = backupId,
                        TableName = data.TableName,
                        PrimaryKey = data.PrimaryKey,
                        FieldName = data.FieldName,
                        FieldValue = data.FieldValue
                    });
                }

                repository.InsertBackupData(lstNewBackupData);
                ImportedCount++;
            }

            Report(100, "Import complete");
        }

        private List<long> ParseBackupIds()
        {
            var lstBackupIds = new List<long>();

            // Entries that are not positive whole numbers are ignored: "3, x, -1,7" gives 3 and 7.
            if (string.IsNullOrWhiteSpace(BackupIds)) return lstBackupIds;

            foreach (string backupId in BackupIds.Split(','))
            {
                if (long.TryParse(backupId.Trim(), out long id) && id > 0) lstBackupIds.Add(id);
            }

            return lstBackupIds;
        }
    }
}

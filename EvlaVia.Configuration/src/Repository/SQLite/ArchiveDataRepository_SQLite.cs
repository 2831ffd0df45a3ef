/*
 * Archives old ship requests from the SQLite configuration database into one database file per
 * month, then removes them from the live database. ArchiveData reads the oldest and newest
 * ShipRequest creation dates. When those dates span more than MonthDiffNeeded months, DoArchive
 * plans one archive for each surplus month, counted from the oldest. Each archive starts as a full
 * copy of the config database file, and DeleteRowsFromAllArchives strips from it every request
 * outside its own month, deleting archive files left with none. DeleteRowsFromConfig runs last and
 * deletes every request up to the cut-off month from the config database, so the copies must
 * already exist by then.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class ArchiveDataRepository_SQLite
    {
        /// <summary>
        /// Number of months kept before the newest request's month: the config database keeps the
        /// newest month plus this many before it, and archiving runs only when the span exceeds it.
        /// </summary>
        private int MonthDiffNeeded = 2;
        /// <summary>
        /// Makes sure the folder holding Archive_Destination exists; a failure here is only logged,
        /// so construction still completes.
        /// </summary>
        public ArchiveDataRepository_SQLite()
        {
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(SQLitePath.Archive_Destination)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(SQLitePath.Archive_Destination));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Problem in CreateDirectory for Archive: " + ex.Message);
            }
        }
        public void ArchiveData()
        {
            // Every exception raised during the run is caught and logged with its stack trace, so
            // callers never see an archiving failure.
            try
            {

                int monthDifference = 0;
                DateTime? StartDate = null;
                DateTime? EndDate = null;
                using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                {
                    StartDate = context.ShipRequests.OrderBy(r => r.CreatedDate).Select(r => r.CreatedDate).FirstOrDefault();
                    EndDate = context.ShipRequests.OrderByDescending(r => r.CreatedDate).Select(r => r.CreatedDate).FirstOrDefault();
                    // The run ends here when no start date was read.
                    if (!StartDate.HasValue)
                        return;
                    // Counts calendar months between the two dates and ignores days: oldest in
                    // November and newest in March of the next year give (1 * 12) + 3 - 11 = 4.
                    monthDifference = ((EndDate.Value.Year - StartDate.Value.Year) * 12) + EndDate.Value.Month - StartDate.Value.Month;
                }
                if (monthDifference > MonthDiffNeeded)
                {
                    // With MonthDiffNeeded at 2, that span of 4 yields 2 occurrences, so the
                    // November and December archives are built.
                    int occurrences = monthDifference - MonthDiffNeeded;
                    DoArchive(StartDate.Value, EndDate.Value, occurrences);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.Message + ex.StackTrace);
            }
        }
        #region Private Methods
        private void DoArchive(DateTime startDate, DateTime endDate, int occurrences)
        {
            int startMonth = startDate.Month;
            List<ArchiveModel> lstArchive = new List<ArchiveModel>();
            // Each pass plans the month of startDate, then advances startDate by one month, so the
            // passes cover consecutive months starting at the oldest.
            for (int i = startMonth; i < occurrences + startMonth; i++)
            {
                string archivePath;
                int tmpMonth = i;
                // Uses the year of the current pass, so a range crossing into a new year also
                // creates that year's folder.
                CreateYearFolder(startDate.Year);
                if (i > 12)
                {
                    // The loop counter runs past 12 when the range crosses a year; the wrap maps
                    // 13 to 1 and 14 to 2, matching startDate's month for that pass.
                    tmpMonth = ((i - 1) % 12) + 1;
                }
                // The path is Archive_Destination, then the year, then Archive- and the invariant
                // three-letter month name, which is the same folder CreateYearFolder builds.
                archivePath = string.Format("{0}{1}\\Archive-{2}.db3", SQLitePath.Archive_Destination, startDate.Year, startDate.ToString("MMM", CultureInfo.InvariantCulture));
                lstArchive.Add(new ArchiveModel() { ArchiveName = archivePath, ArchiveMonth = tmpMonth, ArchiveYear = startDate.Year });
                startDate = startDate.AddMonths(1);
            }
            LogHelper.LogMessage("Start copying archive files");
            foreach (ArchiveModel archive in lstArchive)
            {
                // Each archive begins as a full copy of the config database file, overwriting any
                // file of the same name; the rows of other months are removed afterwards.
                File.Copy(SQLitePath.Config, archive.ArchiveName, true);
                Thread.Sleep(100);
            }
            LogHelper.LogMessage("End copying archive files");
            Thread.Sleep(200);
            DeleteRowsFromAllArchives(lstArchive);
            // Must come after the copies above, because these are the rows those copies preserve.
            DeleteRowsFromConfig(endDate);
        }
        private void CreateYearFolder(int Year)
        {
            if (!Directory.Exists(SQLitePath.Archive_Destination + Year.ToString()))
            {
                Directory.CreateDirectory(SQLitePath.Archive_Destination + Year.ToString());
            }
        }
        /// <summary>
        /// For each archive, deletes every ship request created outside the month given by its
        /// ArchiveYear and ArchiveMonth, and collects the archives in which every request was
        /// outside that month so their files can be removed once all archives are processed.
        /// </summary>
        private void DeleteRowsFromAllArchives(List<ArchiveModel> listArchiveDB)
        {
            List<string> listMarkAsDelete = new List<string>();
            foreach (ArchiveModel archive in listArchiveDB)
            {
                string ArchiveConnection = ConnectionString.GetConnection(archive.ArchiveName);
                DateTime startingDate = new DateTime(archive.ArchiveYear, archive.ArchiveMonth, 1);
                DateTime endingDate = new DateTime(archive.ArchiveYear, archive.ArchiveMonth, DateTime.DaysInMonth(archive.ArchiveYear, archive.ArchiveMonth));
                List<long> shipRequestIDs;
                long totalShipRequestIDs;
                using (ConfigContext_SQLite context = new ConfigContext_SQLite(ArchiveConnection))
                {
                    shipRequestIDs = context.ShipRequests.Where(r => r.CreatedDate < startingDate || r.CreatedDate > endingDate).Select(r => r.Id).ToList();
                    totalShipRequestIDs = context.ShipRequests.Select(r => r.Id).Count();
                }
                // Equal counts mean no request falls in the month, and a file with no requests at
                // all also matches because 0 equals 0; its rows are still deleted before the file
                // is marked.
                if (shipRequestIDs.Count == totalShipRequestIDs)
                {
                    listMarkAsDelete.Add(archive.ArchiveName);
                }
                DeleteRows(shipRequestIDs, archive.ArchiveName);
            }
            DeleteEmptyArchives(listMarkAsDelete);
        }
        private void DeleteEmptyArchives(List<string> listMarkAsDelete)
        {
            foreach (var tmpArch in listMarkAsDelete)
            {
                try
                {
                    // A file that cannot be deleted is skipped without logging and stays in place.
                    File.Delete(tmpArch);
                }
                catch
                {
                    continue;
                }
            }
        }
        private void DeleteRowsFromConfig(DateTime EndDate)
        {
            // The cut-off is MonthDiffNeeded + 1 months before the newest request: a newest
            // request in March gives December of the previous year.
            int Month = EndDate.AddMonths(-MonthDiffNeeded - 1).Month;
            int Year = EndDate.AddMonths(-MonthDiffNeeded - 1).Year;
            List<long> shipRequestIDs;
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Selects requests created in or before the cut-off month, where the month
                // difference is zero or positive; with a December cut-off, December and earlier
                // are removed, while January through March stay.
                shipRequestIDs = context.ShipRequests.Where(S => ((Year - S.CreatedDate.Year) * 12) + Month - S.CreatedDate.Month >= 0).Select(S => S.Id).ToList();
            }
            DeleteRows(shipRequestIDs, SQLitePath.Config);
        }
        /// <summary>
        /// Deletes the given ship requests and their dependent rows from the SQLite file at dbPath
        /// using a single script wrapped in BEGIN and COMMIT.
        /// </summary>
        private void DeleteRows(List<long> shipRequestIDs, string dbPath)
        {
            // The ids become one comma-separated list, which is placed in every IN clause below.
            string ids = string.Join(",", shipRequestIDs);
            string sql = "BEGIN;" + Environment.NewLine;
            sql = sql + "delete from ASN where ShipRequest_Id in (" + ids + ");" + Environment.NewLine;
            sql = sql + "delete from ERPEntity where ShipRequest_Id in (" + ids + ");" + Environment.NewLine;
            sql = sql + "delete from InternationalGood where ShipRequest_Id in (" + ids + ");" + Environment.NewLine;
            sql = sql + "delete from InternationalDocumentation where ShipRequest_Id in (" + ids + ");" + Environment.NewLine;
            sql = sql + "delete from LTLDetail where ShipRequest_Id in (" + ids + ");" + Environment.NewLine;
            // OrderDetail rows are found through their Order rows, so they must be deleted before
            // [Order] itself.
            sql = sql + "delete from OrderDetail where Order_Id in (select Id from [Order] where ShipRequest_Id in (" + ids + "));" + Environment.NewLine;
            sql = sql + "delete from [Order] where ShipRequest_Id in (" + ids + ");" + Environment.NewLine;
            sql = sql + "delete from Parcel where ShipRequest_Id in (" + ids + ");" + Environment.NewLine;
            sql = sql + "delete from ShipFrom where ShipRequest_Id in (" + ids + ");" + Environment.NewLine;
            sql = sql + "delete from ShipTo where ShipRequest_Id in (" + ids + ");" + Environment.NewLine;
            sql = sql + "delete from ShipmentInformation where ShipRequest_Id in (" + ids + ");" + Environment.NewLine;
            // ShipRequest is deleted last, after every table that refers to it by ShipRequest_Id.
            sql = sql + "delete from ShipRequest where Id in (" + ids + ");" + Environment.NewLine;
            sql += "COMMIT;";
            // VACUUM comes after COMMIT because SQLite cannot vacuum inside a transaction; it
            // rebuilds the file so that the space freed by the deletes is released.
            sql += "VACUUM;";
            SqliteClientHelper.ExecuteNonQuery(sql, dbPath);
        }
        #endregion
    }
}

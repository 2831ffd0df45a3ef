/*
 * Moves older ship requests out of the live SQLite database into one archive file per month,
 * keeping the most recent months in place. ArchiveData measures the calendar-month span between
 * the oldest and newest ship request. When that span exceeds MonthDiffNeeded, DoArchive copies the
 * whole config database once per month to archive, trims each copy down to its own month and
 * deletes copies left with no rows. Finally it removes the archived rows from the live database,
 * which must come last because each archive is built from a full copy.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace EvlaVia.Configuration.Repository
{
    public class ArchiveDataRepository
    {
        /// <summary>
        /// Months kept in the live database besides the newest one; with 2, the newest month and
        /// the two before it stay.
        /// </summary>
        private int MonthDiffNeeded = 2;
        public ArchiveDataRepository()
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
                LogHelper.LogMessage("Problem in CreateDirectory for Archive: " + ex.Message, "", ".ctor");
            }

        }
        /// <summary>
        /// Every exception is logged with its stack trace and not rethrown, so a failed archive run
        /// is invisible to the caller.
        /// </summary>
        public void ArchiveData()
        {

            try
            {

                int diffInMonth = 0;
                DateTime? startingDate = null;
                DateTime? endDate = null;
                using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    startingDate = db.ShipRequests.OrderBy(r => r.CreatedDate).Select(r => r.CreatedDate).FirstOrDefault();
                    endDate = db.ShipRequests.OrderByDescending(r => r.CreatedDate).Select(r => r.CreatedDate).FirstOrDefault();
                    if (!startingDate.HasValue) { return; }
                    // Counts calendar months and ignores days: oldest in month 1 and newest in
                    // month 6 of the same year gives 0*12 + 6 - 1 = 5.
                    diffInMonth = ((endDate.Value.Year - startingDate.Value.Year) * 12) + endDate.Value.Month - startingDate.Value.Month;
                }

                if (diffInMonth > MonthDiffNeeded)
                {
                    // With a span of 5, occurrences is 5 - 2 = 3, so months 1, 2 and 3 are
                    // archived and months 4 to 6 stay.
                    int occurrences = diffInMonth - MonthDiffNeeded;
                    DoArchive(startingDate.Value, endDate.Value, occurrences);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.Message + ex.StackTrace, "", "ArchiveData");
            }
        }
        private void DoArchive(DateTime startDate, DateTime endDate, int occurrences)
        {
            List<ArchiveModel> listArchiveDB = new List<ArchiveModel>();
            int startMonth = startDate.Month;

            for (int x = startMonth; x < (occurrences + startMonth); x++)
            {
                string newFileName = string.Empty;
                int monthValue = x;

                CreateYearFolder(startDate.Year);

                // Maps month counters past December back into 1 to 12: x = 13 gives (12 % 12) + 1
                // = 1, and x = 14 gives 2.
                if (x > 12) { monthValue = ((x - 1) % 12) + 1; }

                // The folder year and the month abbreviation come from startDate, which advances
                // one month per pass, so a run that crosses December puts later months in the next
                // year's folder. The invariant culture keeps the three-letter month names the same
                // on any system locale.
                newFileName = string.Format("{0}{1}\\Archive-{2}.db3", SQLitePath.Archive_Destination, startDate.Year, startDate.ToString("MMM", CultureInfo.InvariantCulture));

                listArchiveDB.Add(new ArchiveModel() { ArchiveName = newFileName, ArchiveMonth = monthValue, ArchiveYear = startDate.Year });
                startDate = startDate.AddMonths(1);
            }

            LogHelper.LogMessage("Start copying archive files", "", "DoArchive");
            foreach (var item in listArchiveDB)
            {
                // Each archive starts as a full copy of the config database and overwrites any
                // file of the same name.
                File.Copy(SQLitePath.Config, item.ArchiveName, true);
                Thread.Sleep(100);
            }
            LogHelper.LogMessage("End copying archive files", "", "DoArchive");

            Thread.Sleep(200);

            DeleteRowsFromAllArchives(listArchiveDB);

            DeleteRowsFromConfig(endDate);
        }

        private void CreateYearFolder(int Year)
        {
            if (!Directory.Exists(SQLitePath.Archive_Destination + Year.ToString()))
            {
                Directory.CreateDirectory(SQLitePath.Archive_Destination + Year.ToString());
            }
        }

        private void DeleteRowsFromAllArchives(List<ArchiveModel> listArchiveDB)
        {
            List<string> listMarkAsDelete = new List<string>();
            foreach (var item in listArchiveDB)
            {
                string connectionStringArchive = ConnectionString.GetConnection(item.ArchiveName);
                // The archive's month is bounded by its first and last day; rows whose CreatedDate
                // falls outside that range are deleted from this copy.
                DateTime startingDate = new DateTime(item.ArchiveYear, item.ArchiveMonth, 1);
                DateTime endingDate = new DateTime(item.ArchiveYear, item.ArchiveMonth, DateTime.DaysInMonth(item.ArchiveYear, item.ArchiveMonth));
                List<long> ListIDsToDelete = new List<long>();
                long totalCountInDB;
                using (var db = new EvlaViaDBContext(connectionStringArchive))
                {
                    ListIDsToDelete = db.ShipRequests.Where(r => r.CreatedDate < startingDate || r.CreatedDate > endingDate).Select(r => r.Id).ToList();
                    totalCountInDB = db.ShipRequests.Select(r => r.Id).ToList().Count;

                    // When every row in the copy lies outside its month, the file is marked for
                    // deletion once its rows have been removed.
                    if (ListIDsToDelete.Count == totalCountInDB)
                    {
                        listMarkAsDelete.Add(item.ArchiveName);
                    }
                }

                DeleteRows(ListIDsToDelete, item.ArchiveName);
            }

            DeleteEmptyArchives(listMarkAsDelete);
        }

        /// <summary>
        /// Failures deleting a file are swallowed, and that file stays on disk.
        /// </summary>
        private void DeleteEmptyArchives(List<string> listMarkAsDelete)
        {
            foreach (var item in listMarkAsDelete)
            {
                try
                {
                    File.Delete(item);
                }
                catch
                {

                }
            }
        }

        private void DeleteRowsFromConfig(DateTime EndDate)
        {
            // The cutoff is MonthDiffNeeded + 1 months before EndDate: with EndDate in month 6,
            // the cutoff is month 3 of the same year.
            int monthOfMonthDiffNeeded = EndDate.AddMonths(-1 * (MonthDiffNeeded + 1)).Month;

            int yearOfMonthDiffNeeded = EndDate.AddMonths(-1 * (MonthDiffNeeded + 1)).Year;
            List<long> ListIDsToDelete = new List<long>();
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Picks rows dated at or before the cutoff month, where (cutoffYear - year) * 12 +
                // (cutoffMonth - month) is zero or more. With a cutoff of month 3, a row from
                // month 3 gives 0 and is deleted, while a row from month 4 gives -1 and stays.
                ListIDsToDelete = db.ShipRequests.Where(S => ((yearOfMonthDiffNeeded - S.CreatedDate.Year) * 12) + (monthOfMonthDiffNeeded - (S.CreatedDate.Month)) >= 0).Select(S => S.Id).ToList();
            }

            DeleteRows(ListIDsToDelete, SQLitePath.Config);
        }
        /// <summary>
        /// Runs one SQLite script that deletes the given ship requests and their dependent rows
        /// inside a single BEGIN/COMMIT, then VACUUMs to shrink the file.
        /// </summary>
        private void DeleteRows(List<long> shipRequestIDs, string dbPath)
        {
            string allIDs = string.Join(",", shipRequestIDs);

            #region Queries
            string queryToDelete = "BEGIN;" + Environment.NewLine;
            queryToDelete += "delete from ASN where ShipRequest_Id in (" + allIDs + ");" + Environment.NewLine;
            queryToDelete += "delete from ERPEntity where ShipRequest_Id in (" + allIDs + ");" + Environment.NewLine;
            queryToDelete += "delete from InternationalGood where ShipRequest_Id in (" + allIDs + ");" + Environment.NewLine;
            queryToDelete += "delete from InternationalDocumentation where ShipRequest_Id in (" + allIDs + ");" + Environment.NewLine;
            queryToDelete += "delete from LTLDetail where ShipRequest_Id in (" + allIDs + ");" + Environment.NewLine;
            // OrderDetail rows are found through their Order, so they must go before the Order
            // rows on the next line.
            queryToDelete += "delete from OrderDetail where Order_Id in (select Id from [Order] where ShipRequest_Id in (" + allIDs + "));" + Environment.NewLine;
            queryToDelete += "delete from [Order] where ShipRequest_Id in (" + allIDs + ");" + Environment.NewLine;
            queryToDelete += "delete from Parcel where ShipRequest_Id in (" + allIDs + ");" + Environment.NewLine;
            queryToDelete += "delete from ShipFrom where ShipRequest_Id in (" + allIDs + ");" + Environment.NewLine;
            queryToDelete += "delete from ShipTo where ShipRequest_Id in (" + allIDs + ");" + Environment.NewLine;
            queryToDelete += "delete from ShipmentInformation where ShipRequest_Id in (" + allIDs + ");" + Environment.NewLine;
            queryToDelete += "delete from ShipRequest where Id in (" + allIDs + ");" + Environment.NewLine;
            queryToDelete += "COMMIT;";
            // VACUUM comes after COMMIT because SQLite does not allow it inside a transaction.
            queryToDelete += "VACUUM;";
            #endregion

            SqliteClientHelper.ExecuteNonQuery(queryToDelete, dbPath);
        }
    }
}

/*
 * Reads and writes independent thread rows. Each row is tied to one scope column (PCId, SiteId,
 * CompanyId or GroupId), and the licensed PC's configuration mode picks which one. The three read
 * methods apply the same mode filter, and two of them then narrow on IsScheduled. Insert and
 * Update stamp the current mode's scope column and the audit fields from the license. UpdateAll
 * sends each item to one of them depending on whether its Id is zero. Every method opens its own
 * database context, so no state is shared between calls.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    /// <summary>
    /// This class used to perform independent thread entity data access method
    /// </summary>
    public class IndependentThreadRepository
    {
        /// <summary>
        /// This method used to retreive independent thread details
        /// </summary>
        /// <returns></returns>
        public List<IndependentThread> GetAll()
        {
            // Returns every row visible under the current configuration mode, whether scheduled or
            // not.
            using (EvlaViaDBContext dbObj = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                //// Intializae independent thread entity query
                var query = dbObj.IndependentThreads.Select(item => item);

                // ConfigMode is held as a string, so it is compared with the enum name. If it
                // matches none of the four names, no filter is added and every row in the table is
                // returned.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    // PC mode limits rows to those owned by this PC; the other branches do the
                    // same with the site, company or group id.
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                // The Where calls only build the query, and ToList runs it. This must happen
                // inside the using block, before the context is disposed.
                return query.ToList();
            }
        }


        /// <summary>
        /// Get scheduled task
        /// </summary>
        /// <returns></returns>
        public List<IndependentThread> GetScheduledTasks()
        {
            // Same mode filter as GetAll, then kept to rows whose IsScheduled is true.
            using (EvlaViaDBContext dbObj = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                //// Intializae independent thread entity query
                var query = dbObj.IndependentThreads.Select(item => item);

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                ////Get Scheduled Rules
                query = query.Where(p => p.IsScheduled == true);

                return query.ToList();
            }
        }

        /// <summary>
        /// Get Non scheduled task
        /// </summary>
        /// <returns></returns>
        public List<IndependentThread> GetNonScheduledTasks()
        {
            // Same mode filter as GetAll, then kept to rows whose IsScheduled is false.
            using (EvlaViaDBContext dbObj = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                //// Intializae independent thread entity query
                var query = dbObj.IndependentThreads.Select(item => item);

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }


                ////Get Non Scheduled Rules
                query = query.Where(p => p.IsScheduled == false);

                return query.ToList();
            }
        }


        /// <summary>
        /// This method is used to delete the record
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool Delete(long Id)
        {
            // The row is looked up by Id alone, without the mode filter used by the readers.
            // Returns false without writing when no row matches, and returns true only after
            // SaveChanges has removed it.
            using (EvlaViaDBContext dbObj = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var independentThread = dbObj.IndependentThreads.FirstOrDefault(p => p.Id == Id);
                if (independentThread == null)
                {
                    return false;
                }

                dbObj.IndependentThreads.Remove(independentThread);

                dbObj.SaveChanges();
            }
            return true;
        }


        /// <summary>
        /// This method is used to Insert or Update the given details
        /// </summary>
        /// <param name="lstIndependentThreads"></param>
        public void UpdateAll(List<IndependentThread> lstIndependentThreads)
        {
            using (EvlaViaDBContext dbObj = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {

                ////Logic in loop
                foreach (var independentThread in lstIndependentThreads)
                {
                    // An Id of 0 marks a row never saved; any other Id goes to Update, which
                    // silently skips it if no such row exists. Insert and Update each save on
                    // their own, so if an item throws partway through, earlier items stay stored.
                    if (independentThread.Id == 0)
                    {
                        ////Ids found zero will be inserted
                        Insert(independentThread);
                    }
                    else
                    {
                        ////Ids found not zero will be updated
                        Update(independentThread);
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to Insert the given details
        /// </summary>
        /// <param name="independentThread"></param>
        public long Insert(IndependentThread independentThread)
        {
            using (EvlaViaDBContext dbObj = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Only the scope column for the current mode is set; the other three keep whatever
                // values the caller supplied.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    independentThread.PCId = Config.License.CustomerPC.Id;

                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    independentThread.SiteId = Config.License.CustomerPC.CustomerSiteId;

                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    independentThread.CompanyId = Config.License.CompanyId;

                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    independentThread.GroupId = Config.License.CustomerPC.GroupId;

                }

                // One UtcNow value feeds both fields, so a new row's created and updated times are
                // identical.
                independentThread.CreatedDate = independentThread.UpdatedDate = DateTime.UtcNow;
                // The PC performing the insert is recorded as both creator and last updater.
                independentThread.CreatedByPC = independentThread.UpdatedByPC = Config.License.CustomerPC.Id;

                dbObj.IndependentThreads.Add(independentThread);

                dbObj.SaveChanges();

                // Read after SaveChanges so that any key the database assigns on insert is
                // returned.
                return independentThread.Id;
            }
        }
        /// <summary>
        /// This method is used to Update the given details
        /// </summary>
        /// <param name="independentThread"></param>
        public void Update(IndependentThread independentThread)
        {
            using (EvlaViaDBContext dbObj = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The stored row is loaded and tracked by this context, so the assignments below
                // are written by SaveChanges. If the Id matches nothing, the method returns
                // without error or change.
                var independentThreadUpdate = dbObj.IndependentThreads.FirstOrDefault(p => p.Id == independentThread.Id);
                if (independentThreadUpdate == null)
                {
                    return;
                }

                // Only these seven fields are copied from the caller; the created fields and the
                // scope columns of other modes keep their stored values.
                independentThreadUpdate.FormulaName = independentThread.FormulaName;
                independentThreadUpdate.StartTime = independentThread.StartTime;
                independentThreadUpdate.EndedTime = independentThread.EndedTime;
                independentThreadUpdate.Interval = independentThread.Interval;
                independentThreadUpdate.IntervalInHrsMins = independentThread.IntervalInHrsMins;
                independentThreadUpdate.IsExcludeWeekend = independentThread.IsExcludeWeekend;
                independentThreadUpdate.IsScheduled = independentThread.IsScheduled;
                // The row is stamped with the scope of the mode now in force. Editing it under a
                // different mode sets that mode's column and leaves the previous one in place.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    independentThreadUpdate.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    independentThreadUpdate.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    independentThreadUpdate.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    independentThreadUpdate.GroupId = Config.License.CustomerPC.GroupId;

                }
                // The audit fields are refreshed on every successful update, even if the copied
                // values did not change.
                independentThreadUpdate.UpdatedByPC = Config.License.CustomerPC.Id;
                independentThreadUpdate.UpdatedDate = DateTime.UtcNow;

                dbObj.SaveChanges();
            }
        }
    }
}

/*
 * Stores and reads two kinds of log bookkeeping rows: load settings keyed by PC and mode, holding
 * a last read date, and update settings keyed by site-or-company id and mode, holding an updated
 * date. Each writer upserts against its own key, and the reader rebuilds the update-setting key
 * from the current license.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System.Linq;
using EvlaVia.Configuration.Entities.EvlaViaDB;

namespace EvlaVia.Configuration.Repository
{
    /// <summary>
    /// LogSettingRepository
    /// </summary>
    public class LogSettingRepository
    {
        /// <summary>
        /// This method used to insert\update LogLoadSetting
        /// </summary>
        /// <param name="logLoadSetting"></param>
        public void InsertUpdateLogLoadSetting(LogLoadSetting logLoadSetting)
        {
            using (EvlaViaDBContext dbObj = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Matching is on PCId and ConfigMode together. On a match only LastReadDate is
                // copied; otherwise the whole passed object is added as a new row.
                var logLoadSettingUpdate = dbObj.LogLoadSettings.FirstOrDefault(p => p.PCId == logLoadSetting.PCId && p.ConfigMode == logLoadSetting.ConfigMode);
                if (logLoadSettingUpdate != null)
                {
                    logLoadSettingUpdate.LastReadDate = logLoadSetting.LastReadDate;
                    dbObj.SaveChanges();
                }
                else
                {
                    dbObj.LogLoadSettings.Add(logLoadSetting);
                    dbObj.SaveChanges();
                }


            }
        }

        /// <summary>
        /// This method used to insert or update LogUpdateSetting
        /// </summary>
        /// <param name="logUpdateSetting"></param>
        public void InsertUpdateLogUpdateSetting(LogUpdateSetting logUpdateSetting)
        {
            using (EvlaViaDBContext dbObj = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Matching is on SiteOrCompanyId and ConfigMode. An existing row takes only
                // UpdatedDate, and a missing one is created from the passed object.
                var logUpdateSettingUpdate = dbObj.LogUpdateSettings.FirstOrDefault(p => p.SiteOrCompanyId == logUpdateSetting.SiteOrCompanyId && p.ConfigMode == logUpdateSetting.ConfigMode);

                if (logUpdateSettingUpdate != null)
                {
                    logUpdateSettingUpdate.UpdatedDate = logUpdateSetting.UpdatedDate;
                    dbObj.SaveChanges();
                }
                else
                {
                    dbObj.LogUpdateSettings.Add(logUpdateSetting);
                    dbObj.SaveChanges();
                }


            }
        }


        public LogUpdateSetting GetLogUpdateSetting()
        {
            using (EvlaViaDBContext dbObj = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Site mode uses the site id; every other mode starts from the company id. PC mode
                // therefore looks up by CompanyId.
                var siteOrCompanyId = Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString() ? Config.License.CustomerPC.CustomerSiteId : Config.License.CompanyId;

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    // Group mode replaces the id with GroupId. Reading Value requires GroupId to
                    // be set, otherwise it throws InvalidOperationException.
                    siteOrCompanyId = Config.License.CustomerPC.GroupId.Value;
                }

                // Returns null when no row exists for this id and mode.
                return dbObj.LogUpdateSettings.FirstOrDefault(p => p.SiteOrCompanyId == siteOrCompanyId && p.ConfigMode == Config.License.CustomerPC.ConfigMode);
            }
        }


    }
}

/*
 * Keeps carrier profiles in the licensed PC's configuration scope by the same ConfigMode rule:
 * reads filter on one of PCId, SiteId, CompanyId or GroupId, and writes stamp that column.
 * UpdateAll sends each profile to Insert or Update depending on whether its Id is zero, and each
 * of those opens its own context and saves on its own.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class ProfileRepository
    {
        public List<Profile> GetAll(string carrier)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The scope filter is applied first and the carrier filter last, and both run in
                // one query at ToList. A ConfigMode that matches none of the four names leaves
                // only the carrier filter.
                var result = context.Profiles.Select(profile => profile);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    result = result.Where(p => p.PCId == Config.License.CustomerPC.Id);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    result = result.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    result = result.Where(p => p.CompanyId == Config.License.CompanyId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    result = result.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                return result.Where(p => p.Carrier == carrier).ToList();
            }
        }

        public long Insert(Profile profile)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    profile.PCId = Config.License.CustomerPC.Id;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    profile.SiteId = Config.License.CustomerPC.CustomerSiteId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    profile.CompanyId = Config.License.CompanyId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    profile.GroupId = Config.License.CustomerPC.GroupId;
                // New profiles get equal UTC created and updated times, and the current PC id as
                // both creator and updater.
                profile.CreatedDate = profile.UpdatedDate = System.DateTime.UtcNow;
                profile.CreatedByPC = profile.UpdatedByPC = Config.License.CustomerPC.Id;

                context.Profiles.Add(profile);

                context.SaveChanges();

                // Read after SaveChanges, so the passed profile carries any store-generated key,
                // including profiles inserted through UpdateAll.
                return profile.Id;
            }
        }

        public void UpdateAll(List<Profile> lsProfiles)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // A null list throws here. Items are saved one call at a time, so an exception
                // partway through leaves the earlier profiles already written.
                foreach (Profile profile in lsProfiles)
                {
                    // Id 0 marks a profile that is not yet stored; any other Id goes to Update,
                    // which skips it silently if no row has that Id.
                    if (profile.Id == 0)
                    {
                        Insert(profile);
                    }
                    else
                    {
                        Update(profile);
                    }
                }
            }
        }

        public void Update(Profile profile)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var entity = context.Profiles.FirstOrDefault(p => p.Id == profile.Id);
                if (entity == null)
                    return;
                // Only name, description and carrier are copied, and the creation fields stay as
                // stored.
                entity.ProfileName = profile.ProfileName;
                entity.Description = profile.Description;
                entity.Carrier = profile.Carrier;
                // The current scope column is overwritten, and the other scope columns are left as
                // they were.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    entity.PCId = Config.License.CustomerPC.Id;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    entity.SiteId = Config.License.CustomerPC.CustomerSiteId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    entity.CompanyId = Config.License.CompanyId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    entity.GroupId = Config.License.CustomerPC.GroupId;
                entity.UpdatedByPC = Config.License.CustomerPC.Id;
                entity.UpdatedDate = System.DateTime.UtcNow;

                context.SaveChanges();
            }
        }

        public bool Delete(long Id)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var profile = context.Profiles
                    .FirstOrDefault(p => p.Id == Id);

                // False means no profile had this Id; true means it was removed and saved.
                if (profile == null)
                    return false;

                context.Profiles.Remove(profile);

                context.SaveChanges();

                return true;
            }
        }
    }
}

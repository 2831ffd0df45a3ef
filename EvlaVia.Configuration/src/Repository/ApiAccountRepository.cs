/*
 * Stores carrier API credentials (user id, password, mode and four custom values) per carrier,
 * scoped to the PC, site, company or group that the license's ConfigMode selects. GetAll reads the
 * current scope's rows for one carrier. Insert, Update and UpdateAll write rows with audit stamps
 * taken from the license's PC Id, and Delete removes one row by Id. Each method uses its own
 * short-lived EvlaViaDBContext.
 */
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;

namespace EvlaVia.Configuration.Repository
{
    public class ApiAccountRepository
    {
        /// <summary>
        /// The scope filter is added to the IQueryable before the carrier filter, so the database
        /// receives one combined query when ToList runs. An unrecognised ConfigMode adds no scope
        /// filter, and the carrier's rows from every scope are returned.
        /// </summary>
        public List<ApiAccount> GetAll(string carrier)
        {
            List<ApiAccount> objApiAccounts = null;
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                IQueryable<ApiAccount> lst = db.ApiAccounts.Select(apiAccount => apiAccount);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    lst = lst.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    lst = lst.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    lst = lst.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    lst = lst.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                objApiAccounts = lst.Where(p =>
                    p.Carrier == carrier).ToList();
            }

            return objApiAccounts;
        }

        /// <summary>
        /// Sets only the scope column matching ConfigMode. CreatedDate and UpdatedDate come from a
        /// single UtcNow read, and both PC stamps come from the license PC Id. The Id returned is
        /// the key filled in by SaveChanges.
        /// </summary>
        public long Insert(ApiAccount apiAccount)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    apiAccount.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    apiAccount.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    apiAccount.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    apiAccount.GroupId = Config.License.CustomerPC.GroupId;
                }
                apiAccount.CreatedDate = apiAccount.UpdatedDate = System.DateTime.UtcNow;
                apiAccount.CreatedByPC = apiAccount.UpdatedByPC = Config.License.CustomerPC.Id;
                db.ApiAccounts.Add(apiAccount);
                db.SaveChanges();
                return apiAccount.Id;
            }
        }

        /// <summary>
        /// A zero Id means the row has not been stored yet, so it is inserted; any other Id is
        /// updated. Each Insert or Update commits separately, so a failure stops the loop with the
        /// earlier rows already saved.
        /// </summary>
        public void UpdateAll(List<ApiAccount> lstApiAccounts)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var item in lstApiAccounts)
                {
                    if (item.Id == 0)
                    {
                        Insert(item);
                    }
                    else
                    {
                        Update(item);
                    }
                }
            }
        }


        /// <summary>
        /// Copies the credential fields and the four custom values onto the stored row, then sets
        /// its scope column to the current license scope. An edit made under a different ConfigMode
        /// therefore tags the row with the new scope too. Unknown Ids return without saving.
        /// </summary>
        public void Update(ApiAccount apiAccount)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                ApiAccount oldApiAccount = db.ApiAccounts.FirstOrDefault(p => p.Id == apiAccount.Id);
                if (oldApiAccount == null) { return; }
                oldApiAccount.UserId = apiAccount.UserId;
                oldApiAccount.Password = apiAccount.Password;
                oldApiAccount.Mode = apiAccount.Mode;
                oldApiAccount.Carrier = apiAccount.Carrier;
                oldApiAccount.Custom1 = apiAccount.Custom1;
                oldApiAccount.Custom2 = apiAccount.Custom2;
                oldApiAccount.Custom3 = apiAccount.Custom3;
                oldApiAccount.Custom4 = apiAccount.Custom4;
                // Overwrites only the column for the current mode; scope columns set under another
                // mode keep their values.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    oldApiAccount.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    oldApiAccount.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    oldApiAccount.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    oldApiAccount.GroupId = Config.License.CustomerPC.GroupId;
                }
                oldApiAccount.UpdatedByPC = Config.License.CustomerPC.Id;
                oldApiAccount.UpdatedDate = System.DateTime.UtcNow;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Returns false if the Id is not found; otherwise removes the row and returns true.
        /// </summary>
        public bool Delete(long Id)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                ApiAccount objApiAccount = db.ApiAccounts.FirstOrDefault(p => p.Id == Id);
                if (objApiAccount == null)
                {
                    return false;
                }
                db.ApiAccounts.Remove(objApiAccount);
                db.SaveChanges();
            }
            return true;
        }
    }
}

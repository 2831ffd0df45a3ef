/*
 * Reads and writes carrier account rows in the EvlaVia database, each tagged with the scope (PC,
 * site, company or group) that the license's ConfigMode selects. GetAll filters by that scope plus
 * carrier, while Insert and Update stamp the audit fields from the license's PC Id. Every method
 * opens and disposes its own EvlaViaDBContext, so no tracked state carries over between calls, and
 * each of UpdateAll's per-item calls commits on its own.
 */
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;

namespace EvlaVia.Configuration.Repository
{
    public class AccountRepository
    {
        /// <summary>
        /// Returns the accounts for one carrier that belong to the current license scope. The
        /// filters are built up on an IQueryable and run as one query at ToList. If ConfigMode
        /// matches none of the four modes, no scope filter is added and that carrier's accounts
        /// from every scope come back.
        /// </summary>
        public List<Account> GetAll(string carrier)
        {
            List<Account> objAccounts = null;
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                IQueryable<Account> lst = db.Accounts.Select(account => account);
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
                objAccounts = lst.Where(p =>
                    p.Carrier == carrier).ToList();
            }

            return objAccounts;
        }

        /// <summary>
        /// Sets only the scope column that ConfigMode picks and leaves the others as the caller set
        /// them. The creation and update stamps share one UtcNow value, so a new row starts with
        /// equal dates. The returned Id is read after SaveChanges, once the context has filled in
        /// the key the database generated.
        /// </summary>
        public long Insert(Account account)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    account.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    account.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    account.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    account.GroupId = Config.License.CustomerPC.GroupId;
                }
                account.CreatedDate = account.UpdatedDate = System.DateTime.UtcNow;
                account.CreatedByPC = account.UpdatedByPC = Config.License.CustomerPC.Id;
                db.Accounts.Add(account);
                db.SaveChanges();
                return account.Id;
            }
        }

        /// <summary>
        /// An Id of 0 marks a row not yet saved and sends it to Insert; any other Id goes to
        /// Update, which skips ids no longer present. Each item is saved by its own call, so an
        /// exception part-way leaves the earlier items committed.
        /// </summary>
        public void UpdateAll(List<Account> lstAccounts)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var item in lstAccounts)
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
        /// Copies only the six listed business fields and the two update stamps onto the stored
        /// row. CreatedDate, CreatedByPC, the Id and the stored scope columns keep their values. A
        /// missing Id returns without saving and without signalling anything.
        /// </summary>
        public void Update(Account account)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                Account oldAccount = db.Accounts.FirstOrDefault(p => p.Id == account.Id);
                if (oldAccount == null) { return; }
                oldAccount.CompanyName = account.CompanyName;
                oldAccount.AccountNumber = account.AccountNumber;
                oldAccount.Description = account.Description;
                oldAccount.Carrier = account.Carrier;
                oldAccount.IsCrossBorder = account.IsCrossBorder;
                oldAccount.IsEvlaViaConsolidation = account.IsEvlaViaConsolidation;

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    account.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    account.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    account.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    account.GroupId = Config.License.CustomerPC.GroupId;
                }

                oldAccount.UpdatedByPC = Config.License.CustomerPC.Id;
                oldAccount.UpdatedDate = System.DateTime.UtcNow;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Returns false when no row has that Id, and true once the row is removed and saved.
        /// </summary>
        public bool Delete(long Id)
        {
            using (var db = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                Account objAccount = db.Accounts.FirstOrDefault(p => p.Id == Id);
                if (objAccount == null)
                {
                    return false;
                }
                db.Accounts.Remove(objAccount);
                db.SaveChanges();
            }
            return true;
        }
    }
}

/*
 * Stores and reads rate-shop package types, keeping each licence scope's rows apart. Each method
 * checks Config.License.CustomerPC.ConfigMode against the PC, Site, Company and Group names. Reads
 * and deletes then keep only rows whose matching scope column equals the current licence's
 * identifier. InsertAll instead writes that identifier onto each new row. Every method opens and
 * disposes its own EvlaViaDBContext, so calls share no state, and a mode matching none of the four
 * leaves queries unfiltered and inserts unstamped.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class RateShopPackageTypeRepository
    {
        #region Get
        /// <summary>
        /// Returns every package type in the current scope. The Where calls only build the query,
        /// and ToList runs it before the using declaration disposes the context on return.
        /// </summary>
        public List<RateShopPackageType> GetAll()
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);
            var query = context.RateShopPackageTypes.Select(rateShopPackageType=>rateShopPackageType);

            // ConfigMode is a string compared with the enum member's name by ordinal equality, so
            // casing must match exactly. In Site mode, for example, only rows whose SiteId equals
            // CustomerSiteId survive.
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

            return query.ToList();
        }
        /// <summary>
        /// Returns the first in-scope package type whose ShortcutKey equals the argument, or null
        /// when none matches. No ordering is applied, so if several rows share a key the one
        /// returned is not fixed.
        /// </summary>
        public RateShopPackageType GetByShortcutKey(string shortcutKey)
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);
            var query = context.RateShopPackageTypes.Select(rateShopPackageType => rateShopPackageType);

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

            return query.FirstOrDefault(p=>p.ShortcutKey == shortcutKey);
        }
        #endregion

        #region Insert / Update / Delete
        /// <summary>
        /// Removes every package type in the current scope with a single SaveChanges. Rows
        /// belonging to other PCs, sites, companies or groups stay.
        /// </summary>
        public void DeleteAll()
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);

            var query = context.RateShopPackageTypes.Select(rateShopPackageType => rateShopPackageType);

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

            // RemoveRange works on entities, so the filtered rows are loaded with ToList first.
            context.RateShopPackageTypes.RemoveRange(query.ToList());
            context.SaveChanges();
        }
        /// <summary>
        /// Adds the given package types as new rows in one SaveChanges, stamping scope and audit
        /// fields on each. Only the scope column for the active mode is written; the other three
        /// keep whatever the caller set.
        /// </summary>
        public void InsertAll(List<RateShopPackageType> lstPackageTypes)
        {
            using var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB);

            foreach (RateShopPackageType packageType in lstPackageTypes)
            {
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    packageType.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    packageType.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    packageType.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    packageType.GroupId = Config.License.CustomerPC.GroupId;
                }

                // Created and updated timestamps are equal on insert. UtcNow is read once per
                // item, so different items may carry slightly different times.
                packageType.CreatedDate = packageType.UpdatedDate = DateTime.UtcNow;
                packageType.CreatedByPC = packageType.UpdatedByPC = Config.License.CustomerPC.Id;
            }

            context.RateShopPackageTypes.AddRange(lstPackageTypes);
            context.SaveChanges();
        }
        #endregion
    }
}

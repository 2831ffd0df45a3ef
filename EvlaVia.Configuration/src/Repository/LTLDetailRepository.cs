/*
 * Stamps each LTLDetail in a list with the scope column picked by the licensed PC's ConfigMode,
 * sets UTC created and updated times and the creating PC id, then adds every item to one context
 * and writes them with a single save.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class LTLDetailRepository
    {
        public void Insert(List<LTLDetail> lstLTLDetail)
        {
            // A null or empty list returns before any database context is opened, so nothing is
            // written.
            if (lstLTLDetail == null) return;
            if (lstLTLDetail.Count < 1) return;

            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var item in lstLTLDetail)
                {
                    // Only the column for the current ConfigMode is set, and a mode that matches
                    // none of the four names sets no scope column.
                    if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                        item.PCId = Config.License.CustomerPC.Id;
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                        item.SiteId = Config.License.CustomerPC.CustomerSiteId;
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                        item.CompanyId = Config.License.CompanyId;
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                        item.GroupId = Config.License.CustomerPC.GroupId;
                    item.CreatedDate = item.UpdatedDate = DateTime.UtcNow;
                    item.CreatedByPC = item.UpdatedByPC = Config.License.CustomerPC.Id;

                    context.LTLDetails.Add(item);
                }

                context.SaveChanges();
            }
        }
    }
}

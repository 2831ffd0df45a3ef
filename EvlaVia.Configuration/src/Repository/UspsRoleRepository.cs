/*
 * Keeps the account roles in the main database, each scoped to the current PC's configuration
 * level. The configuration mode string picks which scope column is used: PC id, site id, company
 * id or group id. GetAll filters on that column, and Insert and Update stamp it. UpdateAll sends
 * each role in a list to Insert or Update. Each of those calls opens its own context and saves at
 * once, so the roles are written one by one rather than together.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class UspsRoleRepository
    {
        /// <summary>
        /// Compares the mode string with the enum member names. Example: mode "Site" with site id 7
        /// returns only roles whose SiteId is 7. If the mode matches none of the four names, no
        /// filter is applied and every role is returned.
        /// </summary>
        public List<UspsRole> GetAll()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var roles = context.UspsRoles.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    roles = roles.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    roles = roles.Where(p => p.SiteId == (Config.License.CustomerPC.CustomerSiteId));
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    roles = roles.Where(p => p.CompanyId == (Config.License.CompanyId));
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    roles = roles.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                return roles.ToList();
            }
        }

        /// <summary>
        /// Only the scope column for the current mode is set, and the other scope columns keep
        /// whatever the caller passed. Created and updated stamps get the same time and PC.
        /// </summary>
        public void Insert(UspsRole uspsRole)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    uspsRole.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    uspsRole.SiteId = (Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    uspsRole.CompanyId = (Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    uspsRole.GroupId = (Config.License.CustomerPC.GroupId);
                }
                uspsRole.CreatedDate = uspsRole.UpdatedDate = DateTime.UtcNow;
                uspsRole.CreatedByPC = uspsRole.UpdatedByPC = Config.License.CustomerPC.Id;

                context.UspsRoles.Add(uspsRole);                
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Id 0 marks a new role. The loop runs in list order, so if one item throws, the items
        /// before it have already been saved.
        /// </summary>
        public void UpdateAll(List<UspsRole> lstRoles)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var item in lstRoles)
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
        /// Copies the editable fields onto the stored row and returns quietly if it was deleted.
        /// The scope column for the current mode is then set again, so a role saved from a PC in
        /// another mode gains that mode's column while its earlier scope columns stay unchanged.
        /// </summary>
        public void Update(UspsRole role)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var updatingRole = context.UspsRoles.FirstOrDefault(p=>p.Id == role.Id);
                if (updatingRole == null)
                    return;

                updatingRole.RoleName = role.RoleName;
                updatingRole.CRID = role.CRID; ;
                updatingRole.MID = role.MID;
                updatingRole.ManifestMID = role.ManifestMID;
                updatingRole.AccountType = role.AccountType;
                updatingRole.AccountNumber = role.AccountNumber;
                updatingRole.IsCRIDFixed = role.IsCRIDFixed;
                updatingRole.IsMIDFixed = role.IsMIDFixed;
                updatingRole.IsManifestMIDFixed = role.IsManifestMIDFixed;
                updatingRole.IsAccountNumberFixed = role.IsAccountNumberFixed;

                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    updatingRole.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    updatingRole.SiteId = (Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    updatingRole.CompanyId = (Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    updatingRole.GroupId = (Config.License.CustomerPC.GroupId);                    
                }
                updatingRole.UpdatedByPC = Config.License.CustomerPC.Id;
                updatingRole.UpdatedDate = DateTime.UtcNow;

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Returns false when no role has this id.
        /// </summary>
        public bool Delete(long Id)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var deletingRole = context.UspsRoles.FirstOrDefault(p => p.Id == Id);
                if (deletingRole == null)
                    return false;


                context.UspsRoles.Remove(deletingRole);
                context.SaveChanges();
            }
            return true;
        }
    }
}

/*
 * Reads and writes popup messages limited to the licensed PC's configuration scope. The ConfigMode
 * string decides which one of PCId, SiteId, CompanyId or GroupId is used: GetAll filters on it,
 * while Insert and Update stamp it with the current PC's value. Every method opens and disposes
 * its own context, so entities returned by GetAll are no longer tracked, and changes must go back
 * through Update, which reloads the row by Id.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class PopupMessageRepository
    {
        public List<PopupMessage> GetAll()
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The query is built up step by step and runs only at ToList; if ConfigMode
                // matches none of the four names, no filter is added and every row is returned.
                var result = context.PopupMessages.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    result = result.Where(p => p.PCId == Config.License.CustomerPC.Id);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    result = result.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    result = result.Where(p => p.CompanyId == Config.License.CompanyId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    result = result.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);

                return result.ToList();
            }
        }

        public long Insert(PopupMessage popupMessage)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    popupMessage.PCId = Config.License.CustomerPC.Id;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    popupMessage.SiteId = Config.License.CustomerPC.CustomerSiteId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    popupMessage.CompanyId = Config.License.CompanyId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    popupMessage.GroupId = Config.License.CustomerPC.GroupId;
                // Created and updated values start out equal and in UTC, and both by-PC fields
                // take the current PC id.
                popupMessage.CreatedDate = popupMessage.UpdatedDate = DateTime.UtcNow;
                popupMessage.CreatedByPC = popupMessage.UpdatedByPC = Config.License.CustomerPC.Id;

                context.PopupMessages.Add(popupMessage);

                context.SaveChanges();

                // Read after SaveChanges, once any store-generated key has been written back.
                return popupMessage.Id;
            }
        }

        public void Update(PopupMessage popupMessage)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var entity = context.PopupMessages.FirstOrDefault(p => p.Id == popupMessage.Id);
                // An Id with no matching row is ignored, with no error and no return value.
                if (entity == null)
                    return;
                // Only these four fields are copied from the argument; CreatedDate and CreatedByPC
                // keep their stored values.
                entity.Name = popupMessage.Name;
                entity.ActionFormulaId = popupMessage.ActionFormulaId;
                entity.Sequence = popupMessage.Sequence;
                entity.MessageFormulaId = popupMessage.MessageFormulaId;
                // The scope column for the current mode is reassigned, and scope columns set
                // earlier are not cleared, so a row moved from Site to Company mode keeps its
                // SiteId as well.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    entity.PCId = Config.License.CustomerPC.Id;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    entity.SiteId = Config.License.CustomerPC.CustomerSiteId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    entity.CompanyId = Config.License.CompanyId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    entity.GroupId = Config.License.CustomerPC.GroupId;
                entity.UpdatedByPC = Config.License.CustomerPC.Id;
                entity.UpdatedDate = DateTime.UtcNow;

                context.SaveChanges();
            }
        }

        public bool Delete(long id)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var profile = context.PopupMessages
                    .FirstOrDefault(p => p.Id == id);

                // Returns false when no row has that id, and true after the row is removed and
                // saved.
                if (profile == null)
                    return false;

                context.PopupMessages.Remove(profile);

                context.SaveChanges();
                return true;
            }
        }
    }
}

/*
 * Stores and reads tab settings that belong to the current licensed PC, using its Id as the owner
 * key. Reads, inserts and bulk deletes all use that Id, so each PC sees only its own rows, while
 * Update finds a row by its Id alone.
 */
using EvlaVia.Common;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EvlaVia.Configuration.Repository
{
    public class TabSettingRepository
    {
        public List<TabSetting> GetAll()
        {
            using (EvlaViaDBContext Context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Only rows owned by the current PC are returned; none gives an empty list.
                return Context.TabSettings.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
            }
        }

        public long Insert(TabSetting tabSetting)
        {
            using (EvlaViaDBContext Context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The owner is set here whatever PCId the caller passed, tying the row to the
                // current PC before it is saved.
                tabSetting.PCId = Config.License.CustomerPC.Id;
                Context.TabSettings.Add(tabSetting);
                Context.SaveChanges();
                return tabSetting.Id;
            }
        }

        public void DeleteAll()
        {
            using (EvlaViaDBContext Context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Clears every tab setting of the current PC, leaving other PCs' rows in place.
                Context.TabSettings.RemoveRange(Context.TabSettings.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList());
                Context.SaveChanges();
            }
        }

        public void Insert(List<TabSetting> lstTabSettings)
        {
            using (EvlaViaDBContext Context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach(TabSetting item in lstTabSettings)
                {
                    // Each item is stamped with the current PC's Id, and all are written together
                    // by the one SaveChanges below.
                    item.PCId = Config.License.CustomerPC.Id;
                    Context.TabSettings.Add(item);
                }                
                Context.SaveChanges();                
            }            
        }

        public void Update(TabSetting tabSetting)
        {
            using (EvlaViaDBContext Context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The row is found by Id only; its PCId is neither checked nor changed, and a
                // missing row is skipped without error.
                var tabSettingItem = Context.TabSettings.FirstOrDefault(p => p.Id == tabSetting.Id);
                if (tabSettingItem != null)
                {
                    tabSettingItem.IsMain = tabSetting.IsMain;
                    tabSettingItem.IsSelected = tabSetting.IsSelected;
                    tabSettingItem.LastTabOrScreen = tabSetting.LastTabOrScreen;
                    tabSettingItem.TabName = tabSetting.TabName;
                    Context.SaveChanges();
                }
            }
        }
    }
}

/*
 * Keeps an in-memory list of tab settings, loaded from the TabSettingRepository when the class is
 * first used, and writes each change to both that list and the repository so the two stay aligned.
 * When fewer than 16 rows are stored, the static constructor replaces the table with a fixed set
 * of 16 defaults and reloads it. Callers record the selected main tab or a sub-tab's last screen
 * through UpdateTabSetting, and read a row back by name through LoadTabSetting.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.UI.Helpers
{
    public class TabStateHelper
    {
        /// <summary>
        /// Shared by all callers and reassigned whenever LoadTabSettings runs.
        /// </summary>
        public static List<TabSetting> TabSettingList;

        static TabStateHelper()
        {
            TabSettingList = new List<TabSetting>();
            LoadTabSettings();

            // Any stored count below 16, an empty table included, triggers a full reset; the
            // default set holds exactly 16 rows, so a table of that size or more is kept as
            // loaded.
            if (TabSettingList.Count == 0 || TabSettingList.Count < 16)
                InsertDefaultSettings();
        }

        private static void LoadTabSettings()
        {
            TabSettingList = new TabSettingRepository().GetAll();
        }

        public static void UpdateTabSetting(string tabName, bool isMainTab, string lastTabScreenName = "")
        {
            var repo = new TabSettingRepository();
            TabSetting tab = new TabSetting();
            if (isMainTab)
            {
                // IsMain and IsSelected are nullable, so null counts as false; the first main tab
                // marked selected is cleared before the requested one is marked.
                tab = TabSettingList.FirstOrDefault(p => (p.IsMain ?? false) && (p.IsSelected ?? false));
                if (tab != null)
                {
                    tab.IsSelected = false;
                    repo.Update(tab);
                }

                tab = TabSettingList.FirstOrDefault(p => (p.IsMain ?? false) && p.TabName == tabName);
                if (tab != null)
                {
                    tab.IsSelected = true;
                    repo.Update(tab);
                }
                else
                {
                    // A main tab name not yet stored is added as selected, with BackupRestore as
                    // its last screen, and is appended to the list so later lookups find it
                    // without a reload.
                    tab = new TabSetting();
                    tab.TabName = tabName;
                    tab.IsMain = true;
                    tab.IsSelected = true;
                    tab.LastTabOrScreen = "BackupRestore";
                    repo.Insert(tab);
                    TabSettingList.Add(tab);
                }
                return;
            }

            // The sub-tab lookup matches by name alone, so a main tab with the same name would be
            // the row updated here.
            tab = TabSettingList.FirstOrDefault(p => p.TabName == tabName);

            if (tab != null)
            {
                tab.LastTabOrScreen = lastTabScreenName;
                tab.IsSelected = true;
                repo.Update(tab);
            }
            else
            {
                // A new sub-tab row leaves IsSelected unset, so it reads as null.
                tab = new TabSetting();
                tab.TabName = tabName;
                tab.IsMain = false;
                tab.LastTabOrScreen = lastTabScreenName;
                repo.Insert(tab);
                TabSettingList.Add(tab);
            }
        }

        public static TabSetting LoadTabSetting(string tabName)
        {
            // Reads only the in-memory list and returns null when no row has this name.
            return TabSettingList.FirstOrDefault(p => p.TabName == tabName);
        }

        /// <summary>
        /// Inserts the default settings in the TabSetting table
        /// </summary>
        private static void InsertDefaultSettings()
        {
            List<TabSetting> settings = new List<TabSetting>();

            settings.Add(new TabSetting() { TabName = "SystemSetup", IsMain = true, IsSelected = true, LastTabOrScreen = "ShipFromAddress" });

            settings.Add(new TabSetting() { TabName = "CarrierOptions", IsMain = false, IsSelected = false, LastTabOrScreen = "SoftwareConfiguration" });

            settings.Add(new TabSetting() { TabName = "CarrierSetup", IsMain = true, IsSelected = false, LastTabOrScreen = "FedEx" });
            settings.Add(new TabSetting() { TabName = "FedEx", IsMain = false, IsSelected = false, LastTabOrScreen = "GeneralSetup" });
            settings.Add(new TabSetting() { TabName = "UPS", IsMain = false, IsSelected = false, LastTabOrScreen = "GeneralSetup" });
            settings.Add(new TabSetting() { TabName = "USPS", IsMain = false, IsSelected = false, LastTabOrScreen = "GeneralSetup" });
            settings.Add(new TabSetting() { TabName = "Banyan", IsMain = false, IsSelected = false, LastTabOrScreen = "GeneralSetup" });
            settings.Add(new TabSetting() { TabName = "DHL", IsMain = false, IsSelected = false, LastTabOrScreen = "GeneralSetup" });
            settings.Add(new TabSetting() { TabName = "Purolator_U", IsMain = false, IsSelected = false, LastTabOrScreen = "GeneralSetup" });
            settings.Add(new TabSetting() { TabName = "Purolator_C", IsMain = false, IsSelected = false, LastTabOrScreen = "GeneralSetup" });

            settings.Add(new TabSetting() { TabName = "SysproSetup", IsMain = true, IsSelected = false, LastTabOrScreen = "DataSource" });
            settings.Add(new TabSetting() { TabName = "DataSource", IsMain = false, IsSelected = false, LastTabOrScreen = "ERPDataSource" });
            settings.Add(new TabSetting() { TabName = "OrderOptions", IsMain = false, IsSelected = false, LastTabOrScreen = "EmailNotifications" });

            settings.Add(new TabSetting() { TabName = "Support", IsMain = true, IsSelected = false, LastTabOrScreen = "BackupRestore" });
            settings.Add(new TabSetting() { TabName = "EvlaViaCentral", IsMain = false, IsSelected = false, LastTabOrScreen = "EvlaViaCentral" });

            settings.Add(new TabSetting() { TabName = "Utilities", IsMain = false, IsSelected = false, LastTabOrScreen = "SYSPROViewer" });

            TabSettingRepository repository = new TabSettingRepository();
            // Existing rows are deleted before the defaults go in, so a partial table is not kept
            // alongside them; the reload then makes TabSettingList match what was stored.
            repository.DeleteAll();
            repository.Insert(settings);
            LoadTabSettings();
        }
    }
}

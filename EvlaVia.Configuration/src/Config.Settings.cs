using System;
using System.Linq;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration.ERP;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;

namespace EvlaVia.Configuration
{
    public static partial class Config
    {
        internal static string GetSharedValue(string key, string defaultValue)
        {
            var setting = EvlaViaSettingList.FirstOrDefault(p => p.Key == key);
            if (setting == null) return defaultValue;
            if (!string.IsNullOrWhiteSpace(setting.Value)) return setting.Value;
            return defaultValue;
        }

        public static EvlaViaSetting LoadSettingByValue(string value)
        {
            return EvlaViaSettingList.FirstOrDefault(p => p.Value == value || p.AltValue1 == value || p.AltValue2 == value);
        }
        internal static EvlaViaSetting GetSetting(string key)
        {
            return EvlaViaSettingList.FirstOrDefault(p => p.Key == key);
            
        }

        public static string GetFieldValue(string fieldName)
        {
            string blobValue = "";
            try
            {
                using (var slcdb = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    var dbSetting = slcdb.SLCSettings.Select(setting => setting);
                    if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString()) dbSetting = dbSetting.Where(p => p.PCId == License.CustomerPC.Id);
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString()) dbSetting = dbSetting.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId);
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString()) dbSetting = dbSetting.Where(p => p.CompanyId == License.CompanyId);
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString()) dbSetting = dbSetting.Where(p => p.GroupId == License.CustomerPC.GroupId);
                    dbSetting = dbSetting.Where(p => p.Key == fieldName || p.Key.StartsWith(fieldName + "#"));
                    foreach (EvlaViaSetting loadedItem in dbSetting.ToList())
                    {
                        blobValue += (string.IsNullOrWhiteSpace(loadedItem.Value) ? "" : loadedItem.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "GetFieldValue");
            }
            return blobValue;
        }

        public static string GetPCSpecficValue(string key)
        {
            string value = "";
            try
            {
                using (var slcdb = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    var pcSetting = slcdb.SLCSettings.Select(setting => setting).FirstOrDefault(p => p.Key == key && p.PCId == Config.License.CustomerPC.Id);
                    value = pcSetting == null ? "" : pcSetting.Value;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "GetPCSpecficValue");
            }
            return value;
        }

        public static void SetPCSpecficValue(string key, string value, bool isUpdateBothMode = false)
        {
            EvlaViaSetting setting = new EvlaViaSetting();

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                setting = context.SLCSettings.Select(slcSetting => slcSetting).FirstOrDefault(p => p.Key == key && p.PCId == Config.License.CustomerPC.Id);
                if (setting == null)
                {
                    setting = new EvlaViaSetting();
                    setting.PCId = Config.License.CustomerPC.Id;
                    setting.CreatedDate = DateTime.UtcNow;
                    setting.CreatedByPC = Config.License.CustomerPC.Id;
                    context.SLCSettings.Add(setting);
                }
                UpdateKeyValue(setting, key, value, isUpdateBothMode);
                context.SaveChanges();
            }
        }

        internal static void SetValue(string key, string value)
        {
            EvlaViaSetting setting = new EvlaViaSetting();
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var dbSetting = context.SLCSettings.Select(slcSetting => slcSetting);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString()) dbSetting = dbSetting.Where(p => p.PCId == License.CustomerPC.Id);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString()) dbSetting = dbSetting.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString()) dbSetting = dbSetting.Where(p => p.CompanyId == License.CompanyId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString()) dbSetting = dbSetting.Where(p => p.GroupId == License.CustomerPC.GroupId);
                setting = dbSetting.FirstOrDefault(p => p.Key == key);
                if (setting == null)
                {
                    setting = new EvlaViaSetting();
                    if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString()) setting.PCId = License.CustomerPC.Id;
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString()) setting.SiteId = License.CustomerPC.CustomerSiteId;
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString()) setting.CompanyId = Config.License.CompanyId;
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString()) setting.GroupId = Config.License.CustomerPC.GroupId;
                    setting.CreatedDate = DateTime.UtcNow;
                    setting.CreatedByPC = Config.License.CustomerPC.Id;
                    context.SLCSettings.Add(setting);
                }
                setting.Key = key;
                setting.Value = value;
                setting.UpdatedDate = DateTime.UtcNow;
                setting.UpdatedByPC = License.CustomerPC.Id;
                context.SaveChanges();

            }
            setting = EvlaViaSettingList.FirstOrDefault(p => p.Key == key);
            if (setting == null)
            {
                setting = new EvlaViaSetting();
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString()) setting.PCId = License.CustomerPC.Id;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString()) setting.SiteId = License.CustomerPC.CustomerSiteId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString()) setting.CompanyId = Config.License.CompanyId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString()) setting.GroupId = Config.License.CustomerPC.GroupId;
                setting.CreatedDate = DateTime.UtcNow;
                setting.CreatedByPC = Config.License.CustomerPC.Id;
                EvlaViaSettingList.Add(setting);
            }
            setting.Key = key;
            setting.Value = value;
            setting.UpdatedDate = DateTime.UtcNow;
            setting.UpdatedByPC = Config.License.CustomerPC.Id;
        }

        internal static void SetKeyValue(string key, string value, bool isUpdateBothMode = false)
        {
            EvlaViaSetting setting = new EvlaViaSetting();
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var dbSetting = context.SLCSettings.Select(slcSetting => slcSetting);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString()) dbSetting = dbSetting.Where(p => p.PCId == License.CustomerPC.Id);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString()) dbSetting = dbSetting.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString()) dbSetting = dbSetting.Where(p => p.CompanyId == License.CompanyId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString()) dbSetting = dbSetting.Where(p => p.GroupId == License.CustomerPC.GroupId);
                setting = dbSetting.FirstOrDefault(p => p.Key == key);
                if (setting == null)
                {
                    setting = new EvlaViaSetting();
                    if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString()) setting.PCId = License.CustomerPC.Id;
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString()) setting.SiteId = License.CustomerPC.CustomerSiteId;
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString()) setting.CompanyId = Config.License.CompanyId;
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString()) setting.GroupId = Config.License.CustomerPC.GroupId;
                    setting.CreatedDate = DateTime.UtcNow;
                    setting.CreatedByPC = Config.License.CustomerPC.Id;
                    context.SLCSettings.Add(setting);
                }
                UpdateKeyValue(setting, key, value, isUpdateBothMode);
                context.SaveChanges();

            }
            setting = EvlaViaSettingList.FirstOrDefault(p => p.Key == key);
            if (setting == null)
            {
                setting = new EvlaViaSetting();
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString()) setting.PCId = License.CustomerPC.Id;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString()) setting.SiteId = License.CustomerPC.CustomerSiteId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString()) setting.CompanyId = Config.License.CompanyId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString()) setting.GroupId = Config.License.CustomerPC.GroupId;
                setting.CreatedDate = DateTime.UtcNow;
                setting.CreatedByPC = Config.License.CustomerPC.Id;
                EvlaViaSettingList.Add(setting);
            }
            UpdateKeyValue(setting, key, value, isUpdateBothMode);
        }

        private static void UpdateKeyValue(EvlaViaSetting setting, string key, string value, bool isUpdateBothMode = false)
        {
            setting.Key = key;
            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                if (Config.ERP.Syspro.Mode == SysproConfigMode.Delivery) setting.Value = value;
                else if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch) setting.AltValue1 = value;
                else setting.AltValue2 = value;
            }
            else if (Config.License.ERPName == ERPName.Syteline.ToString())
            {
                if (Config.ERP.Syteline.Mode == SytelineConfigMode.CO) setting.Value = value;
                else if (Config.ERP.Syteline.Mode == SytelineConfigMode.SRO) setting.AltValue1 = value;
                else setting.AltValue2 = value;
            }
            else if (Config.License.ERPName == ERPName.Prinetra.GetEnumDescription())
            {
                if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket) setting.Value = value;
                else setting.AltValue1 = value;
            }
            else
            {
                setting.Value = value;
            }

            if (isUpdateBothMode) setting.AltValue1 = setting.AltValue2 = setting.Value = value;

            setting.UpdatedDate = DateTime.UtcNow;
            setting.UpdatedByPC = Config.License.CustomerPC.Id;
        }

        public static bool SetFieldValue(string fieldName, string fieldValue)
        {
            const Int32 BufferSize = 500;
            try
            {
                int totalNoOfRows = 1;
                if (!string.IsNullOrWhiteSpace(fieldValue))
                {
                    totalNoOfRows = (int)Math.Ceiling((double)fieldValue.Length / BufferSize);
                }

                using (var slcdb = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    var dbSetting = slcdb.SLCSettings.Select(setting => setting);
                    if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString()) dbSetting = dbSetting.Where(p => p.PCId == License.CustomerPC.Id);
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString()) dbSetting = dbSetting.Where(p => p.SiteId == License.CustomerPC.CustomerSiteId);
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString()) dbSetting = dbSetting.Where(p => p.CompanyId == License.CompanyId);
                    else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString()) dbSetting = dbSetting.Where(p => p.GroupId == License.CustomerPC.GroupId);
                    dbSetting = dbSetting.Where(p => p.Key == fieldName || p.Key.StartsWith(fieldName + "#"));
                    var remove = dbSetting.ToList();
                    if (remove.Count > 0)
                    {
                        slcdb.SLCSettings.RemoveRange(remove);
                        slcdb.SaveChanges();
                    }

                    int index = 0;
                    for (int i = 0; i < totalNoOfRows; i++)
                    {
                        EvlaViaSetting itemToAdd = new EvlaViaSetting();
                        if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString()) itemToAdd.PCId = License.CustomerPC.Id;
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString()) itemToAdd.SiteId = License.CustomerPC.CustomerSiteId;
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString()) itemToAdd.CompanyId = Config.License.CompanyId;
                        else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString()) itemToAdd.GroupId = Config.License.CustomerPC.GroupId;

                        itemToAdd.Key = totalNoOfRows > 1 ? string.Format("{0}#{1}", fieldName, i) : fieldName;
                        itemToAdd.Value = fieldValue.Substring(index, Math.Min(BufferSize, fieldValue.Length - index));
                        itemToAdd.CreatedDate = DateTime.UtcNow;
                        itemToAdd.CreatedByPC = Config.License.CustomerPC.Id;
                        itemToAdd.UpdatedDate = DateTime.UtcNow;
                        itemToAdd.UpdatedByPC = Config.License.CustomerPC.Id;
                        slcdb.SLCSettings.Add(itemToAdd);
                        index += BufferSize;
                    }
                    slcdb.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "SetFieldValue");
            }
            return false;
        }
    }
}

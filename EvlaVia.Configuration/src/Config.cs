using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.AspNet.SignalR.Client;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration.Cache;
using EvlaVia.Configuration.Carrier;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.EvlaViaDB;
using EvlaVia.Configuration.ERP;
using EvlaVia.Configuration.Models.Pack;
using EvlaVia.Configuration.Repository;
using EvlaVia.Configuration.SystemSetup;
using EvlaVia.Helpers;

using System.Windows.Controls;

namespace EvlaVia.Configuration
{
    public static partial class Config
    {
        public static dynamic Heading { get; set; }

        // Thread-local override: a caller may set Config.Pack so that its own flow
        // reads and writes its own PackConfig.
        // Falls back to the shared instance when no override has been set.
        private static readonly PackConfig _sharedPack = new PackConfig();
        private static readonly AsyncLocal<PackConfig> _packOverride = new AsyncLocal<PackConfig>();
        public static PackConfig Pack
        {
            get => _packOverride.Value ?? _sharedPack;
            set => _packOverride.Value = value;
        }
        private static readonly object transactionLock = new object();
        private static readonly object formulaLock = new object();
        private static volatile List<EvlaViaSetting> EvlaViaSettingList = new List<EvlaViaSetting>();
        public static volatile List<Formula> FormulaList = new List<Formula>();
        public static volatile List<EvlaViaClass> EvlaViaClassList = new List<EvlaViaClass>();
        public static ERPDataSource SLCDataSource = new ERPDataSource();
        private static bool isTransactionInProgress = false;
        private static bool isBackgroundThreadFormulaInProgress = false;

        static Config()
        {
            DefaultSettings = new DefaultSettings();
            ApplicationInfo = new ApplicationInfo();
            License = new LicenseConfig();
            SystemSetup = new SystemSetupConfig();
            Carrier = new CarrierConfig();
            ERP = new ERPConfig();
            EvlaViaCache = new EvlaViaCache();
        }

        public static EvlaViaCache EvlaViaCache { get; set; }

        public static SystemSetupConfig SystemSetup { get; set; }

        public static CarrierConfig Carrier { get; set; }

        public static ERPConfig ERP { get; set; }

        public static DefaultSettings DefaultSettings { get; set; }

        public static ApplicationInfo ApplicationInfo { get; set; }

        public static LicenseConfig License { get; set; }

        public static Assembly FormulasAssembly { get; set; }

        public static bool FormulasCompilationFailed { get; set; }

        public static AutoResetEvent CancelUIDispatcherFormula { get; set; } = new AutoResetEvent(false);
        public static AutoResetEvent CancelIndependentThreadFormula { get; set; } = new AutoResetEvent(false);

        private static int _isConfigurationAccess;
        public static bool IsConfigurationAccess
        {
            get => Volatile.Read(ref _isConfigurationAccess) != 0;
            set => Volatile.Write(ref _isConfigurationAccess, value ? 1 : 0);
        }

        public static LogLoadSetting LogLoadSetting { get; set; }

        public static HubConnection Connection { get; set; }
        public static IHubProxy HubProxy { get; set; }

        // Reflection metadata cache used when removing duplicate records.
        private static readonly HashSet<string> _dedupIgnoredFields =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "Id", "CreatedDate", "UpdatedDate", "CreatedByPC", "UpdatedByPC", "CreatedByUser", "UpdatedByUser" };
        private static readonly System.Collections.Generic.Dictionary<Type, PropertyInfo[]> _dedupKeyProperties =
            new System.Collections.Generic.Dictionary<Type, PropertyInfo[]>();
        private static readonly System.Collections.Generic.Dictionary<string, PropertyInfo> _dedupNamedProperties =
            new System.Collections.Generic.Dictionary<string, PropertyInfo>();
        private static readonly object _dedupReflectionLock = new object();

        public static bool IsTransactionInProgress
        {
            get
            {
                lock (transactionLock)
                {
                    return isTransactionInProgress;
                }
            }
            set
            {
                lock (transactionLock)
                {
                    isTransactionInProgress = value;
                }
            }
        }

        public static bool IsBackgroundThreadFormulaInProgress
        {
            get
            {
                lock (formulaLock)
                {
                    return isBackgroundThreadFormulaInProgress;
                }
            }
            set
            {
                lock (formulaLock)
                {
                    isBackgroundThreadFormulaInProgress = value;
                }
            }
        }

        /// <summary>
        /// load settings from database
        /// </summary>
        public static void LoadSettings()
        {
            //first remove duplicate records
            RemoveDuplicateRecords();

            using (var c = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                EvlaViaSettingList = GetSettingsByMode(Config.License.CustomerPC.ConfigMode);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    FormulaList = c.Formulas.Include(p => p.FormulaDocuments).Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    FormulaList = c.Formulas.Include(p => p.FormulaDocuments).Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    FormulaList = c.Formulas.Include(p => p.FormulaDocuments).Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    FormulaList = c.Formulas.Include(p => p.FormulaDocuments).Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                }

                LoadClasses();
                ERP.EvlaViaCentral.CustomerReporting.PackingSlips = new CustomerReportingRepository().GetDocumentsByType(SLCDocumentType.PACKINGSLIP.ToString());
                ERP.EvlaViaCentral.CustomerReporting.ConsolidatedEmails = new CustomerReportingRepository().GetDocumentsByType(SLCDocumentType.EndOfDay.ToString());
                try
                {
                    ScreenAutomationHelper.DefaultLibrary = Config.SystemSetup.AdminOptions.ScreenAutomationAPI;
                }
                catch (Exception e)
                {
                    LogHelper.LogMessage($"LoadSettings(): could not apply the screen automation library: { e.Message }");
                }
            }

            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                var repLogLoadSetting = new LogSettingRepository();
                var logLoadSetting = new LogLoadSetting
                {
                    PCId = Config.License.CustomerPC.Id,
                    LastReadDate = DateTime.UtcNow,
                    ConfigMode = Config.License.CustomerPC.ConfigMode
                };

                repLogLoadSetting.InsertUpdateLogLoadSetting(logLoadSetting);
                // set the static object
                LogLoadSetting = logLoadSetting;
            }
        }

        /// <summary>
        /// load settings from database
        /// </summary>
        public static List<EvlaViaSetting> GetSettingsByMode(string mode, int groupId = 0)
        {
            using (var c = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                if (mode == ConfigMode.PC.ToString())
                {
                    return c.SLCSettings.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                }
                else if (mode == ConfigMode.Site.ToString())
                {
                    return c.SLCSettings.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                }
                else if (mode == ConfigMode.Company.ToString())
                {
                    return c.SLCSettings.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                }
                else if (mode == ConfigMode.Group.ToString())
                {
                    if (groupId != 0)
                    {
                        return c.SLCSettings.Where(p => p.GroupId == groupId).ToList();
                    }
                    else
                    {
                        return c.SLCSettings.Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                    }
                }
            }
            return new List<EvlaViaSetting>();
        }

        public static void LoadFormulasAndClasses()
        {
            using (var c = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    FormulaList = c.Formulas.Include(p => p.FormulaDocuments).Where(p => p.PCId == Config.License.CustomerPC.Id).OrderBy(o => o.FormulaOrder).ToList();
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    FormulaList = c.Formulas.Include(p => p.FormulaDocuments).Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).OrderBy(o => o.FormulaOrder).ToList();
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    FormulaList = c.Formulas.Include(p => p.FormulaDocuments).Where(p => p.CompanyId == Config.License.CompanyId).OrderBy(o => o.FormulaOrder).ToList();
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    FormulaList = c.Formulas.Include(p => p.FormulaDocuments).Where(p => p.GroupId == Config.License.CustomerPC.GroupId).OrderBy(o => o.FormulaOrder).ToList();
                }
                LoadClasses();
            }
        }

        public static void LoadClasses()
        {
            using (var c = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                if (License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    var classList = c.EvlaViaClasses;
                    EvlaViaClassList = classList.Where(p => p.PCId == Config.License.CustomerPC.Id).ToList();
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    var classList = c.EvlaViaClasses;
                    EvlaViaClassList = classList.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList();
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    var classList = c.EvlaViaClasses;
                    EvlaViaClassList = classList.Where(p => p.CompanyId == Config.License.CompanyId).ToList();
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    var classList = c.EvlaViaClasses;
                    EvlaViaClassList = classList.Where(p => p.GroupId == Config.License.CustomerPC.GroupId).ToList();
                }
            }
        }

        #region Private Method

        /// <summary>
        /// get setting by key from the loaded list
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns>value</returns>
        internal static string GetValue(string key, string defaultValue)
        {
            var settingItem = EvlaViaSettingList.FirstOrDefault(p => p.Key == key);

            if (settingItem == null)
            {
                return defaultValue;
            }

            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch)
                {
                    return settingItem.AltValue1 ?? defaultValue;
                }
                else if (Config.ERP.Syspro.Mode == SysproConfigMode.Return)
                {
                    return settingItem.AltValue2 ?? defaultValue;
                }
                else
                {
                    return settingItem.Value ?? defaultValue;
                }
            }
            else if (Config.License.ERPName == ERPName.Syteline.ToString())
            {
                if (Config.ERP.Syteline.Mode == SytelineConfigMode.CO)
                {
                    return settingItem.Value ?? defaultValue;
                }
                else if (Config.ERP.Syteline.Mode == SytelineConfigMode.SRO)
                {
                    return settingItem.AltValue1 ?? defaultValue;
                }
                else
                {
                    return settingItem.AltValue2 ?? defaultValue;
                }
            }
            else if (Config.License.ERPName == ERPName.Prinetra.GetEnumDescription())
            {
                if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket)
                {
                    return settingItem.Value ?? defaultValue;
                }
                else
                {
                    return settingItem.AltValue1 ?? defaultValue;
                }
            }
            return settingItem.Value ?? defaultValue;
        }

        /// <summary>
        /// get setting by key from the loaded list
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns>value</returns>
        internal static string GetKeyValue(string key, string defaultValue)
        {
            var settingItem = EvlaViaSettingList.FirstOrDefault(p => p.Key == key);
            if (settingItem == null)
            {
                return defaultValue;
            }

            // Use the actual configured ERP name and specific mode to determine which column
            // holds the value. An empty target column yields the default value.
            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch)
                    return !string.IsNullOrWhiteSpace(settingItem.AltValue1) ? settingItem.AltValue1 : defaultValue;
                else if (Config.ERP.Syspro.Mode == SysproConfigMode.Return)
                    return !string.IsNullOrWhiteSpace(settingItem.AltValue2) ? settingItem.AltValue2 : defaultValue;
                else
                    return !string.IsNullOrWhiteSpace(settingItem.Value) ? settingItem.Value : defaultValue;
            }
            else if (Config.License.ERPName == ERPName.Syteline.ToString())
            {
                if (Config.ERP.Syteline.Mode == SytelineConfigMode.CO)
                    return !string.IsNullOrWhiteSpace(settingItem.Value) ? settingItem.Value : defaultValue;
                else if (Config.ERP.Syteline.Mode == SytelineConfigMode.SRO)
                    return !string.IsNullOrWhiteSpace(settingItem.AltValue1) ? settingItem.AltValue1 : defaultValue;
                else
                    return !string.IsNullOrWhiteSpace(settingItem.AltValue2) ? settingItem.AltValue2 : defaultValue;
            }
            else if (Config.License.ERPName == ERPName.Prinetra.GetEnumDescription())
            {
                if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket)
                    return settingItem.Value ?? defaultValue;
                else
                    return settingItem.AltValue1 ?? defaultValue;
            }
            return !string.IsNullOrWhiteSpace(settingItem.Value) ? settingItem.Value : defaultValue;
        }
        #endregion
    }
}

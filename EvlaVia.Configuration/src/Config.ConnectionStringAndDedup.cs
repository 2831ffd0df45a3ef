using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Text;
using EvlaVia.Common.Models;
using System.Data.Entity.Infrastructure.Interception;
using EvlaVia.Configuration.Repository;
using EvlaVia.Configuration.Entities;
using System.Security.Cryptography;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Reflection.Emit;
using System.Data.Entity.Validation;
using EvlaViaDynaChangeRules.Models;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;
using System.Security.AccessControl;
using Microsoft.AspNet.SignalR.Client;
using System.Linq.Dynamic.Core;
using System.Data.Common;
using Microsoft.Data.SqlClient.Server;
using System.Security.Permissions;
using System.ComponentModel;
using SQLite.CodeFirst;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.Remoting.Services;

namespace EvlaVia.Configuration
{
    public class ConnectionString
    {
        static string _evlaViaDB = "";
        public static string EvlaViaDB
        {
            get
            {
                if (Config.License == null || Config.License.EvlaViaDataSources.Count == 0) { return ""; }
                return Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary)?.ConnectionString();
            }
        }

        internal static string EvlaViaIn { get { return SQLitePath.In; } }
        internal static string EvlaViaOut { get { return SQLitePath.Out; } }
        internal static string GetConnection(string dbPath) { return dbPath; }
        internal static string EvlaViaBackupEntities { get { return SQLitePath.Backup_Destination; } }
        public static string TempConfiguration { get { return SQLitePath.TempConfig; } }

        public static string GetConfigOdbcConnection()
        {
            return "DRIVER=SQLite3 ODBC Driver;" + $@"Database={SQLitePath.Config}; LongNames=0;Timeout=1000;NoTXN=0;SyncPragma=NORMAL;StepAPI=0;";
        }
    }

    public static partial class Config
    {
        #region Public methods

        /// <summary>
        /// Remaps DataSourceId references (Formula.DataSourceId, ReportDataSource.DataSourceId) from
        /// old ERPDataSource Ids to new ERPDataSource Ids after deduplication.
        /// </summary>
        internal static void RemapDataSourceReferences(
            EvlaViaDBContext context,
            List<long> oldDataSourceIds,
            List<ERPDataSource> dataSources,
            List<Formula> formulas,
            List<ReportDataSource> reportDataSources)
        {
            var idMap = BuildDataSourceIdMap(oldDataSourceIds, dataSources);
            if (idMap.Count == 0) { return; }

            bool hasChanges = false;

            foreach (var formula in formulas)
            {
                hasChanges |= TryRemapDataSourceId(formula.DataSourceId, idMap, v => formula.DataSourceId = v);
            }

            foreach (var rds in reportDataSources)
            {
                hasChanges |= TryRemapDataSourceId(rds.DataSourceId, idMap, v => rds.DataSourceId = v);
            }

            if (hasChanges) { context.SaveChanges(); }
        }

        /// <summary>
        /// Maps old ERPDataSource IDs (before dedup) to new IDs (after dedup) by position.
        /// </summary>
        private static Dictionary<int, int> BuildDataSourceIdMap(
            List<long> oldDataSourceIds, List<ERPDataSource> dataSources)
        {
            var idMap = new Dictionary<int, int>();
            if (oldDataSourceIds == null || dataSources == null) { return idMap; }

            var count = Math.Min(oldDataSourceIds.Count, dataSources.Count);
            for (int i = 0; i < count; i++)
            {
                var oldId = (int)oldDataSourceIds[i];
                var newId = dataSources[i].Id;
                if (oldId > 0 && newId > 0 && oldId != newId && !idMap.ContainsKey(oldId))
                {
                    idMap[oldId] = newId;
                }
            }

            return idMap;
        }

        /// <summary>
        /// Checks if the current value references a non-existent datasource and remaps it.
        /// </summary>
        private static bool TryRemapDataSourceId(int? currentValue, Dictionary<int, int> idMap, Action<int?> assign)
        {
            if (!currentValue.HasValue || currentValue.Value <= 0) { return false; }
            if (!idMap.TryGetValue(currentValue.Value, out var mappedId)) { return false; }

            assign(mappedId);
            return true;
        }

        /// <summary>
        /// Remove exact duplicate records across ERP configuration tables while preserving
        /// referential integrity. Duplicate formulas are removed together with their documents,
        /// and data source references are remapped to the surviving data source.
        /// </summary>
        /// <returns>Total number of duplicate rows removed.</returns>
        public static int RemoveDuplicateRecords()
        {
            int totalDeleted = 0;

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    try
                    {
                        //Formulas are handled first so the documents of duplicate
                        //Formula rows are removed together with them.
                        totalDeleted += RemoveDuplicateFormulas(context);

                        totalDeleted += RemoveDuplicates<Account>(context);
                        totalDeleted += RemoveDuplicates<ApiAccount>(context);
                        totalDeleted += RemoveDuplicates<FromAddCarrierAcct>(context);
                        totalDeleted += RemoveDuplicates<CarrierMatch>(context);
                        totalDeleted += RemoveDuplicates<ERPCountryCode>(context);
                        totalDeleted += RemoveDuplicates<FormulaCategory>(context);
                        totalDeleted += RemoveDuplicates<FromAddress>(context);
                        totalDeleted += RemoveDuplicates<Package>(context);
                        totalDeleted += RemoveDuplicates<Profile>(context);
                        totalDeleted += RemoveDuplicates<EvlaViaSetting>(context);
                        totalDeleted += RemoveDuplicates<CustomerReporting>(context);
                        totalDeleted += RemoveDuplicateDataSources(context);
                        totalDeleted += RemoveDuplicates<TabSetting>(context);
                        totalDeleted += RemoveDuplicates<AutoPickAndShip>(context);
                        totalDeleted += RemoveDuplicates<EODCustomField>(context);
                        totalDeleted += RemoveDuplicates<PopupMessage>(context);
                        totalDeleted += RemoveDuplicates<RateShopPackageType>(context);
                        totalDeleted += RemoveDuplicates<DocumentParameter>(context);
                        totalDeleted += RemoveDuplicates<ReportDataSource>(context);
                        totalDeleted += RemoveDuplicates<ShipmentIndicator>(context);
                        totalDeleted += RemoveDuplicates<P21CloudUserDefinedField>(context);
                        totalDeleted += RemoveDuplicates<IndependentThread>(context);
                        totalDeleted += RemoveDuplicates<Importer>(context);
                        totalDeleted += RemoveDuplicates<UspsRole>(context);
                        totalDeleted += RemoveDuplicates<EvlaViaClass>(context);
                        totalDeleted += RemoveDuplicates<Currency>(context);

                        context.SaveChanges();
                        transaction.Commit();
                    }
                    catch
                    {
                        transaction.Rollback();
                        throw;
                    }
                }
            }

            return totalDeleted;
        }

        /// <summary>
        /// Removes duplicate rows for the entity type (bulk), keeping the most recent record per duplicate group.
        /// Returns the count of rows removed.
        /// </summary>
        private static int RemoveDuplicates<T>(EvlaViaDBContext context)
            where T : class
        {
            var dbSet = context.Set<T>();
            var all = dbSet.ToList();

            if (all.Count < 2) { return 0; }

            var deletedCount = 0;

            foreach (var group in all.GroupBy(r => GetDedupKey(r)))
            {
                if (!group.Skip(1).Any())
                {
                    continue;
                }

                var duplicates = group
                    .OrderByDescending(r => GetDateValue(r, "UpdatedDate"))
                    .ThenByDescending(r => GetDateValue(r, "CreatedDate"))
                    .ThenByDescending(r => GetIdValue(r))
                    .Skip(1)
                    .ToList();

                if (duplicates.Count > 0)
                {
                    dbSet.RemoveRange(duplicates);
                    deletedCount += duplicates.Count;
                }
            }

            return deletedCount;
        }

        /// <summary>
        /// Removes duplicate ERPDataSource rows, keeping the most recent record per duplicate group.
        /// </summary>
        private static int RemoveDuplicateDataSources(EvlaViaDBContext context)
        {
            var dbSet = context.Set<ERPDataSource>();
            var all = dbSet.ToList();
            if (all.Count < 2) { return 0; }

            var duplicateDataSources = new List<ERPDataSource>();
            var idMap = new Dictionary<int, int>();
            foreach (var group in all.GroupBy(r => GetDedupKey(r)))
            {
                if (group.Skip(1).Any() == false)
                {
                    continue;
                }

                var sorted = group
                    .OrderByDescending(r => GetDateValue(r, "UpdatedDate"))
                    .ThenByDescending(r => GetDateValue(r, "CreatedDate"))
                    .ThenByDescending(r => GetIdValue(r))
                    .ToList();

                var survivor = sorted.First();
                foreach (var duplicate in sorted.Skip(1))
                {
                    duplicateDataSources.Add(duplicate);
                    if (duplicate.Id != survivor.Id && !idMap.ContainsKey(duplicate.Id))
                    {
                        idMap.Add(duplicate.Id, survivor.Id);
                    }
                }
            }

            if (duplicateDataSources.Count == 0) { return 0; }

            if (idMap.Count > 0)
            {
                foreach (var formula in context.Set<Formula>().ToList())
                {
                    TryRemapDataSourceId(formula.DataSourceId, idMap, v => formula.DataSourceId = v);
                }

                foreach (var rds in context.Set<ReportDataSource>().ToList())
                {
                    TryRemapDataSourceId(rds.DataSourceId, idMap, v => rds.DataSourceId = v);
                }
            }

            dbSet.RemoveRange(duplicateDataSources);
            return duplicateDataSources.Count;
        }

        /// <summary>
        /// Removes duplicate Formula rows, keeping the most recent record per duplicate group,
        /// and deletes the documents that belong to the removed formulas.
        /// </summary>
        private static int RemoveDuplicateFormulas(EvlaViaDBContext context)
        {
            var dbSet = context.Set<Formula>();
            var all = dbSet.ToList();
            if (all.Count < 2) { return 0; }

            var duplicateFormulas = new List<Formula>();
            foreach (var group in all.GroupBy(r => GetDedupKey(r)))
            {
                if (group.Skip(1).Any() == false)
                {
                    continue;
                }

                var sorted = group
                    .OrderByDescending(r => GetDateValue(r, "UpdatedDate"))
                    .ThenByDescending(r => GetDateValue(r, "CreatedDate"))
                    .ThenByDescending(r => GetIdValue(r))
                    .ToList();

                duplicateFormulas.AddRange(sorted.Skip(1));
            }

            if (duplicateFormulas.Count == 0) { return 0; }

            var deleteIds = new HashSet<long>(duplicateFormulas.Select(f => GetIdValue(f)));
            var docDbSet = context.Set<FormulaDocument>();
            var formulaIdProperty = GetDedupNamedProperty(typeof(FormulaDocument), "Formula_Id");
            var duplicateDocs = docDbSet.ToList()
                .Where(d =>
                {
                    var value = formulaIdProperty?.GetValue(d);
                    return value != null && deleteIds.Contains(Convert.ToInt64(value));
                })
                .ToList();

            if (duplicateDocs.Count > 0) { docDbSet.RemoveRange(duplicateDocs); }

            dbSet.RemoveRange(duplicateFormulas);
            return duplicateFormulas.Count;
        }

        /// <summary>
        /// Caches reflected key properties so generic duplicate cleanup remains fast across
        /// the many EvlaVia configuration entity types.
        /// </summary>
        private static PropertyInfo[] GetDedupKeyProperties(Type type)
        {
            lock (_dedupReflectionLock)
            {
                if (!_dedupKeyProperties.TryGetValue(type, out var properties))
                {
                    properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(p => p.CanRead
                            && p.GetIndexParameters().Length == 0
                            && !_dedupIgnoredFields.Contains(p.Name)
                            && IsSimpleType(p.PropertyType))
                        .OrderBy(p => p.Name)
                        .ToArray();
                    _dedupKeyProperties.Add(type, properties);
                }

                return properties;
            }
        }

        /// <summary>
        /// Caches named entity properties (for example Id or UpdatedDate) used during duplicate cleanup.
        /// </summary>
        private static PropertyInfo GetDedupNamedProperty(Type type, string propertyName)
        {
            var key = type.FullName + "." + propertyName;
            lock (_dedupReflectionLock)
            {
                if (!_dedupNamedProperties.TryGetValue(key, out var property))
                {
                    property = type.GetProperty(propertyName);
                    _dedupNamedProperties.Add(key, property);
                }

                return property;
            }
        }

        private static string GetDedupKey<T>(T entity)
        {
            if (entity is EvlaViaSetting setting)
            {
                return string.Join("|",
                    "FieldName=" + setting.Key,
                    $"PCId={setting.PCId}",
                    $"CompanyId={setting.CompanyId}",
                    $"SiteId={setting.SiteId}",
                    $"GroupId={setting.GroupId}");
            }

            var key = new StringBuilder();
            foreach (var prop in GetDedupKeyProperties(typeof(T)))
            {
                if (key.Length > 0) { key.Append('|'); }

                var value = prop.GetValue(entity);
                key.Append(prop.Name).Append('=').Append(value == null ? "<null>" : value.ToString());
            }

            return key.ToString();
        }

        private static DateTime GetDateValue<T>(T entity, string propertyName)
        {
            var prop = GetDedupNamedProperty(typeof(T), propertyName);
            if (prop == null) { return DateTime.MinValue; }

            var value = prop.GetValue(entity);
            return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        private static long GetIdValue<T>(T entity)
        {
            var prop = GetDedupNamedProperty(typeof(T), "Id");
            if (prop == null) { return 0; }

            var value = prop.GetValue(entity);
            if (value == null) { return 0; }

            try { return Convert.ToInt64(value); }
            catch { return 0; }
        }

        private static bool IsSimpleType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive
                || type.IsEnum
                || type == typeof(string)
                || type == typeof(decimal)
                || type == typeof(DateTime)
                || type == typeof(DateTimeOffset)
                || type == typeof(TimeSpan)
                || type == typeof(Guid);
        }

        /// <summary>
        /// Gets or sets whether the test data source is used, stored in the UseTestEvlaViaDataSource setting.
        /// </summary>
        public static bool IsUseTestEvlaViaDataSource
        {

            get
            {
                var hasTestEvlaViaSource = Config.GetKeyValue("UseTestEvlaViaDataSource", "");
                if (string.IsNullOrWhiteSpace(hasTestEvlaViaSource)) { return false; }
                else
                {
                    if (hasTestEvlaViaSource.ToLower() == "true") { return true; }
                    else { return false; }
                }
            }

            set 
            {
                Config.SetKeyValue("UseTestEvlaViaDataSource", value.ToString(), false);
            }
        }


        public static LicenseConfig TempLicense
        {
            get
            {
                var license = new LicenseConfig();
                license.HasPurolator_U = true;
                license.HasUPS = true;
                license.HasBanyan = true;
                license.HasFedEx = true;
                license.ERPName = ERPName.None.ToString();
                license.HasUSPStampDotCom = true;
                license.CountryName = "United States";
                license.SerialKey = "bypass";

                return license;
            }
        }
        #endregion
    }
}

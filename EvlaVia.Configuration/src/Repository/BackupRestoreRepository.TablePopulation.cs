using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Configuration;
using System.Linq;
using System.Collections.Concurrent;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Repository
{
    public partial class BackupRestoreRepository
    {
        public List<object> PopulateTable(List<BackupData> lstBackupData, Type entityType, string tableNames)
        {
            List<object> lstData = new List<object>();
            string[] tableArray = tableNames.Split(',');
            for (int i = 0; i < tableArray.Length; i++)
            {
                string tableName = tableArray[i];
                var rowList = lstBackupData.Where(t => t.TableName == tableName).ToList()
                                           .GroupBy(p => p.PrimaryKey)
                                           .Select(group => new { group.Key, Data = group.ToList() })
                                           .ToList();
                for (int j = 0; j < rowList.Count; j++)
                {
                    object obj = Activator.CreateInstance(entityType);
                    PopulateObject(rowList[j].Data, obj);
                    if (obj is ERPDataSource)
                    {
                        AdjustERPDataSources(obj as ERPDataSource, rowList[j].Data);
                    }
                    lstData.Add(obj);
                }
            }
            return lstData;
        }

        private void AdjustERPDataSources(ERPDataSource erpDataSource, List<BackupData> rowData)
        {
            var hasSelectApiOrderRoute = rowData.Any(p => p.FieldName == "IsPrimary" && p.FieldValue == "True");
            var hasSelectEndOfDay = rowData.Any(p => p.FieldName == "IsEndOfDay" && p.FieldValue == "True");
            var hasPostTransactionScript = rowData.Any(p => p.FieldName == "IsPostTransactionScript" && p.FieldValue == "True");
            var hasERP = rowData.Any(p => p.FieldName == "IsERP" && p.FieldValue == "True");
            var isNewBackupFile = rowData.Any(p => p.FieldName == "DataSourceType");
            if (isNewBackupFile == true)
                return;
            if (hasSelectApiOrderRoute == true)
            {
                erpDataSource.DataSourceType = Convert.ToInt32(ERPDataSourceType.ERPApi);
                erpDataSource.IsPrimary = true;
            }
            else if (hasERP == true &&
                     hasSelectApiOrderRoute == false &&
                     hasSelectEndOfDay == false &&
                     hasPostTransactionScript == false)
            {
                erpDataSource.DataSourceType = Convert.ToInt32(ERPDataSourceType.ERPApi);
                erpDataSource.IsPrimary = false;
            }
            else if (hasSelectEndOfDay == true)
            {
                erpDataSource.DataSourceType = Convert.ToInt32(ERPDataSourceType.SQLMountPath);
                erpDataSource.IsPrimary = true;
            }
            else if (hasPostTransactionScript == true)
            {
                erpDataSource.DataSourceType = Convert.ToInt32(ERPDataSourceType.PostTransaction);
                erpDataSource.IsPrimary = false;
            }
        }
        #region Generate Model

        private static Dictionary<string, System.Reflection.PropertyInfo> GetPropertyMap(Type type)
        {
            lock (propertyCacheLock)
            {
                if (!propertyCache.TryGetValue(type, out var map))
                {
                    map = new Dictionary<string, System.Reflection.PropertyInfo>();
                    foreach (var p in type.GetProperties())
                    {
                        if (!map.ContainsKey(p.Name))
                            map.Add(p.Name, p);
                    }
                    propertyCache.Add(type, map);
                }
                return map;
            }
        }

        private void PopulateObject(List<BackupData> rowData, object obj)
        {
            var propertyMap = GetPropertyMap(obj.GetType());
            foreach (var item in rowData)
            {
                var propertyName = item.FieldName.Replace("DeliveryValue", "Value").Replace("DispatchValue", "AltValue1");
                propertyMap.TryGetValue(propertyName, out var propertyInfo);
                if (propertyInfo == null)
                    continue;
                if (item.FieldValue == "" && propertyInfo.PropertyType.Name != "String")
                    continue;
                if (propertyName == "IsRunning")
                {
                    if (item.FieldValue == "0")
                        item.FieldValue = "false";
                    else if (item.FieldValue == "1")
                        item.FieldValue = "true";
                }
                propertyInfo.SetValue(obj, ChangeType(item.FieldValue, propertyInfo.PropertyType));
            }
        }

        private object ChangeType(object value, Type conversion)
        {
            Type t = conversion;
            if (t.IsGenericType && t.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                if (value == null)
                {
                    return null;
                }

                t = Nullable.GetUnderlyingType(t);
            }

            return Convert.ChangeType(value, t);
        }

        #endregion
    }
}

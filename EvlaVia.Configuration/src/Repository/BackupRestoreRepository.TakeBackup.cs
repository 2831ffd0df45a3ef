using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository.SQLite;

namespace EvlaVia.Configuration.Repository
{
    /// <summary>
    /// Taking a backup of this scope's configuration rows into Backup/BackupData of EvlaViaDB
    /// (the tables of BackupRestoreRepository_SQLite, with its filters).
    /// </summary>
    public partial class BackupRestoreRepository
    {
        public long TakeSqliteBackup(string version, string backupName, string notes, ref int rowId)
        {
            long backupId = Insert(new Backup { Name = backupName, Notes = notes, Version = version, CreatedDate = DateTime.Now });
            var backupDatas = new List<BackupData>();

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                DbConnection connection = context.Database.Connection;
                DbProviderFactory factory = DbProviderFactories.GetFactory(connection);
                foreach (var table in new BackupRestoreRepository_SQLite().lstConfigTable)
                {
                    using (DbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "select * from " + table.TableName + " where " + ScopeFilter(command);
                        if (table.TableName == "ERPCountryCode")
                        {
                            command.CommandText += " and (IsEvlavia is null or IsEvlavia <> 1)";
                        }
                        else if (table.TableName == "FormulaCategory" || table.TableName == "Formula")
                        {
                            var type = command.CreateParameter();
                            type.ParameterName = "@type";
                            type.Value = table.TableName == "Formula" ? FormulaType.UserDefined.ToString() : FormulaCategoryType.UserDefined.ToString();
                            command.Parameters.Add(type);
                            command.CommandText += table.TableName == "Formula" ? " and FormulaType = @type" : " and Type = @type";
                        }

                        var dataTable = new DataTable();
                        using (DbDataAdapter adapter = factory.CreateDataAdapter())
                        {
                            adapter.SelectCommand = command;
                            adapter.Fill(dataTable);
                        }

                        foreach (DataRow row in dataTable.Rows)
                        {
                            var primaryValue = dataTable.Columns.Contains(table.PrimaryKey) && !row.IsNull(table.PrimaryKey) ? row[table.PrimaryKey].ToString() : "";
                            foreach (DataColumn column in dataTable.Columns)
                            {
                                if (row.IsNull(column))
                                {
                                    continue;
                                }
                                backupDatas.Add(new BackupData
                                {
                                    Id = rowId++,
                                    Backup_Id = backupId,
                                    TableName = table.TableName,
                                    PrimaryKey = primaryValue,
                                    FieldName = column.ColumnName,
                                    FieldValue = row[column].ToString()
                                });
                            }
                        }
                    }
                }
            }

            InsertBackupData(backupDatas);
            return backupId;
        }

        public bool IsBackupExist(string backupName)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.Backups.Any(p => p.Name == backupName);
            }
        }

        private static string ScopeFilter(DbCommand command)
        {
            var scope = command.CreateParameter();
            scope.ParameterName = "@scope";
            command.Parameters.Add(scope);

            var mode = Config.License.CustomerPC.ConfigMode;
            if (mode == ConfigMode.Site.ToString())
            {
                scope.Value = Config.License.CustomerPC.CustomerSiteId;
                return "SiteId = @scope";
            }
            if (mode == ConfigMode.Company.ToString())
            {
                scope.Value = Config.License.CompanyId;
                return "CompanyId = @scope";
            }
            if (mode == ConfigMode.Group.ToString())
            {
                scope.Value = Config.License.CustomerPC.GroupId;
                return "GroupId = @scope";
            }
            scope.Value = Config.License.CustomerPC.Id;
            return "PCId = @scope";
        }

        private static DataTable CreateBackupDataTable()
        {
            var table = new DataTable("BackupData");
            table.Columns.Add("Id", typeof(long));
            table.Columns.Add("Backup_Id", typeof(long));
            table.Columns.Add("TableName", typeof(string));
            table.Columns.Add("PrimaryKey", typeof(string));
            table.Columns.Add("FieldName", typeof(string));
            table.Columns.Add("FieldValue", typeof(string));
            return table;
        }

        private static void BulkInsertBackupData(SqlConnection sqlConnection, DataTable backupDataTable)
        {
            using (var bulkCopy = new SqlBulkCopy(sqlConnection))
            {
                bulkCopy.DestinationTableName = "BackupData";
                foreach (DataColumn column in backupDataTable.Columns)
                {
                    bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }
                bulkCopy.WriteToServer(backupDataTable);
            }
        }
    }
}

using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Models;
using EvlaVia.Common.Enums;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Data.SQLite;

namespace EvlaVia.Configuration.Repository
{
	public partial class BackupRestoreRepository
	{
		public void ExecuteSQL(string SQL)
		{
			try
			{
				using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
				{
					context.Database.ExecuteSqlCommand(SQL);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public long Insert(Backup backup)
		{
			using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
			{
				backup.PCId = Config.License.CustomerPC.Id;
				context.Backups.Add(backup);
				context.SaveChanges();
				return backup.Id;
			}
		}

		public void InsertBackupData(List<BackupData> backupDatas)
		{
			if (backupDatas != null && backupDatas.Count > 0)
			{
				using (DataTable backupDataTable = CreateBackupDataTable())
				{
					// Preenche o DataTable
					foreach (var item in backupDatas)
					{
						backupDataTable.Rows.Add(item.Id, item.Backup_Id, item.TableName, item.PrimaryKey, item.FieldName, item.FieldValue);
					}
					using (var sqlConnection = new SqlConnection(ConnectionString.EvlaViaDB))
					{
						sqlConnection.Open();

						// Executa o BulkCopy
						BulkInsertBackupData(sqlConnection, backupDataTable);
					}
				}
					
			}
		}

		public List<Backup> GetAllBackups()
		{
			try
			{
				List<Backup> backups = new List<Backup>();
				using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
				{
					backups = context.Backups.Where(it => it.PCId == Config.License.CustomerPC.Id).OrderByDescending(o => o.CreatedDate).ToList();
				}
				return backups;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public List<BackupData> GetBackupDataByBackupId(long backupId)
		{
			try
			{
				using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
				{
					return context.BackupDatas.Where(it=>it.Backup_Id == backupId).ToList();
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public void DeleteBackup(long BackupId) 
		{
			try
			{
				using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
				{
					context.Database.ExecuteSqlCommand("Delete from BackupData Where Backup_Id=" + BackupId.ToString());
					context.Database.ExecuteSqlCommand("Delete from [Backup] Where Id=" + BackupId.ToString());
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public Backup GetBackupByName(string backupName,  string version)
		{
			try
			{
					using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
					{
						return context.Backups.OrderByDescending(p => p.CreatedDate).FirstOrDefault(p => p.Name.Contains(backupName) && p.Version == version);
					}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		// Cache para PropertyInfo
		private static readonly Dictionary<Type, Dictionary<string, System.Reflection.PropertyInfo>> propertyCache = new Dictionary<Type, Dictionary<string, System.Reflection.PropertyInfo>>();
		private static readonly object propertyCacheLock = new object();

	}
}

using System.Data.Entity;
using System.Data.SQLite;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// The SQLite backup file (EvlaVia_Backup.db3): one Backup row per backup, its rows in BackupData.
    /// </summary>
    public class BackupContext_SQLite : DbContext
    {
        public BackupContext_SQLite(string connectionString) : base(
            new SQLiteConnection()
            {
                ConnectionString = new SQLiteConnectionStringBuilder() { DataSource = connectionString }.ConnectionString
            },
            contextOwnsConnection: true)
        {
            this.Configuration.ProxyCreationEnabled = false;
            this.Configuration.LazyLoadingEnabled = false;
        }

        public virtual DbSet<Backup_SQLite> Backups { get; set; }
        public virtual DbSet<BackupData_SQLite> BackupDatas { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            Database.SetInitializer(new SqliteCreateDatabaseIfNotExists<BackupContext_SQLite>(modelBuilder));
            base.OnModelCreating(modelBuilder);
        }
    }
}

/*
 * Opens a SQLite backup file through EF with Backup and BackupData sets, and creates the schema
 * when the database does not exist yet.
 */
using SQLite.CodeFirst;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SQLite;

namespace EvlaVia.Configuration.Entities
{
    internal class BackupContext : DbContext
    {
        internal BackupContext(string connectionString) : base(
            new SQLiteConnection()
            {
                ConnectionString = new SQLiteConnectionStringBuilder() { DataSource = connectionString }.ConnectionString
            },
            contextOwnsConnection: true)
        {
            Configure();
        }

        private void Configure()
        {
            this.Configuration.ProxyCreationEnabled = false;
            this.Configuration.LazyLoadingEnabled = false;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            Database.SetInitializer(new SqliteCreateDatabaseIfNotExists<BackupContext>(modelBuilder));

            base.OnModelCreating(modelBuilder);

            // BackupData is keyed by Id plus Backup_Id, and Id is not generated, so the caller
            // sets it. The same Id can repeat under different backups, as (1, 7) and (1, 8).
            modelBuilder.Entity<BackupData>()
                .HasKey(e => new { e.Id, e.Backup_Id })
                .Property(e => e.Id)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
        }

        public virtual DbSet<Backup> Backups { get; set; }
        public virtual DbSet<BackupData> BackupDatas { get; set; }
    }
}

/*
 * Opens the main configuration database, a SQLite file, through Entity Framework 6 and exposes one
 * DbSet per entity table. The constructor builds a SQLite connection from the given data source
 * and turns off proxies and lazy loading. On first use, EF builds the model, installs an
 * initializer that creates the schema if the database does not exist, and sets four entities to
 * take ids from the caller instead of generating them. Disposing the context also disposes its
 * connection.
 */
using System;
using System.Data.Entity;
using System.Data.Common;
using System.Data.SQLite;
using SQLite.CodeFirst;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    public class ConfigContext : DbContext
    {
        /// <summary>
        /// The argument goes into DataSource, so callers pass the database file path, not a full
        /// connection string. Because contextOwnsConnection is true, disposing the context disposes
        /// this SQLiteConnection.
        /// </summary>
        public ConfigContext(string connectionString) : base(
            new SQLiteConnection()
            {
                ConnectionString = new SQLiteConnectionStringBuilder() { DataSource = connectionString }.ConnectionString
            },
            contextOwnsConnection: true)
        {
            Configure();
        }

        /// <summary>
        /// Each set maps to the table named by the entity's [Table] attribute or by EF convention;
        /// the property name only sets how code reaches it, so ASNs reads the ASN table.
        /// </summary>
        public virtual DbSet<CarrierMatch> CarrierMatches { get; set; }
        public virtual DbSet<Package> Packages { get; set; }
        public virtual DbSet<AutoPickAndShip> AutoPickAndShips { get; set; }
        public virtual DbSet<FromAddCarrierAcct> FromAddCarrierAccts { get; set; }
        public virtual DbSet<FromAddress> FromAddresses { get; set; }
        public virtual DbSet<Profile> Profiles { get; set; }
        public virtual DbSet<TabSetting> TabSettings { get; set; }
        public virtual DbSet<Entities.Version> Versions { get; set; }
        public virtual DbSet<LTLDetail> LTLDetails { get; set; }
        public virtual DbSet<ShipFrom> ShipFroms { get; set; }
        public virtual DbSet<ERPEntity> ERPEntities { get; set; }
        public virtual DbSet<OrderDetail> OrderDetails { get; set; }
        public virtual DbSet<Customer> Customers { get; set; }
        public virtual DbSet<Order> Orders { get; set; }
        public virtual DbSet<ShipRequest> ShipRequests { get; set; }
        public virtual DbSet<ShipTo> ShipToes { get; set; }
        public virtual DbSet<ERPCountryCode> ERPCountryCodes { get; set; }
        public virtual DbSet<ASN> ASNs { get; set; }
        public virtual DbSet<EODCustomField> EODCustomFields { get; set; }
        public virtual DbSet<CanadaProvince> CanadaProvinces { get; set; }
        public virtual DbSet<USState> USStates { get; set; }
        public virtual DbSet<UspsRole> UspsRoles { get; set; }
        public virtual DbSet<EvlaViaSetting> EvlaViaSettings { get; set; }
        public virtual DbSet<DocumentParameter> DocumentParameters { get; set; }
        public virtual DbSet<Account> Accounts { get; set; }
        public virtual DbSet<FormulaCategory> FormulaCategories { get; set; }
        public virtual DbSet<PopupMessage> PopupMessages { get; set; }
        public virtual DbSet<RateShopPackageType> RateShopPackageTypes { get; set; }
        public virtual DbSet<CarrierService> CarrierServices { get; set; }
        public virtual DbSet<ReportDataSource> ReportDataSources { get; set; }
        public virtual DbSet<Parcel> Parcels { get; set; }
        public virtual DbSet<ApiAccount> ApiAccounts { get; set; }
        public virtual DbSet<InternationalGood> InternationalGoods { get; set; }
        public virtual DbSet<Currency> Currencies { get; set; }
        public virtual DbSet<InternationalDocumentation> InternationalDocumentations { get; set; }
        public virtual DbSet<InternationalCompliance> InternationalCompliances { get; set; }
        public virtual DbSet<CustomerReporting> CustomerReportings { get; set; }
        public virtual DbSet<Entities.Formula> Formulas { get; set; }
        public virtual DbSet<FormulaDocument> FormulaDocuments { get; set; }
        public virtual DbSet<CountryCode> CountryCodes { get; set; }
        public virtual DbSet<ShipmentIndicator> ShipmentIndicators { get; set; }
        public virtual DbSet<CarrierVoid> CarrierVoids { get; set; }
        public virtual DbSet<P21CloudUserDefinedField> P21CloudUserDefinedField { get; set; }
        public virtual DbSet<ShipmentInformation> ShipmentInformations { get; set; }
        public virtual DbSet<ERPDataSource> ERPDataSources { get; set; }
        public virtual DbSet<AutoShipment> AutoShipments { get; set; }
        public virtual DbSet<AutoShipmentShipRequest> AutoShipmentShipRequests { get; set; }
        public virtual DbSet<IndependentThread> IndependentThreads { get; set; }
        public virtual DbSet<Importer> Importers { get; set; }
        public virtual DbSet<EvlaViaClass> EvlaViaClasses { get; set; }
        public virtual DbSet<Folder> Folders { get; set; }

        /// <summary>
        /// With proxies and lazy loading off, queried entities are plain objects. Related rows
        /// never load on property access and must be fetched with Include or separate queries, and
        /// changes are found by DetectChanges snapshots.
        /// </summary>
        private void Configure()
        {
            this.Configuration.ProxyCreationEnabled = false;
            this.Configuration.LazyLoadingEnabled = false;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF6 runs OnModelCreating once per context type and caches the model, so this
            // registration happens once. The initializer is created here because its constructor
            // takes the model builder; it builds the schema for a database that does not exist and
            // does not migrate an existing one.
            Database.SetInitializer(new SqliteCreateDatabaseIfNotExists<ConfigContext>(modelBuilder));

            base.OnModelCreating(modelBuilder);

            // CountryCode, CarrierService and Folder keep Id as the key but turn off database
            // generation, so inserts store whatever Id the caller set, and an Id already present
            // fails SaveChanges with a key violation.
            modelBuilder.Entity<CountryCode>()
            .HasKey(e => e.Id)
            .Property(e => e.Id)
            .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            modelBuilder.Entity<CarrierService>()
            .HasKey(e => e.Id)
            .Property(e => e.Id)
            .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            // Customer is keyed by Order_Id with no generated value, so there is at most one
            // Customer row per Order_Id. Two new customers left at the default 0 would collide.
            modelBuilder.Entity<Customer>()
                .HasKey(e => e.Order_Id)
                .Property(e => e.Order_Id)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            modelBuilder.Entity<Folder>()
                .HasKey(e => e.Id)
                .Property(e => e.Id)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
        }
    }
}

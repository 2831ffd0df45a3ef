/*
 * Defines the Entity Framework 6 context for the database. It has one DbSet per entity type, sets
 * a few relationships and timestamp precisions by hand, and leaves the rest to EF conventions and
 * the entities' attributes. Both constructors turn off proxy creation and lazy loading, so queries
 * return plain objects whose navigation properties stay empty unless loaded with Include. Database
 * initialization is off, so EF never creates or alters the schema, and the database must already
 * match this model.
 */
using System.Data.Entity;
using EvlaVia.Configuration.Entities.EvlaViaDB;

namespace EvlaVia.Configuration.Entities
{
    public class EvlaViaDBContext : DbContext
    {
        /// <summary>
        /// Passes the string to DbContext, which accepts either a full connection string or a
        /// name=Key reference to a configured one.
        /// </summary>
        public EvlaViaDBContext(string connectionString)
            : base(connectionString)
        {
            Configuration.ProxyCreationEnabled = false;
            Configuration.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// Relies on DbContext's convention, which looks for a connection string named after this
        /// context class in the application configuration, and repeats both settings so either
        /// constructor behaves the same.
        /// </summary>
        public EvlaViaDBContext()
        {
            Configuration.ProxyCreationEnabled = false;
            Configuration.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// These sets are virtual, so a subclass can override them. DbContext fills them in when it
        /// is constructed because they have public setters.
        /// </summary>
        public virtual DbSet<Account> Accounts { get; set; }
        public virtual DbSet<ApiAccount> ApiAccounts { get; set; }
        public virtual DbSet<AutoPickAndShip> AutoPickAndShips { get; set; }
        public virtual DbSet<AutoShipment> AutoShipments { get; set; }
        public virtual DbSet<AutoShipmentShipRequest> AutoShipmentShipRequests { get; set; }
        public virtual DbSet<CanadaProvince> CanadaProvinces { get; set; }
        public virtual DbSet<CarrierMatch> CarrierMatches { get; set; }
        public virtual DbSet<CarrierService> CarrierServices { get; set; }
        public virtual DbSet<CarrierVoid> CarrierVoids { get; set; }
        public virtual DbSet<CountryCode> CountryCodes { get; set; }
        public virtual DbSet<Currency> Currencies { get; set; }
        public virtual DbSet<Customer> Customers { get; set; }
        public virtual DbSet<CustomerReporting> CustomerReportings { get; set; }
        public virtual DbSet<DocumentParameter> DocumentParameters { get; set; }
        public virtual DbSet<EODCustomField> EODCustomFields { get; set; }
        public virtual DbSet<EODSiteClose> EODSiteCloses { get; set; }
        public virtual DbSet<EODSiteCloseDetail> EODSiteCloseDetails { get; set; }
        public virtual DbSet<ERPCountryCode> ERPCountryCodes { get; set; }
        public virtual DbSet<ERPDataSource> ERPDataSources { get; set; }
        public virtual DbSet<ERPEntity> ERPEntities { get; set; }
        public virtual DbSet<FailedAutoShip> FailedAutoShips { get; set; }
        public virtual DbSet<Folder> Folders { get; set; }
        public virtual DbSet<Formula> Formulas { get; set; }
        public virtual DbSet<FormulaCategory> FormulaCategories { get; set; }
        public virtual DbSet<FormulaDocument> FormulaDocuments { get; set; }
        public virtual DbSet<FromAddCarrierAcct> FromAddCarrierAccts { get; set; }
        public virtual DbSet<FromAddress> FromAddresses { get; set; }
        public virtual DbSet<Importer> Importers { get; set; }
        public virtual DbSet<IndependentThread> IndependentThreads { get; set; }
        public virtual DbSet<InternationalCompliance> InternationalCompliances { get; set; }
        public virtual DbSet<LTLDetail> LTLDetails { get; set; }
        public virtual DbSet<Order> Orders { get; set; }
        public virtual DbSet<OrderDetail> OrderDetails { get; set; }
        public virtual DbSet<P21CloudUserDefinedField> P21CloudUserDefinedField { get; set; }
        public virtual DbSet<Package> Packages { get; set; }
        public virtual DbSet<Parcel> Parcels { get; set; }
        public virtual DbSet<PopupMessage> PopupMessages { get; set; }
        public virtual DbSet<Profile> Profiles { get; set; }
        public virtual DbSet<RateShopPackageType> RateShopPackageTypes { get; set; }
        public virtual DbSet<ReportDataSource> ReportDataSources { get; set; }
        public virtual DbSet<EvlaViaClass> EvlaViaClasses { get; set; }
        public virtual DbSet<ShipmentIndicator> ShipmentIndicators { get; set; }
        public virtual DbSet<ShipRequest> ShipRequests { get; set; }
        public virtual DbSet<ShipTo> ShipToes { get; set; }
        /// <summary>
        /// Table names come from the entity type, not from the property name, so SLCSettings reads
        /// EvlaViaSetting rows.
        /// </summary>
        public virtual DbSet<EvlaViaSetting> SLCSettings { get; set; }
        public virtual DbSet<SystemLog> SystemLogs { get; set; }
        public virtual DbSet<TabSetting> TabSettings { get; set; }
        public virtual DbSet<USState> USStates { get; set; }
        public virtual DbSet<Version> Versions { get; set; }
        public virtual DbSet<ShipmentInformation> ShipmentInformations { get; set; }
        public virtual DbSet<UspsRole> UspsRoles { get; set; }
        public virtual DbSet<SERAAccount> SERAAccounts { get; set; }
        public virtual DbSet<SLASN> SLASNs { get; set; }
        public virtual DbSet<SLCShipmentDetail> SLCShipmentDetails { get; set; }
        public virtual DbSet<SLInternationalDocumentation> SLInternationalDocumentations { get; set; }
        public virtual DbSet<SLInternationalGood> SLInternationalGoods { get; set; }
        public virtual DbSet<SLShipFrom> SLShipFroms { get; set; }
        public virtual DbSet<SLShipTo> SLShipToes { get; set; }
        public virtual DbSet<SLCShipmentByOrder> SLCShipmentByOrders { get; set; }
        public virtual DbSet<SLCDocument> SLCDocuments { get; set; }
        public virtual DbSet<SLCEvent> SLCEvents { get; set; }
        public virtual DbSet<SLCEventDocument> SLCEventDocuments { get; set; }
        public virtual DbSet<SLCOutput> SLCOutputs { get; set; }
        public virtual DbSet<SLCShipmentPackageContent> SLCShipmentPackageContents { get; set; }
        public virtual DbSet<SLShipmentLTLDetail> SLShipmentLTLDetails { get; set; }
        public virtual DbSet<SLCEmailDetail> SLCEmailDetails { get; set; }
        public virtual DbSet<SLParcel> SLParcels { get; set; }
        /// <summary>
        /// The EOD shipment types have no Table attribute, so their tables take EF's pluralized
        /// type names. Types with a Table attribute, such as EODSiteClose, map to the name given.
        /// </summary>
        public virtual DbSet<EODShipmentByOrder> EODShipmentByOrders { get; set; }
        public virtual DbSet<EODShipmentDetail> EODShipmentDetails { get; set; }
        public virtual DbSet<EODShipmentInformation> EODShipmentInformations { get; set; }
        public virtual DbSet<EODShipmentPackage> EODShipmentPackages { get; set; }
        public virtual DbSet<SLCShipmentInformation> SLCShipmentInformations { get; set; }
        public virtual DbSet<SLCShipmentPackage> SLCShipmentPackages { get; set; }
        public virtual DbSet<Backup> Backups { get; set; }
        public virtual DbSet<BackupData> BackupDatas { get; set; }
        public virtual DbSet<LogLoadSetting> LogLoadSettings { get; set; }
        public virtual DbSet<LogUpdateSetting> LogUpdateSettings { get; set; }
        public virtual DbSet<EvlaViaResource> EvlaViaResources { get; set; }
        public virtual DbSet<EvlaViaResourceMapping> EvlaViaResourceMappings { get; set; }
        public virtual DbSet<PackEvent> PackEvents { get; set; }
        public virtual DbSet<PackUserSession> PackUserSessions { get; set; }

        /// <summary>
        /// EF runs this once, when it first builds the model for this context type, and later
        /// instances reuse the cached model, so nothing here can vary per instance.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // One CarrierService owns many CarrierMatches through the required CarrierService_Id.
            // Cascade is off, so EF does not delete a service's matches, and they have to be
            // removed first for the delete to succeed.
            modelBuilder.Entity<CarrierService>()
                .HasMany(e => e.CarrierMatches)
                .WithRequired(e => e.CarrierService)
                .HasForeignKey(e => e.CarrierService_Id)
                .WillCascadeOnDelete(false);

            // This link is optional, so a FormulaDocument may have no Formula. When a Formula is
            // deleted, EF sets Formula_Id to null on any documents it has loaded.
            modelBuilder.Entity<Formula>()
                .HasMany(e => e.FormulaDocuments)
                .WithOptional(e => e.Formula)
                .HasForeignKey(e => e.Formula_Id);

            // Same pattern as carrier services: the required FromAddress_Id ties each carrier
            // account to one address, and deleting an address does not cascade.
            modelBuilder.Entity<FromAddress>()
                .HasMany(e => e.FromAddCarrierAccts)
                .WithRequired(e => e.FromAddress)
                .HasForeignKey(e => e.FromAddress_Id)
                .WillCascadeOnDelete(false);

            // This is a one-to-zero-or-one link in which Customer is the dependent and shares its
            // key with the Order, so a Customer row needs an Order with the same key value.
            modelBuilder.Entity<Order>()
                .HasOptional(e => e.Customer)
                .WithRequired(e => e.Order);

            // ShipRequest, Order and OrderDetail form a chain of required one-to-many links, none
            // of them cascading. Deletes therefore have to go bottom-up: details first, then
            // orders, then the ship request.
            modelBuilder.Entity<Order>()
                .HasMany(e => e.OrderDetails)
                .WithRequired(e => e.Order)
                .HasForeignKey(e => e.Order_Id)
                .WillCascadeOnDelete(false);

            // Each Order needs a ShipRequest_Id. Because lazy loading is off, ShipRequest.Orders
            // is filled only when it is included or the orders are already tracked.
            modelBuilder.Entity<ShipRequest>()
                .HasMany(e => e.Orders)
                .WithRequired(e => e.ShipRequest)
                .HasForeignKey(e => e.ShipRequest_Id)
                .WillCascadeOnDelete(false);

            // Precision 3 keeps three fractional-second digits on these timestamps, so a value
            // ending in .1234567 seconds is stored as .123.
            modelBuilder.Entity<PackEvent>()
                .Property(e => e.RequestAt)
                .HasPrecision(3);

            modelBuilder.Entity<PackEvent>()
                .Property(e => e.ResponseAt)
                .HasPrecision(3);

            // The session timestamps use the same millisecond precision as the pack event times.
            modelBuilder.Entity<PackUserSession>()
                .Property(e => e.LoginAt)
                .HasPrecision(3);

            modelBuilder.Entity<PackUserSession>()
                .Property(e => e.LastActivityAt)
                .HasPrecision(3);

            modelBuilder.Entity<PackUserSession>()
                .Property(e => e.ExpiresAt)
                .HasPrecision(3);

            modelBuilder.Entity<PackUserSession>()
                .Property(e => e.LogoutAt)
                .HasPrecision(3);

            // A null initializer stops EF from creating, migrating or checking the database
            // against the model on first use.
            Database.SetInitializer<EvlaViaDBContext>(null);
        }
    }
}

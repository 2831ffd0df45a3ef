using System.Data.Entity;
using System.Data.SQLite;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// The local SQLite files (EvlaVia_Config.db3, EvlaVia_In.db3, EvlaVia_Out.db3) with the *_SQLite tables.
    /// </summary>
    public class ConfigContext_SQLite : DbContext
    {
        public ConfigContext_SQLite(string connectionString) : base(
            new SQLiteConnection()
            {
                ConnectionString = new SQLiteConnectionStringBuilder() { DataSource = connectionString }.ConnectionString
            },
            contextOwnsConnection: true)
        {
            this.Configuration.ProxyCreationEnabled = false;
            this.Configuration.LazyLoadingEnabled = false;
        }

        public virtual DbSet<Account_SQLite> Accounts { get; set; }
        public virtual DbSet<ApiAccount_SQLite> ApiAccounts { get; set; }
        public virtual DbSet<ASN_SQLite> ASNs { get; set; }
        public virtual DbSet<AutoPickAndShip_SQLite> AutoPickAndShips { get; set; }
        public virtual DbSet<AutoShipment_SQLite> AutoShipments { get; set; }
        public virtual DbSet<AutoShipmentShipRequest_SQLite> AutoShipmentShipRequests { get; set; }
        public virtual DbSet<CanadaProvince_SQLite> CanadaProvinces { get; set; }
        public virtual DbSet<CarrierMatch_SQLite> CarrierMatches { get; set; }
        public virtual DbSet<CarrierService_SQLite> CarrierServices { get; set; }
        public virtual DbSet<CarrierVoid_SQLite> CarrierVoids { get; set; }
        public virtual DbSet<CountryCode_SQLite> CountryCodes { get; set; }
        public virtual DbSet<Currency_SQLite> Currencies { get; set; }
        public virtual DbSet<Customer_SQLite> Customers { get; set; }
        public virtual DbSet<CustomerReporting_SQLite> CustomerReportings { get; set; }
        public virtual DbSet<DocumentParameter_SQLite> DocumentParameters { get; set; }
        public virtual DbSet<EODCustomField_SQLite> EODCustomFields { get; set; }
        public virtual DbSet<ERPCountryCode_SQLite> ERPCountryCodes { get; set; }
        public virtual DbSet<ERPDataSource_SQLite> ERPDataSources { get; set; }
        public virtual DbSet<ERPEntity_SQLite> ERPEntities { get; set; }
        public virtual DbSet<EvlaViaClass_SQLite> EvlaViaClasses { get; set; }
        public virtual DbSet<EvlaViaSetting_SQLite> EvlaViaSettings { get; set; }
        public virtual DbSet<Folder_SQLite> Folders { get; set; }
        public virtual DbSet<Formula_SQLite> Formulas { get; set; }
        public virtual DbSet<FormulaCategory_SQLite> FormulaCategories { get; set; }
        public virtual DbSet<FormulaDocument_SQLite> FormulaDocuments { get; set; }
        public virtual DbSet<FromAddCarrierAcct_SQLite> FromAddCarrierAccts { get; set; }
        public virtual DbSet<FromAddress_SQLite> FromAddresses { get; set; }
        public virtual DbSet<Importer_SQLite> Importers { get; set; }
        public virtual DbSet<IndependentThread_SQLite> IndependentThreads { get; set; }
        public virtual DbSet<InternationalCompliance_SQLite> InternationalCompliances { get; set; }
        public virtual DbSet<InternationalDocumentation_SQLite> InternationalDocumentations { get; set; }
        public virtual DbSet<InternationalGood_SQLite> InternationalGoods { get; set; }
        public virtual DbSet<LTLDetail_SQLite> LTLDetails { get; set; }
        public virtual DbSet<Order_SQLite> Orders { get; set; }
        public virtual DbSet<OrderDetail_SQLite> OrderDetails { get; set; }
        public virtual DbSet<P21CloudUserDefinedField_SQLite> P21CloudUserDefinedField { get; set; }
        public virtual DbSet<Package_SQLite> Packages { get; set; }
        public virtual DbSet<Parcel_SQLite> Parcels { get; set; }
        public virtual DbSet<PopupMessage_SQLite> PopupMessages { get; set; }
        public virtual DbSet<Profile_SQLite> Profiles { get; set; }
        public virtual DbSet<RateShopPackageType_SQLite> RateShopPackageTypes { get; set; }
        public virtual DbSet<ReportDataSource_SQLite> ReportDataSources { get; set; }
        public virtual DbSet<ShipFrom_SQLite> ShipFroms { get; set; }
        public virtual DbSet<ShipmentIndicator_SQLite> ShipmentIndicators { get; set; }
        public virtual DbSet<ShipmentInformation_SQLite> ShipmentInformations { get; set; }
        public virtual DbSet<ShipRequest_SQLite> ShipRequests { get; set; }
        public virtual DbSet<ShipTo_SQLite> ShipToes { get; set; }
        public virtual DbSet<TabSetting_SQLite> TabSettings { get; set; }
        public virtual DbSet<USState_SQLite> USStates { get; set; }
        public virtual DbSet<UspsRole_SQLite> UspsRoles { get; set; }
        public virtual DbSet<Version_SQLite> Versions { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            Database.SetInitializer(new SqliteCreateDatabaseIfNotExists<ConfigContext_SQLite>(modelBuilder));
            base.OnModelCreating(modelBuilder);
        }
    }
}

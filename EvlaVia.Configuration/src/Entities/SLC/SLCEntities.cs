/*
 * Defines the Entity Framework 6 context that exposes the SLC and EOD tables as DbSet properties.
 * Code-first model building is blocked, so the mapping for every entity must come from
 * database-first metadata named in the connection string rather than from these classes.
 */
namespace EvlaVia.Configuration.Entities.SLC
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    using System.Security.Cryptography;
    using System.Configuration;

    public class SLCEntities : DbContext
    {
        /// <summary>
        /// Reads the connection string named SLCEntities from the application config, and EF throws
        /// if no entry has that name.
        /// </summary>
        public SLCEntities()
            : base("name=SLCEntities")
        {
        }

        /// <summary>
        /// Takes a connection string or name from the caller, which has to carry the model metadata
        /// because code-first building is disabled below.
        /// </summary>
        public SLCEntities(string connectionString) : base(connectionString)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Any attempt to build the model by code-first convention ends here, so a DbSet for a
            // type missing from the metadata fails at run time instead of creating a new mapping.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// DbContext fills these properties when the context is constructed, and making them
        /// virtual lets tests override them.
        /// </summary>
        public virtual DbSet<SLASN> SLASNs { get; set; }
        public virtual DbSet<SLCSetting> SLCSettings { get; set; }
        public virtual DbSet<SLCShipmentDetail> SLCShipmentDetails { get; set; }
        public virtual DbSet<SLInternationalDocumentation> SLInternationalDocumentations { get; set; }
        public virtual DbSet<SLInternationalGood> SLInternationalGoods { get; set; }
        public virtual DbSet<SLShipFrom> SLShipFroms { get; set; }
        public virtual DbSet<SLShipTo> SLShipToes { get; set; }
        public virtual DbSet<SLCShipmentByOrder> SLCShipmentByOrders { get; set; }
        public virtual DbSet<EODSiteCloseDetail> EODSiteCloseDetails { get; set; }
        public virtual DbSet<SLCDocument> SLCDocuments { get; set; }
        public virtual DbSet<SLCEvent> SLCEvents { get; set; }
        public virtual DbSet<SLCEventDocument> SLCEventDocuments { get; set; }
        public virtual DbSet<SLCOutput> SLCOutputs { get; set; }
        public virtual DbSet<SLCShipmentPackageContent> SLCShipmentPackageContents { get; set; }
        public virtual DbSet<SLShipmentLTLDetail> SLShipmentLTLDetails { get; set; }
        public virtual DbSet<SLCEmailDetail> SLCEmailDetails { get; set; }
        public virtual DbSet<SLParcel> SLParcels { get; set; }
        public virtual DbSet<EODShipmentByOrder> EODShipmentByOrders { get; set; }
        public virtual DbSet<EODShipmentDetail> EODShipmentDetails { get; set; }
        public virtual DbSet<EODShipmentInformation> EODShipmentInformations { get; set; }
        public virtual DbSet<EODShipmentPackage> EODShipmentPackages { get; set; }
        public virtual DbSet<SLCShipmentInformation> SLCShipmentInformations { get; set; }
        public virtual DbSet<EODSiteClose> EODSiteCloses { get; set; }
        public virtual DbSet<FailedAutoShip> FailedAutoShips { get; set; }
        public virtual DbSet<SLCShipmentPackage> SLCShipmentPackages { get; set; }
    }
}

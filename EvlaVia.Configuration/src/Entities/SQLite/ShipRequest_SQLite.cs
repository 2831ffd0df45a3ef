using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("ShipRequest")]
    public class ShipRequest_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public int? PCId { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool IsInternational { get; set; }
        public bool IsMultiOrder { get; set; }
        [MaxLength(100)]
        public string Carrier { get; set; }
        [MaxLength(50)]
        public string Status { get; set; }
        public int? NumberOfParcels { get; set; }
        public bool IsBoxBatchTransaction { get; set; }
        public bool IsVoid { get; set; }
        public bool IsBulkShipment { get; set; }
        public string BulkShipmentId { get; set; }
        public string BulkShipmentProgram { get; set; }
        public bool IsCrossBorder { get; set; }
        public bool IsReturnShipment { get; set; }
        public bool IsRateShop { get; set; }
        public long? SLCShipmentInformationId { get; set; }
        public bool IsAutomatedShipping { get; set; }
        public bool IsFedExCrossBorderConsolidation { get; set; }
        public bool IsParcelCreation { get; set; }
        [NotMapped]
        public bool IsCarrierOverride { get; set; }
        [NotMapped]
        public string NextCaseNumber { get; set; }
        [NotMapped]
        public bool IsEdiShipment { get; set; }
        [NotMapped]
        public bool IsPackingProgramShipment { get; set; }
        [NotMapped]
        public bool IsDataScopeShipment { get; set; }
        [NotMapped]
        public bool IsCancelled { get; set; }
        [NotMapped]
        public bool IsPending { get; set; }
        [NotMapped]
        public bool IsVirtual { get; set; }
        [NotMapped]
        public bool IsComposedByFormula { get; set; }
        [NotMapped]
        public bool IsAutomatedShippingGeneric { get; set; }
        [NotMapped]
        public bool IsReShip { get; set; }
        [NotMapped]
        public string ErrorMessage { get; set; }
        [NotMapped]
        public string CustomField { get; set; }
        [NotMapped]
        public bool IsRunERPResultsReporter { get; set; }
        [NotMapped]
        public string Source { get; set; }
        [NotMapped]
        public ASN_SQLite ASN { get; set; }
        [NotMapped]
        public InternationalCompliance_SQLite InternationalCompliance { get; set; }
        [NotMapped]
        public InternationalDocumentation_SQLite InternationalDocumentation { get; set; }
        [NotMapped]
        public List<InternationalGood_SQLite> InternationalGoods { get; set; }
        [NotMapped]
        public List<Parcel_SQLite> Parcels { get; set; }
        [NotMapped]
        public List<BatchItem> BatchItems { get; set; }
        [NotMapped]
        public ShipFrom_SQLite ShipFrom { get; set; }
        [NotMapped]
        public ShipTo_SQLite ShipTo { get; set; }
        [NotMapped]
        public List<ShipTo_SQLite> ShipTos { get; set; }
        [NotMapped]
        public ShipmentInformation_SQLite ShipmentInformation { get; set; }
        [NotMapped]
        public List<ShipmentInformation_SQLite> ShipmentInformations { get; set; }
        [NotMapped]
        public CarrierService_SQLite CarrierService { get; set; }
        [NotMapped]
        public CountryCode_SQLite CountryCode { get; set; }
        [NotMapped]
        public CarrierVoid_SQLite CarrierVoid { get; set; }
        [NotMapped]
        public Importer_SQLite Importer { get; set; }
        [NotMapped]
        public object CarrierApiRequestModel { get; set; }
        [NotMapped]
        public ICollection<Order_SQLite> Orders { get; set; }
        [NotMapped]
        public Order_SQLite CurrentOrder { get; set; }
        [NotMapped]
        public SLCShipmentInformation SLCShipmentInformation { get; set; }
        [NotMapped]
        public List<SLCShipmentPackageContent> SLCShipmentPackageContents { get; set; }
        [NotMapped]
        public List<SLCShipmentInformation> SLCShipmentInformations { get; set; }
        [NotMapped]
        public List<ERPEntity_SQLite> Entities { get; set; }
    }
}

/*
 * Defines SQLite Code First table models for accounts, API account logins, ASN notification
 * settings, automatic shipment runs, Canadian provinces, carrier services, carrier matches and
 * carrier voids, plus a helper that fetches HTML blocks. Each mapped class names its table through
 * the Table attribute and marks an Id key, most of them with the SQLite.CodeFirst Autoincrement
 * attribute. Rows refer to one another through plain *_Id columns, and only CarrierMatch binds
 * such ids to navigation properties with ForeignKey attributes. HtmlLib reads the license settings
 * and forwards them with a block name to the shared HtmlBlockHelper.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Partials.Interfaces;
using EvlaVia.Helpers.Library;
using SQLite.CodeFirst;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    public class HtmlLib
    {
        /// <summary>
        /// Reads the customer id and the central endpoint from Config.License on every call and
        /// passes them, with blockName unchanged, to HtmlBlockHelper.GetHtmlBlock, returning its
        /// string as is.
        /// </summary>
        public static string GetHtmlBlock(string blockName)
        {
            int customerId = Config.License.CustomerId;

            return EvlaVia.Helpers.Library.HtmlBlockHelper.GetHtmlBlock(Config.License.EvlaViaCentralEndpoint, customerId, blockName);
        }
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// One shipping account per row: company, an account number of at most 9 characters, a
    /// description, and a carrier name of at most 15 characters.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("Account")]
    public class Account_SQLite
    {
        [Key()]
        [Autoincrement()]
        public long Id { get; set; }

        /// <summary>
        /// Required with AllowEmptyStrings = true rejects null during validation but accepts an
        /// empty string, so unknown text can be stored as "".
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [MaxLength(300)]
        public string CompanyName { get; set; }
        [Required(AllowEmptyStrings = true)]
        [MaxLength(9)]
        public string AccountNumber { get; set; }
        [Required(AllowEmptyStrings = true)]
        [MaxLength(1000)]
        public string Description { get; set; }
        [Required(AllowEmptyStrings = true)]
        [MaxLength(15)]
        public string Carrier { get; set; }
        /// <summary>
        /// Both flags are non-nullable bools, so every row stores true or false, and new rows start
        /// at false.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsCrossBorder { get; set; }
        [Required(AllowEmptyStrings = true)]
        public bool IsEvlaViaConsolidation { get; set; }
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// Holds per-carrier API login data; no column is Required, so any of them may be null, and
    /// Custom1 to Custom4 are generic slots of up to 200 characters each.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("ApiAccount")]
    public class ApiAccount_SQLite
    {
        [Key()]
        [Autoincrement()]
        public long Id { get; set; }

        [MaxLength(50)]
        public string Carrier { get; set; }
        [MaxLength(100)]
        public string UserId { get; set; }
        [MaxLength(50)]
        public string Password { get; set; }
        [MaxLength(50)]
        public string Mode { get; set; }
        [MaxLength(200)]
        public string Custom1 { get; set; }
        [MaxLength(200)]
        public string Custom2 { get; set; }
        [MaxLength(200)]
        public string Custom3 { get; set; }
        [MaxLength(200)]
        public string Custom4 { get; set; }
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// Stores notification settings for up to five recipients, each numbered slot having ship,
    /// pack-list, delivery, exception and in-transit flags plus company, contact, email, pack-list
    /// email and telephone. Most flags have a companion *Str text column of up to 50 characters;
    /// the pack-list flags have none.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("ASN")]
    public class ASN_SQLite
    {
        [Key()]
        [Autoincrement()]
        public long Id { get; set; }

        /// <summary>
        /// Nullable, so a settings row can be saved without being tied to a ship request.
        /// </summary>
        public long? ShipRequest_Id { get; set; }
        [MaxLength(500)]
        public string TrackingNumber { get; set; }

        /// <summary>
        /// Slot 1's delivery flag sits here, ahead of the row-wide fields; the other slots keep
        /// their delivery flag inside their own block.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsDeliveryNotify1 { get; set; }
        [MaxLength(50)]
        public string IsDeliveryNotify1Str { get; set; }

        [MaxLength(50)]
        public string ShipFromCompany { get; set; }
        [MaxLength(75)]
        public string SubjectLine { get; set; }
        [MaxLength(150)]
        public string Memo { get; set; }
        [MaxLength(100)]
        public string PackListSubject { get; set; }
        [MaxLength(50)]
        public string FailedEmailAddress { get; set; }

        /// <summary>
        /// IsNotify is a row-wide flag, separate from the numbered per-slot flags.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsNotify { get; set; }
        [MaxLength(50)]
        public string IsNotifyStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsShipNotify1 { get; set; }
        [MaxLength(50)]
        public string IsShipNotify1Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsPackList1 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsExceptionNotify1 { get; set; }
        [MaxLength(50)]
        public string IsExceptionNotify1Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsInTransitNotify1 { get; set; }
        [MaxLength(50)]
        public string IsInTransitNotify1Str { get; set; }

        [MaxLength(50)]
        public string NotifyCompany1 { get; set; }
        [MaxLength(50)]
        public string NotifyContact1 { get; set; }
        /// <summary>
        /// Email columns allow 500 characters while company and contact allow 50 and telephone 15;
        /// validation rejects longer values before they are saved.
        /// </summary>
        [MaxLength(500)]
        public string EmailAddress1 { get; set; }
        [MaxLength(500)]
        public string PackListEmailAddress1 { get; set; }
        [MaxLength(15)]
        public string NotifyTelephone1 { get; set; }

        /// <summary>
        /// Slots 2 to 5 repeat slot 1's columns with only the digit changed.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsShipNotify2 { get; set; }
        [MaxLength(50)]
        public string IsShipNotify2Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsPackList2 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsDeliveryNotify2 { get; set; }
        [MaxLength(50)]
        public string IsDeliveryNotify2Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsExceptionNotify2 { get; set; }
        [MaxLength(50)]
        public string IsExceptionNotify2Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsInTransitNotify2 { get; set; }
        [MaxLength(50)]
        public string IsInTransitNotify2Str { get; set; }

        [MaxLength(50)]
        public string NotifyCompany2 { get; set; }
        [MaxLength(50)]
        public string NotifyContact2 { get; set; }
        [MaxLength(500)]
        public string EmailAddress2 { get; set; }
        [MaxLength(500)]
        public string PackListEmailAddress2 { get; set; }
        [MaxLength(15)]
        public string NotifyTelephone2 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsShipNotify3 { get; set; }
        [MaxLength(50)]
        public string IsShipNotify3Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsPackList3 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsDeliveryNotify3 { get; set; }
        [MaxLength(50)]
        public string IsDeliveryNotify3Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsExceptionNotify3 { get; set; }
        [MaxLength(50)]
        public string IsExceptionNotify3Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsInTransitNotify3 { get; set; }
        [MaxLength(50)]
        public string IsInTransitNotify3Str { get; set; }

        [MaxLength(50)]
        public string NotifyCompany3 { get; set; }
        [MaxLength(50)]
        public string NotifyContact3 { get; set; }
        [MaxLength(500)]
        public string EmailAddress3 { get; set; }
        [MaxLength(500)]
        public string PackListEmailAddress3 { get; set; }
        [MaxLength(15)]
        public string NotifyTelephone3 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsShipNotify4 { get; set; }
        [MaxLength(50)]
        public string IsShipNotify4Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsPackList4 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsDeliveryNotify4 { get; set; }
        [MaxLength(50)]
        public string IsDeliveryNotify4Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsExceptionNotify4 { get; set; }
        [MaxLength(50)]
        public string IsExceptionNotify4Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsInTransitNotify4 { get; set; }
        [MaxLength(50)]
        public string IsInTransitNotify4Str { get; set; }

        [MaxLength(50)]
        public string NotifyCompany4 { get; set; }
        [MaxLength(50)]
        public string NotifyContact4 { get; set; }
        [MaxLength(500)]
        public string EmailAddress4 { get; set; }
        [MaxLength(500)]
        public string PackListEmailAddress4 { get; set; }
        [MaxLength(15)]
        public string NotifyTelephone4 { get; set; }

        /// <summary>
        /// Slot 5 is the last recipient block; the table has no sixth.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsShipNotify5 { get; set; }
        [MaxLength(50)]
        public string IsShipNotify5Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsPackList5 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsDeliveryNotify5 { get; set; }
        [MaxLength(50)]
        public string IsDeliveryNotify5Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsExceptionNotify5 { get; set; }
        [MaxLength(50)]
        public string IsExceptionNotify5Str { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsInTransitNotify5 { get; set; }
        [MaxLength(50)]
        public string IsInTransitNotify5Str { get; set; }

        [MaxLength(50)]
        public string NotifyCompany5 { get; set; }
        [MaxLength(50)]
        public string NotifyContact5 { get; set; }
        [MaxLength(500)]
        public string EmailAddress5 { get; set; }
        [MaxLength(500)]
        public string PackListEmailAddress5 { get; set; }
        [MaxLength(15)]
        public string NotifyTelephone5 { get; set; }
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// Weight and the three dimensions are stored as text of up to 500 characters rather than
    /// numbers, so any arithmetic on them needs parsing first.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("AutoPickAndShip")]
    public class AutoPickAndShip_SQLite
    {
        [Key()]
        [Autoincrement()]
        public long Id { get; set; }

        [MaxLength(500)]
        public string Description { get; set; }
        [MaxLength(500)]
        public string Weight { get; set; }
        [MaxLength(500)]
        public string Length { get; set; }
        [MaxLength(500)]
        public string Width { get; set; }
        [MaxLength(500)]
        public string Height { get; set; }
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// Links a ship request to an automatic shipment run and records the outcome: IsSucceeded, an
    /// Error text of up to 5000 characters, and the orders involved as a count plus an OrderIds
    /// text.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("AutoShipmentShipRequest")]
    public class AutoShipmentShipRequest_SQLite
    {
        [Key()]
        [Autoincrement()]
        public long Id { get; set; }

        /// <summary>
        /// Both ids are nullable plain columns with no navigation property, so the model declares
        /// no relationship for them.
        /// </summary>
        public long? ShipRequest_Id { get; set; }   
        public long? AutoShipment_Id { get; set; }
       

        [Required(AllowEmptyStrings = true)]
        public bool IsSucceeded { get; set; }
        [MaxLength(5000)]
        public string Error { get; set; }
        public long? NoOfOrders { get; set; }
        [MaxLength(5000)]
        public string OrderIds { get; set; }
      
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// One row per automatic shipment run, named by FormulaName, with shipment and order counts,
    /// start and end times and a running flag.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("AutoShipment")]
    public class AutoShipment_SQLite
    {
        [Key()]
        [Autoincrement()]
        public long Id { get; set; }

        /// <summary>
        /// FormulaName is non-null but may be an empty string, capped at 500 characters.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [MaxLength(500)]
        public string FormulaName { get; set; }
        public long? NoOfShipments { get; set; }
        public long? NoOfOrders { get; set; }
        /// <summary>
        /// Both times are nullable, so a run row can be saved with either unset; IsRunning is
        /// stored on its own and is not derived from them.
        /// </summary>
        public DateTime? StartedAt { get; set; }
        public DateTime? EndedAt { get; set; }
        
        [Required(AllowEmptyStrings = true)]
        public bool IsRunning { get; set; }
        
      
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// Unlike the classes around it, this one has no Table, Key or length attributes and uses int
    /// rather than long for Id; Weight is a double while the dimensions are whole numbers.
    /// </summary>
    [Serializable]
    public class BatchItem_SQLite
    {
        public int Id { get; set; }
        public int Quantity { get; set; }
        public double Weight { get; set; }
        public int Length { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// ZipStarts holds at most a single character, stored with the province name and a code of up
    /// to 10 characters.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("CanadaProvince")]
    public class CanadaProvince_SQLite
    {
        [Key()]
        [Autoincrement()]
        public long Id { get; set; }

        [Required(AllowEmptyStrings = true)]
        [MaxLength(1)]
        public string ZipStarts { get; set; }

        [Required(AllowEmptyStrings = true)]
        [MaxLength(100)]
        public string ProvinceName { get; set; }
        [Required(AllowEmptyStrings = true)]
        [MaxLength(10)]
        public string ProvinceCode { get; set; }      
        
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// Joins a carrier service to a package through a Match text of up to 100 characters, with
    /// optional delivery-option flags.
    /// </summary>
    [Table("CarrierMatch")]
    public class CarrierMatch_SQLite
    {
        [Key()]
        [Autoincrement()]
        public long Id { get; set; }

        /// <summary>
        /// Both id columns are non-nullable longs, so every row names a service and a package; the
        /// ForeignKey attributes below bind them to the navigation properties.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public long CarrierService_Id { get; set; }

        [Required(AllowEmptyStrings = true)]
        public long Package_Id { get; set; }
        [Required(AllowEmptyStrings = true)]
        [MaxLength(100)]
        public string Match { get; set; }
        /// <summary>
        /// These flags are bool?, so they can hold no value, unlike the non-nullable flags with the
        /// same names on CarrierService.
        /// </summary>
        public bool? IsOffersSatDelivery { get; set; }
        public bool? IsOffersSunDelivery { get; set; }
        public bool? IsEarlyAM { get; set; }

        /// <summary>
        /// The navigation properties are virtual so Entity Framework can load the related package
        /// and service lazily through proxies when lazy loading is on.
        /// </summary>
        [ForeignKey("Package_Id")]
        public virtual Package_SQLite Package { get; set; }

        [ForeignKey("CarrierService_Id")]
        public virtual CarrierService_SQLite CarrierService { get; set; }
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("CarrierService")]
    public class CarrierService_SQLite
    {
        /// <summary>
        /// Starts CarrierMatches as an empty set so matches can be added to a new service without a
        /// null check; adding the same object twice keeps one entry.
        /// </summary>
        public CarrierService_SQLite()
        {
            this.CarrierMatches = new HashSet<CarrierMatch_SQLite>();
        }

        /// <summary>
        /// Unlike the other keyed tables here, this key carries no Autoincrement attribute.
        /// </summary>
        [Key()]
        public long Id { get; set; }

        [Required(AllowEmptyStrings = true)]
        [MaxLength(50)]
        public string Carrier { get; set; }
        [Required(AllowEmptyStrings = true)]
        [MaxLength(200)]
        public string ServiceName { get; set; }
        [MaxLength(200)]
        public string ServiceCode { get; set; }
        [MaxLength(50)]
        public string ApiServiceId { get; set; }
        [MaxLength(50)]
        public string ShipmentType { get; set; }
        [MaxLength(50)]
        public string ServiceType { get; set; }
        [Required(AllowEmptyStrings = true)]
        public bool IsEarlyAM { get; set; }
        [Required(AllowEmptyStrings = true)]
        public bool IsOffersSatDelivery { get; set; }
        [Required(AllowEmptyStrings = true)]
        public bool IsOffersSunDelivery { get; set; }   
        [Required(AllowEmptyStrings = true)]
        public bool IsCrossBorder { get; set; }
        /// <summary>
        /// GuaranteedDays may be null; as a short it holds values up to 32767.
        /// </summary>
        public short? GuaranteedDays { get; set; }

        // Navigation property
        public virtual ICollection<CarrierMatch_SQLite> CarrierMatches { get; set; }
    }
}

namespace EvlaVia.Configuration.Entities.SQLite
{
    /// <summary>
    /// Records shipments by tracking and master tracking number with their void state, charges,
    /// service name and whether the row has been processed.
    /// </summary>
    [Table("CarrierVoid")]
    public class CarrierVoid_SQLite
    {
        [Key()]
        [Autoincrement()]
        public long Id { get; set; }

        [MaxLength(500)]
        public string TrackingNumber { get; set; }
        [MaxLength(500)]
        public string MasterTrackingNumber { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsVoid { get; set; }
        [MaxLength(50)]
        public string IsVoidStr { get; set; }

        /// <summary>
        /// ShipDate is text rather than a date type, so its format is whatever the writer stores;
        /// MultiOrderId allows 1000 characters against 50 for ParentOrderId.
        /// </summary>
        [MaxLength(50)]
        public string ShipDate { get; set; }
        [MaxLength(50)]
        public string ParentOrderId { get; set; }
        [MaxLength(1000)]
        public string MultiOrderId { get; set; }

        /// <summary>
        /// Charges and weight are nullable doubles, so a missing figure is null rather than zero.
        /// </summary>
        public double? PublishedFreightCharge { get; set; }
        public double? NegotiatedFreightCharge { get; set; }
        public double? ParActualWeight { get; set; }

        /// <summary>
        /// IsProcessed is non-nullable, so new rows start at false.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsProcessed { get; set; }
        [MaxLength(100)]
        public string CarrierServiceName { get; set; }
    }
}

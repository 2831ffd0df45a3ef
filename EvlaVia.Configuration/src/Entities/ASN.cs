/*
 * Holds one row of the ASN table: notification settings for a shipment, linked by a tracking
 * number and an optional ShipRequest_Id, with five recipient slots numbered 1 to 5 that share one
 * layout. ConfigContext exposes it as ASNs, so EF reads and writes these properties as columns and
 * checks the MaxLength limits when saving. Most yes/no options are stored twice, as a bool and as
 * a parallel string, and the class does not derive either one from the other.
 */
using SQLite.CodeFirst;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// The TypeConverter attribute names this class itself. Because the class derives from
    /// ExpandableObjectConverter, a PropertyGrid or similar designer shows an ASN value as an
    /// expandable node listing its properties.
    /// </summary>
    [Serializable]
    [Table("ASN")]
    [TypeConverter(typeof(ASN))]
    public class ASN : ExpandableObjectConverter
    {
        /// <summary>
        /// Autoincrement comes from SQLite.CodeFirst and makes the SQLite column AUTOINCREMENT, so
        /// each new row gets an id above any used before, and EF reads the value back after the
        /// insert.
        /// </summary>
        [Key, Autoincrement]
        public long Id { get; set; }

        /// <summary>
        /// Nullable, so an ASN row can be saved with no ship request.
        /// </summary>
        public long? ShipRequest_Id { get; set; }

        /// <summary>
        /// EF validation rejects longer strings when SaveChanges runs and throws; SQLite itself
        /// does not enforce declared text lengths.
        /// </summary>
        [MaxLength(500)]
        public string TrackingNumber { get; set; }

        /// <summary>
        /// AllowEmptyStrings only affects string values. A bool is never null, so this column is
        /// NOT NULL with or without [Required], and the same holds for every Is... flag below.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsDeliveryNotify1 { get; set; }

        /// <summary>
        /// Text twin of IsDeliveryNotify1, capped at 50 characters. It is saved separately, so any
        /// code that changes the flag must also update this string if the two are to agree.
        /// </summary>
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

        /// <summary>
        /// Capped at 50 characters, while the EmailAddressN and PackListEmailAddressN fields allow
        /// 500, so a long address fails validation here but not there.
        /// </summary>
        [MaxLength(50)]
        public string FailedEmailAddress { get; set; }

        /// <summary>
        /// IsNotify and IsNotifyStr carry no slot number, unlike the flags that follow.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsNotify { get; set; }

        [MaxLength(50)]
        public string IsNotifyStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsShipNotify1 { get; set; }

        [MaxLength(50)]
        public string IsShipNotify1Str { get; set; }

        /// <summary>
        /// None of the five IsPackListN flags has a ...Str twin.
        /// </summary>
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

        /// <summary>
        /// These slot 1 contact limits (50, 50, 500, 500 and 15 characters) repeat unchanged in
        /// slots 2 to 5.
        /// </summary>
        [MaxLength(50)]
        public string NotifyCompany1 { get; set; }

        [MaxLength(50)]
        public string NotifyContact1 { get; set; }

        [MaxLength(500)]
        public string EmailAddress1 { get; set; }

        [MaxLength(500)]
        public string PackListEmailAddress1 { get; set; }

        /// <summary>
        /// The whole telephone string must fit in 15 characters, punctuation included; a ten-digit
        /// number written with parentheses, a space and a dash already uses 14.
        /// </summary>
        [MaxLength(15)]
        public string NotifyTelephone1 { get; set; }

        /// <summary>
        /// Slot 2 lists IsShipNotify before IsDeliveryNotify, the reverse of slot 1; values are
        /// mapped by name, so the order does not change what is stored.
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
        /// Slot 5 is the last one; a sixth recipient would need new properties and new columns.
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

/*
 * Holds notification settings tied to one shipment: sender fields, a global notify flag, and five
 * numbered recipient slots. Each slot has ship, delivery, exception and in-transit flags, a
 * pack-list flag, and company, contact, email, pack-list email and telephone fields. The ship,
 * delivery and exception flags, like IsNotify, each come as a bool plus a string with a Str
 * suffix, and nothing here keeps the two forms in agreement. The class is plain data for the
 * SLCEntities context, with no logic of its own.
 */
namespace EvlaVia.Configuration.Entities
{
    public class SLASN
    {
        public int Id { get; set; }
        /// <summary>
        /// A long value, wider than this class's own int Id. Its mapping comes from the model
        /// metadata that SLCEntities loads, since no attributes appear here.
        /// </summary>
        public long SLCShipmentInformation_Id { get; set; }
        public string TrackingNumber { get; set; }
        /// <summary>
        /// Slot 1's delivery flags sit here at the top rather than inside the slot-1 group below,
        /// while slots 2 to 5 list theirs right after IsPackListN.
        /// </summary>
        public bool IsDeliveryNotify1 { get; set; }
        public string IsDeliveryNotify1Str { get; set; }
        public string ShipFromCompany { get; set; }
        public string SubjectLine { get; set; }
        public string Memo { get; set; }
        public string PackListSubject { get; set; }
        public string FailedEmailAddress { get; set; }
        public bool IsNotify { get; set; }
        public string IsNotifyStr { get; set; }
        public bool IsShipNotify1 { get; set; }
        public string IsShipNotify1Str { get; set; }
        /// <summary>
        /// Pack-list and in-transit flags have no Str twin, unlike the ship, delivery and exception
        /// flags.
        /// </summary>
        public bool IsPackList1 { get; set; }
        public bool IsExceptionNotify1 { get; set; }
        public string IsExceptionNotify1Str { get; set; }
        public bool IsInTransitNotify1 { get; set; }
        public string NotifyCompany1 { get; set; }
        public string NotifyContact1 { get; set; }
        public string EmailAddress1 { get; set; }
        public string PackListEmailAddress1 { get; set; }
        public string NotifyTelephone1 { get; set; }
        public bool IsShipNotify2 { get; set; }
        public string IsShipNotify2Str { get; set; }
        public bool IsPackList2 { get; set; }
        public bool IsDeliveryNotify2 { get; set; }
        public string IsDeliveryNotify2Str { get; set; }
        public bool IsExceptionNotify2 { get; set; }
        public string IsExceptionNotify2Str { get; set; }
        public bool IsInTransitNotify2 { get; set; }
        public string NotifyCompany2 { get; set; }
        public string NotifyContact2 { get; set; }
        public string EmailAddress2 { get; set; }
        public string PackListEmailAddress2 { get; set; }
        public string NotifyTelephone2 { get; set; }
        public bool IsShipNotify3 { get; set; }
        public string IsShipNotify3Str { get; set; }
        public bool IsPackList3 { get; set; }
        public bool IsDeliveryNotify3 { get; set; }
        public string IsDeliveryNotify3Str { get; set; }
        public bool IsExceptionNotify3 { get; set; }
        public string IsExceptionNotify3Str { get; set; }
        public bool IsInTransitNotify3 { get; set; }
        public string NotifyCompany3 { get; set; }
        public string NotifyContact3 { get; set; }
        public string EmailAddress3 { get; set; }
        public string PackListEmailAddress3 { get; set; }
        public string NotifyTelephone3 { get; set; }
        public bool IsShipNotify4 { get; set; }
        public string IsShipNotify4Str { get; set; }
        public bool IsPackList4 { get; set; }
        public bool IsDeliveryNotify4 { get; set; }
        public string IsDeliveryNotify4Str { get; set; }
        public bool IsExceptionNotify4 { get; set; }
        public string IsExceptionNotify4Str { get; set; }
        public bool IsInTransitNotify4 { get; set; }
        public string NotifyCompany4 { get; set; }
        public string NotifyContact4 { get; set; }
        public string EmailAddress4 { get; set; }
        public string PackListEmailAddress4 { get; set; }
        public string NotifyTelephone4 { get; set; }
        public bool IsShipNotify5 { get; set; }
        public string IsShipNotify5Str { get; set; }
        public bool IsPackList5 { get; set; }
        public bool IsDeliveryNotify5 { get; set; }
        public string IsDeliveryNotify5Str { get; set; }
        public bool IsExceptionNotify5 { get; set; }
        public string IsExceptionNotify5Str { get; set; }
        public bool IsInTransitNotify5 { get; set; }
        public string NotifyCompany5 { get; set; }
        public string NotifyContact5 { get; set; }
        public string EmailAddress5 { get; set; }
        public string PackListEmailAddress5 { get; set; }
        public string NotifyTelephone5 { get; set; }

        /// <summary>
        /// Because the property is virtual, EF can substitute a lazy-loading proxy, so reading it
        /// on a tracked entity may query the database; on a plain new instance it stays null until
        /// set.
        /// </summary>
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
        /// <summary>
        /// Nullable, so a row may exist without a ship request.
        /// </summary>
        public long? ShipRequest_Id { get; set; }
    }
}

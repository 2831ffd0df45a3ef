/*
 * Holds the header of one shipment: tracking and PRO numbers, carrier, weight, pallet and piece
 * counts, notification emails and text, proof of delivery with signature bytes, tracking status,
 * HTML content slots and custom fields. EF6 conventions make the long Id the identity key and name
 * the table EODShipmentInformations. The detail, by-order and package types point back to it
 * through their ShipmentInformation_Id values. The context does not configure those links as
 * relationships.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvlaVia.Common;

namespace EvlaVia.Configuration.Entities
{
    public class EODShipmentInformation : ConfigBaseEntity
    {
        public long Id { get; set; }
        public string StationId { get; set; }
        /// <summary>
        /// This long cannot be null, so an unset ship request id saves as 0.
        /// </summary>
        public long ShipRequest_Id { get; set; }
        public string ParentOrderId { get; set; }
        public DateTime? ShipDate { get; set; }
        public string TrackingNumber { get; set; }
        public string ProNumber { get; set; }
        public decimal? Weight { get; set; }
        public string CarrierName { get; set; }
        public string CarrierServiceName { get; set; }
        public string BolNumber { get; set; }
        public string Warehouse { get; set; }
        public string PackListNotes { get; set; }
        public string PackListNotes2 { get; set; }
        /// <summary>
        /// The bools that cannot be null, such as PackListPrint and VoidIndicator, are false when
        /// they are not set.
        /// </summary>
        public bool PackListPrint { get; set; }
        public string RecordStatus { get; set; }
        public string LoadId { get; set; }
        public int? PalletQty { get; set; }
        public int? PieceQty { get; set; }
        public bool VoidIndicator { get; set; }
        public string FreightTerms { get; set; }
        public string LTLStatus { get; set; }
        public string TruckId { get; set; }      
        public string Email1 { get; set; }
        public string Email2 { get; set; }
        public string Email3 { get; set; }
        public string Email4 { get; set; }
        public string Email5 { get; set; }
        public string PackListSubject { get; set; }
        /// <summary>
        /// The published and negotiated charges are separate nullable decimals, so either one may
        /// be missing without the other.
        /// </summary>
        public decimal? ShipmentAndHandlingPublishedCharge { get; set; }
        public decimal? ShipmentAndHandlingNegotiatedCharge { get; set; }
        /// <summary>
        /// The coordinates are kept as strings, so no numeric range or format is enforced here.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public bool IsRecipientSigned { get; set; }
        /// <summary>
        /// EF maps a byte array to a binary column, and nothing in this type keeps it in step with
        /// IsRecipientSigned.
        /// </summary>
        public byte[] RecipientSignature { get; set; }     
        public string POD_URL { get; set; }    
        public string BOL_URL { get; set; }      
        public bool IsTextNotify { get; set; }      
        public string TextNotifyNumber { get; set; }     
        public string TextMessage { get; set; }    
        public DateTime? DeliveryDate { get; set; }     
        public string AceNumber { get; set; }  
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Custom6 { get; set; }
        public string Custom7 { get; set; }
        public string Custom8 { get; set; }
        public string Custom9 { get; set; }
        public string Custom10 { get; set; }
        public string HtmlContent1 { get; set; } 
        public string HtmlContent2 { get; set; }
        public string HtmlContent3 { get; set; }
        public string HtmlContent4 { get; set; }
        public string HtmlContent5 { get; set; }
        public string HtmlContent6 { get; set; }
        public string HtmlContent7 { get; set; }
        public string HtmlContent8 { get; set; }
        public string HtmlContent9 { get; set; }
        public string HtmlContent10 { get; set; }
        public string TrkCarrierStatus { get; set; }
        public string TrkStatus { get; set; }        
        /// <summary>
        /// The scheduled delivery date is a string, while TrkQueryDate is a DateTime?, so only the
        /// query date is stored as a date value. The same holds for ExpDelDate below.
        /// </summary>
        public string TrkSchedDelDate { get; set; }
        public DateTime? TrkQueryDate { get; set; }
        public string TrkCarrierActivity { get; set; }       
        public string TrkCurrentLocation { get; set; }
        public string ExpDelDate { get; set; }
        public string ExpTranTime { get; set; }
    }
}

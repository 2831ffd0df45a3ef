/*
 * Plain data holders with no logic. One groups five numbered address slots, a failure address, a
 * subject line and a memo, plus a parallel set of five pack-list addresses and a pack-list
 * subject. The other carries shipment outcome values alongside a HasResult flag.
 */
using System;

namespace EvlaVia.Configuration.Entities.Models
{
    /// <summary>
    /// Addresses are fixed numbered string properties rather than a collection, so code reading
    /// them has to check each of the five slots and handle null or empty ones itself.
    /// </summary>
    public class ASN
    {
        public string EmailAddress1 { get; set; }

        public string EmailAddress2 { get; set; }

        public string EmailAddress3 { get; set; }

        public string EmailAddress4 { get; set; }

        public string EmailAddress5 { get; set; }

        public string FailedEmailAddress { get; set; }

        public string SubjectLine { get; set; }

        public string Memo { get; set; }

        /// <summary>
        /// These five slots and the subject below mirror the ones above, but they are kept as
        /// separate values.
        /// </summary>
        public string PackListEmailAddress1 { get; set; }

        public string PackListEmailAddress2 { get; set; }

        public string PackListEmailAddress3 { get; set; }

        public string PackListEmailAddress4 { get; set; }

        public string PackListEmailAddress5 { get; set; }

        public string PackListSubject { get; set; }

        public ASN()
        {
        }
    }

    public class BanyanShipmentResult
    {
        public decimal Weight { get; set; }

        public string CarrierServiceName { get; set; }

        public string BolNumber { get; set; }

        public string ProNumber { get; set; }

        public string StatusCode { get; set; }

        public string PayType { get; set; }

        public decimal FreightCost { get; set; }

        public decimal FreightCharge { get; set; }

        /// <summary>
        /// ShipDate, NumberOfParcels and LTLPieceQuantity are nullable, so an unset value stays
        /// null, while Weight, FreightCost and FreightCharge default to zero and cannot tell unset
        /// from zero.
        /// </summary>
        public DateTime? ShipDate { get; set; }

        public string FreightTerms { get; set; }

        public int? NumberOfParcels { get; set; }

        public int? LTLPieceQuantity { get; set; }

        /// <summary>
        /// Defaults to false and is not derived from the other properties.
        /// </summary>
        public bool HasResult { get; set; }
    }
}

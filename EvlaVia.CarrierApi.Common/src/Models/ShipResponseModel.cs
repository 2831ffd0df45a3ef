/*
 * Result of a shipment request: master tracking number, per-package results, charge totals,
 * success state, raw request and response text, and errors.
 */
using System.Collections.Generic;


namespace EvlaVia.CarrierApi.Common.Models
{
    public class ShipResponseModel
    {


        public string Carrier { get; set; }
        public string MasterTrackingNumber { get; set; }
        /// <summary>
        /// One ShipPackageResponseModel per package, each with its own label and tracking number.
        /// </summary>
        public List<ShipPackageResponseModel> ShipPackageResponse { get; set; }
        public string NegotiatedRateCharges { get; set; }
        public string NegotiatedRateChargesWithTaxes { get; set; }
        public string ShipmentCharges { get; set; }
        public string ShipmentChargesWithTaxes { get; set; }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Raw request and response text kept alongside the parsed fields.
        /// </summary>
        public string JsonRequest { get; set; }
        public string JsonResponse { get; set; }
        public string Exception { get; set; }
        public List<ErrorModel> Errors { get; set; }
        public string LabelOutputType { get; set; }
        public string TotalTaxes { get; set; }
        /// <summary>
        /// Nullable numeric totals sit beside the string charge fields above; nothing here keeps
        /// the two forms in step.
        /// </summary>
        public double? GrossNegotiatedCharges { get; set; }
        public double? GrossShipmentCharges { get; set; }

    }
}

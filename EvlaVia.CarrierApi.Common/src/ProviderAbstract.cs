/*
 * Declares the carrier contract for rating, tracking and transit time. It uses SLShipFrom, ShipTo
 * and Parcel rather than ShipFromModel, ShipToModel and ParcelModel, and adds a residential flag
 * to the rate call.
 */
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Common
{
    public abstract class ProviderAbstract
    {
        /// <summary> 
        /// Gets rates from the carrier based on the parameter values.
        /// </summary>
        public abstract RateResponseModel GetRates(SLShipFrom FromAddress,
                                                        ShipTo ToAddress,
                                                        List<Parcel> Boxes,
                                                        string Service = null, bool IsResidential = false);

        /// <summary>
        /// Track Shipment
        /// </summary>
        /// <param name="TrackingNumber"></param>
        public abstract TrackResponseModel Track(string TrackingNumber);
        /// <summary>
        /// Transit time also comes back as a RateResponseModel; weight and box count are strings
        /// that default to null.
        /// </summary>
        public abstract RateResponseModel GetTimeInTransit(SLShipFrom FromAddress,
                                                        ShipTo ToAddress,
                                                        string PickupDate,
                                                        string Weight = null,
                                                        string NoOfBoxes = null);



    }
}

/*
 * Routes the provider contract's rate and tracking calls to FedEx. Each call builds a new
 * FedexRates or FedexTrack and returns what that object produces.
 */
using EvlaVia.CarrierApi.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;
using System.Linq;


namespace EvlaVia.CarrierApi.FedEx
{
    public class FedexRateManager : ProviderAbstract
    {
        public override RateResponseModel GetRates(ShipFrom FromAddress,
            ShipTo ToAddress, List<Parcel> Boxes, string FedexServiceType = null, bool IsResidential = false)
        {
            RateResponseModel responseModel = new RateResponseModel();
            FedexRates fedexRates = new FedexRates();
            return fedexRates.GetRates(FromAddress, ToAddress, Boxes, FedexServiceType, IsResidential);
        }

        public override TrackResponseModel Track(string TrackingNumber)
        {
            FedexTrack fedexTrack = new FedexTrack();
            // Only the first tracking result is returned; an empty result gives null through
            // FirstOrDefault.
            return fedexTrack.GetTrackStatus(TrackingNumber).FirstOrDefault();
        }


    }
}

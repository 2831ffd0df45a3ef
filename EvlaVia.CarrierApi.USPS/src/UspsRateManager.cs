/*
 * Routes USPS carrier calls to helper classes. GetRates chooses domestic or international pricing
 * by comparing the two addresses' ISO country codes, then passes the boxes and the optional
 * service to UspsRates. Track passes the tracking number to UspsTrack and returns its model
 * unchanged.
 */
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.USPS;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS
{
    public class UspsRateManager : ProviderAbstract
    {
        public override RateResponseModel GetRates(ShipFrom FromAddress, ShipTo ToAddress, List<Parcel> Boxes, string UspsService = null, bool IsResidential = false)
        {
            var response = new RateResponseModel();

            var rates = new UspsRates();
            // Matching ISO codes on both addresses count as domestic, whichever country they name.
            // Any mismatch takes the international path.
            if (FromAddress.CountryCodeIso == ToAddress.CountryCodeIso)
            {
                response = rates.GetDomesticRates(FromAddress, ToAddress, Boxes, UspsService);
            }
            else
            {
                response = rates.GetInternationalRates(FromAddress, ToAddress, Boxes, UspsService);
            }

            return response;
        }

        public override RateResponseModel GetTimeInTransit(ShipFrom FromAddress, ShipTo ToAddress, string PickupDate, string Weight = null, string NoOfBoxes = null)
        {
            var response = new RateResponseModel();
            return response;
        }

        public override TrackResponseModel Track(string TrackingNumber)
        {
            var response = new TrackResponseModel();
            var track = new UspsTrack();
            return track.GetTrackStatus(TrackingNumber);
        }
    }
}

namespace EvlaVia.CarrierApi.UPS
{
    using EvlaVia.Common.Enums;
    using EvlaVia.Common.Models;
    using EvlaVia.CarrierApi.Common;
    using EvlaVia.Configuration.Entities;
    using System.Collections.Generic;
    using EvlaVia.Helpers.Objects;

    public class UpsRateManager : ProviderAbstract
    {
        /// <summary>
        /// Get all distribution rates
        /// </summary> 
        /// <returns></returns>
        public override RateResponseModel GetRates(ShipFrom FromAddress, ShipTo ToAddress, List<Parcel> Boxes, string UpsServiceCode = null, bool IsResidential = false)
        {
            var rates = new RateResponseModel();
            var p = new UpsRates();
            rates = p.GetRates(FromAddress, ToAddress, Boxes, UpsServiceCode, IsResidential);

            /*Create another instance for SurePost rates to handle only 1 box for now*/
            if (Boxes.Count == 1)
            {
                var sureRates = GetSurePostRates(FromAddress, ToAddress, Boxes, UpsServiceCode, IsResidential);

                // Only the first SurePost rate is kept. A failed or empty SurePost result leaves
                // the standard rates unchanged.
                if (sureRates.IsSuccess && sureRates.CarrierApiRates.Count > 0)
                {
                    rates.CarrierApiRates.Add(sureRates.CarrierApiRates[0]);
                }
            }

            return rates;
        }

        /// <summary>
        /// This returns IsSuccess false when no service branch runs.
        /// </summary>
        private RateResponseModel GetSurePostRates(ShipFrom FromAddress, ShipTo ToAddress, List<Parcel> Boxes, string UpsServiceCode, bool IsResidential)
        {
            RateResponseModel rates = new RateResponseModel();

            rates.IsSuccess = false;

            var p = new UpsRates();

            // The ounce conversion is applied to this copy, and only the code 92 request is sent
            // the copy. Code 93 is sent the original Boxes.
            var bxs = ObjectCopier.ShallowClone(Boxes[0]);
            
            /* based on mapping, a pre-sorted which has weight less than 1lb will be shipped via SurePost Third-party (code 92), where if weight is more than 1lb, it is shipped via SurePost BPM (code 93) */

            if (bxs.ParDimWeight > 0 && bxs.ParDimWeight < 1)
            {
                // Pounds are converted to ounces for the under-one-pound service, e.g. 0.5 lb
                // becomes 8 oz.
                bxs.ParDimWeight = bxs.ParDimWeight * 16;
                rates = p.GetRates(FromAddress, ToAddress, new List<Parcel>() { bxs }, "92", IsResidential);
            }
            else if (bxs.ParDimWeight >= 1)
            {
                // Code 93 is used from exactly 1 lb upward, with the weight left in pounds.
                rates = p.GetRates(FromAddress, ToAddress, Boxes, "93", IsResidential);
            }
            else
            {
                if (bxs.ParActualWeight < 1)
                {
                    bxs.ParActualWeight = bxs.ParActualWeight * 16;
                    rates = p.GetRates(FromAddress, ToAddress, new List<Parcel>() { bxs }, "92", IsResidential);
                }
                else if (bxs.ParActualWeight >= 1)
                {
                    rates = p.GetRates(FromAddress, ToAddress, Boxes, "93", IsResidential);
                }
            }            
            return rates;
        }

        /// <summary>
        ///  Get Time In Transit
        /// </summary>
        /// <returns></returns>
        public override RateResponseModel GetTimeInTransit(ShipFrom FromAddress, ShipTo ToAddress, string PickupDate, string Weight = "1", string NoOfBoxes = null)
        {
            var rateResponseModel = new RateResponseModel();
            var t = new UpsTimeInTransit();
            return t.GetTimeInTransit(FromAddress, ToAddress, PickupDate, Weight, NoOfBoxes);
        }

        /// <summary>
        /// Get Track Status for Tracking Number
        /// </summary>
        /// <param name="TrackingNumber"></param>
        /// <returns></returns>
        public override TrackResponseModel Track(string TrackingNumber)
        {
            var trackingResponse = new TrackResponseModel();
            var t = new UpsTrack();
            return t.GetTrackStatus(TrackingNumber);
        }
    }
}

using System.Collections.Generic;
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Helpers.Objects;

namespace EvlaVia.CarrierApi.UPS.V1{
    public class UpsRateManager : ApiProviderAbstract
    {
        private string accessToken { get; set; }
        private string accountNumber { get; set; }
        private Mode mode;

        public UpsRateManager(string _accessToken, string _accountNo, Mode _mode)
        {
            accessToken = _accessToken;
            accountNumber = _accountNo;
            mode = _mode;
        }
        public override RateResponseModel GetRates(ShipFromModel FromAddress, ShipToModel ToAddress, List<ParcelModel> Boxes, string UpsServiceCode = null)
        {
            RateResponseModel rateResponse = new RateResponseModel();

            UpsRates ups = new UpsRates(accessToken, this.accountNumber, mode);
            rateResponse = ups.GetRates(FromAddress, ToAddress, Boxes, UpsServiceCode);

            if (Boxes.Count == 1)
            {
                RateResponseModel surePostResponse = GetSurePostRates(accessToken, FromAddress, ToAddress, Boxes, UpsServiceCode);
                if (surePostResponse.IsSuccess && surePostResponse.Rates.Count > 0)
                {
                    rateResponse.Rates.Add(surePostResponse.Rates[0]);
                }
            }
            return rateResponse;
        }

        private RateResponseModel GetSurePostRates(string accessToken, ShipFromModel FromAddress, ShipToModel ToAddress, List<ParcelModel> Boxes, string UpsServiceCode)
        {
            RateResponseModel surePostResponse = new RateResponseModel();
            surePostResponse.IsSuccess = false;
            UpsRates ups = new UpsRates(accessToken, this.accountNumber, mode);

            var clonedParcelSurePost = ObjectCopier.ShallowClone(Boxes[0]);
            if (clonedParcelSurePost.ParDimWeight > 0)
            {
                if (clonedParcelSurePost.ParDimWeight < 1)
                {
                    clonedParcelSurePost.ParDimWeight = clonedParcelSurePost.ParDimWeight * 16;
                    surePostResponse = ups.GetRates(FromAddress, ToAddress, new List<ParcelModel>() { clonedParcelSurePost }, "92");
                }
                else
                {
                    surePostResponse = ups.GetRates(FromAddress, ToAddress, Boxes, "93");
                }
            }
            else if (clonedParcelSurePost.ParActualWeight != null)
            {
                if (clonedParcelSurePost.ParActualWeight < 1)
                {
                    clonedParcelSurePost.ParActualWeight = clonedParcelSurePost.ParActualWeight * 16;
                    surePostResponse = ups.GetRates(FromAddress, ToAddress, new List<ParcelModel>() { clonedParcelSurePost }, "92");
                }
                else
                {
                    surePostResponse = ups.GetRates(FromAddress, ToAddress, Boxes, "93");
                }
            }
            return surePostResponse;
        }
    }
}

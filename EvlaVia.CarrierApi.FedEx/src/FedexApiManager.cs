/*
 * Adapts the shared rate-provider contract to FedEx. It keeps the account number, access token and
 * mode given at construction and passes them to a new FedexRatesApi on each GetRates call.
 */
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.FedEx.V1;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.FedEx
{
    public class FedexApiManager : ApiProviderAbstract
    {
        private string accountNo;
        private string accessToken;
        private Mode mode;


        public FedexApiManager(string accountNo,string accessToken, Mode mode, List<InternationalGoodsModel> internationalGoods = null)
        {
            this.accountNo = accountNo;
            this.accessToken = accessToken;
            this.mode = mode;
        }


        public override RateResponseModel GetRates(ShipFromModel FromAddress,
            ShipToModel ToAddress, List<ParcelModel> Boxes, string Service = null)
        {
            RateResponseModel responseModel = new RateResponseModel();
            // A new rates client is built on each call, so nothing is cached between requests.
            // Weight and dimension units are always LB and IN here.
            FedexRatesApi fedexRatesApi = new FedexRatesApi(this.accountNo, this.accessToken, this.mode, "LB", "IN");
            return fedexRatesApi.GetRates(FromAddress, ToAddress, Boxes, Service);
        }
    }
}

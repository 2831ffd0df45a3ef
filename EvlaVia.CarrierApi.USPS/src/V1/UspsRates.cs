using Newtonsoft.Json;
using EvlaVia.Common.Helpers;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using EvlaVia.CarrierApi.USPS.V1.Request.Rate;
using EvlaVia.CarrierApi.USPS.V1.Response.Rate;
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Enums.USPS;
using EvlaVia.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.USPS.V1.Response.ServiceStd;

namespace EvlaVia.CarrierApi.USPS.V1
{
    public class UspsRates : BaseUspsApi
    {
        RateResponseModel rateResponse;
        private string method = "prices/v3/total-rates/search";

        public UspsRates(string accessToken, Mode mode)
        {
            this._AccessToken = accessToken;
            this._Mode = mode;
            if (string.IsNullOrEmpty(this._BaseUrl))
            {
                _BaseUrl = mode == Mode.Live ? _BaseUrlLive : _BaseUrlDemo;
            }
        }

        public RateResponseModel GetRates(ShipFromModel fromAddress, ShipToModel toAddress, List<ParcelModel> Boxes, string ServiceCode = null)
        {
            rateResponse = new RateResponseModel();

            try
            {
                int i = 0;
                foreach (var box in Boxes)
                {
                    if (i == 0)
                    {
                        rateResponse = this.GetPackageRates(fromAddress, toAddress, box, ServiceCode);
                    }
                    else
                    {
                        var rates = this.GetPackageRates(fromAddress, toAddress, box, ServiceCode);
                        if (!rates.IsSuccess)
                        {
                            return rates;
                        }
                        rateResponse.Rates.RemoveAll(x => !rates.Rates.Any(p => p.ServiceCode == x.ServiceCode && p.Service == x.Service));
                        foreach (var rate in rateResponse.Rates)
                        {
                            var newRate = rates.Rates.FirstOrDefault(p => p.ServiceCode == rate.ServiceCode && p.Service == rate.Service);
                            double d = double.Parse(rate.Rate);
                            double dNew = double.Parse(newRate.Rate);
                            rate.Rate = (d + dNew).ToString("0.00");

                            if (rate.NegotiatedRate == null || newRate.NegotiatedRate == null)
                            {
                                rate.NegotiatedRate = null;
                                continue;
                            }
                            d = double.Parse(rate.NegotiatedRate);
                            dNew = double.Parse(newRate.NegotiatedRate);
                            rate.NegotiatedRate = (d + dNew).ToString("0.00");
                        }
                    }
                    i++;
                }

                logHelper.CarrierApiLogMessage($"---------USPS Rate API packages accumulate rates----------------");
                logHelper.CarrierApiLogMessage(JsonConvert.SerializeObject(rateResponse.Rates, Formatting.Indented));
            }
            catch (Exception ex)
            {
                logHelper.LogMessage("USPS GetRates: " + ex.ToString(), "");
                if (rateResponse.IsSuccess)
                {
                    rateResponse.IsSuccess = false;
                    rateResponse.Message = ex.Message;
                    rateResponse.Exception = ex.ToString();
                }
            }

            return rateResponse;
        }

        private RateResponseModel GetPackageRates(ShipFromModel fromAddress, ShipToModel toAddress, ParcelModel box, string serviceCode = null)
        {
            RateResponseModel rateResponse = new RateResponseModel();
            try
            {
                rateResponse = GetPackageRatesByPriceType(fromAddress, toAddress, box, PriceType.CONTRACT, serviceCode);
                if (!rateResponse.IsSuccess)
                {
                    return rateResponse;
                }

                GetServiceEstimate(rateResponse.Rates, fromAddress.PostalCode, toAddress.PostalCode, serviceCode);

                var rateResponseRetail = GetPackageRatesByPriceType(fromAddress, toAddress, box, PriceType.RETAIL, serviceCode);
                if (!rateResponseRetail.IsSuccess && rateResponseRetail.Rates.Count == 0)
                {
                    return rateResponse;
                }

                foreach (RateModel rate in rateResponse.Rates)
                {
                    var findR = rateResponseRetail.Rates.FirstOrDefault(x => x.Service == rate.Service);
                    if (findR != null)
                    {
                        rate.NegotiatedRate = findR.Rate;
                    }
                }
            }
            catch (Exception ex)
            {
                logHelper.LogMessage("USPS GetPackageRates: " + ex.ToString(), "");
            }

            return rateResponse;
        }

        public RateResponseModel GetPackageRatesByPriceType(ShipFromModel fromAddress, ShipToModel toAddress, ParcelModel box, PriceType priceType, string serviceCode = null)
        {
            RateResponseModel rateResponse = new RateResponseModel();

            List<RateModel> packageRates = new List<RateModel>();
            rateResponse.IsSuccess = false;
            rateResponse.Carrier = EvlaVia.CarrierApi.Common.Enums.Carriers.USPS.ToString();

            try
            {
                RateRequest request = new RateRequest();
                request.originZIPCode = fromAddress.PostalCode;
                request.destinationZIPCode = toAddress.PostalCode;

                if (box.ParActualWeight.HasValue)
                    if (box.ParActualWeight.Value > 0)
                    { request.weight = box.ParActualWeight.Value; }

                if (box.Length.HasValue)
                    if (box.Length.Value > 0)
                    { request.length = box.Length.Value; }

                if (box.Width.HasValue)
                    if (box.Width.Value > 0)
                    { request.width = box.Width.Value; }

                if (box.Height.HasValue)
                    if (box.Height.Value > 0)
                    { request.height = box.Height.Value; }

                request.mailClass = MailClass.USPS_GROUND_ADVANTAGE.ToString();

                if (!string.IsNullOrEmpty(serviceCode))
                {
                    if (serviceCode == MailClass.USPS_GROUND_ADVANTAGE_REQUESTED.ToString())
                    {
                        serviceCode = EnumHelper.GetEnumDescription(MailClass.USPS_GROUND_ADVANTAGE_REQUESTED);
                    }
                    request.mailClass = serviceCode;
                }

                request.mailingDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd");

                List<int> extraServices = new List<int>();
                if (toAddress.IsResidential)
                {
                    extraServices.Add(415);
                }
                request.extraServices = extraServices;
                request.priceType = priceType.ToString();

                string jsonDataRequest = JsonSerializationHelper.SerializeObject(request);

                logHelper.CarrierApiLogMessage($"---------USPS Rate API request data: {request.priceType}----------------");
                logHelper.CarrierApiLogMessage(jsonDataRequest);

                HttpClient rateClient = new HttpClient
                {
                    Options =
                    {
                        Headers =
                        {
                            {"Authorization", "Bearer" }
                        },
                        Authorization = HttpClientAuthorization.Oauth2,
                        AuthToken = this._AccessToken,
                    },
                };

                var result = rateClient.PostJson<RateRequest>(_BaseUrl, method, request);
                if (!result.IsSucceeded)
                {
                    rateResponse.Message = result.Message.ToString();
                    rateResponse.Exception = result.StatusCode.ToString();
                    return rateResponse;
                }
                RateResponse response = Newtonsoft.Json.JsonConvert.DeserializeObject<RateResponse>(result.Message.ToString());
                if (response == null || response.rateOptions == null)
                {
                    rateResponse.Message = "No response received.";
                    rateResponse.Exception = "null";
                    return rateResponse;
                }

                var json = JsonConvert.SerializeObject(response, Formatting.Indented);
                logHelper.CarrierApiLogMessage($"---------USPS Rate API response json: {request.priceType}----------------");
                logHelper.CarrierApiLogMessage(json);

                ParseRateResponse(response, packageRates);

                rateResponse.IsSuccess = true;
                rateResponse.Rates = packageRates;
                logHelper.CarrierApiLogMessage($"---------USPS Rate API package rates: {request.priceType}----------------");
                logHelper.CarrierApiLogMessage(JsonConvert.SerializeObject(packageRates, Formatting.Indented));
            }
            catch (Exception ex)
            {
                rateResponse.IsSuccess = false;
                rateResponse.Message = ex.Message;
                rateResponse.Exception = ex.ToString();

                logHelper.CarrierApiLogMessage($"---------USPS Rate API returns error----------------");
                logHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                logHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.ToString());
            }

            return rateResponse;
        }

        private void ParseRateResponse(RateResponse response, List<RateModel> lstRate)
        {
            if (response.rateOptions.Count == 0)
            {
                return;
            }

            List<string> serviceExcludeKeywords = new List<string>{ "Library", "Media", "Bound", "Machinable"};

            foreach (var rateResponse in response.rateOptions)
            {
                if (rateResponse.rates.Count == 0)
                {
                    continue;
                }

                if (serviceExcludeKeywords.Any(keyword => rateResponse.rates[0].description.ToUpper().Contains(keyword.ToUpper()))
                    && rateResponse.rates[0].description.ToUpper() != "USPS GROUND ADVANTAGE MACHINABLE SINGLE-PIECE")
                {
                    continue;
                }

                //add rate to list
                RateModel rate = new RateModel();
                rate.Carrier = EvlaVia.CarrierApi.Common.Enums.Carriers.USPS.ToString();
                rate.Service = rateResponse.rates[0].description;
                rate.ServiceCode = rateResponse.rates[0].mailClass;
                rate.Rate = rateResponse.totalBasePrice.ToString("0.00");
                if (rateResponse.totalPrice > 0)
                {
                    rate.Rate = rateResponse.totalPrice.ToString("0.00");
                }
                rate.RateZone = rateResponse.rates[0].zone;

                lstRate.Add(rate);
            }
        }

        private void GetServiceEstimate(List<RateModel> lstRate, string fromPostalCode, string toPostalCode, string serviceCode = null)
        {
            UspsServiceStd uspsRest = new UspsServiceStd(this._AccessToken, _Mode);
            var serviceEstimates = uspsRest.GetServiceEstimates(fromPostalCode, toPostalCode, serviceCode);
            if (serviceEstimates == null)
            {
                return;
            }
            foreach (var serviceEstimate in serviceEstimates)
            {
                List<RateModel> rates = lstRate.Where(s => s.ServiceCode == serviceEstimate.mailClass).ToList();
                foreach (var rate in rates)
                {
                    if (serviceEstimate.serviceStandard != null)
                    {
                        rate.NumberOfDays = serviceEstimate.serviceStandard;
                    }

                    if (serviceEstimate.delivery != null)
                    {
                        rate.Guaranteed = serviceEstimate.delivery.guaranteedDelivery;
                        rate.DeliveryTime = rate.DeliveryDate = serviceEstimate.delivery.scheduledDeliveryDateTime.ToString();
                    }
                }
            }
        }
    }
}

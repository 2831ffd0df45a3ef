/*
 * Fetches USPS international prices for a shipment of one or more boxes. For each box,
 * GetPackageRates requests commercial prices, attaches service-standard estimates from
 * UspsServiceStd, then requests retail prices and stores each as NegotiatedRate on the commercial
 * rate with the same description. GetRates keeps only the services present for every box and adds
 * their prices together. Errors are logged and reported through IsSuccess, Message and Exception
 * on the returned model rather than thrown out of GetRates.
 */
using Newtonsoft.Json;
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Enums.USPS;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.USPS.V1.Request;
using EvlaVia.CarrierApi.USPS.V1.Request.InternationalRate;
using EvlaVia.CarrierApi.USPS.V1.Response.Rate;
using EvlaVia.CarrierApi.USPS.V1.Response.ServiceStd;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using EvlaVia.Helpers.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.CarrierApi.USPS.V1
{
    public class UspsInternationalRates : BaseUspsApi
    {
        #region CONSTRUCTOR

        public UspsInternationalRates(string accessToken, Mode mode)
        {
            _AccessToken = accessToken;
            _Mode = mode;
            if (string.IsNullOrEmpty(_BaseUrl))
            {
                _BaseUrl =
                 mode == Mode.Live
              ? this._BaseUrlLive
              : this._BaseUrlDemo
            ;
            }
        }

        #endregion CONSTRUCTOR

        #region PRIVATE VARIABLE

        private string method = "international-prices/v3/total-rates/search";
        private RateResponseModel rateResponse;

        #endregion PRIVATE VARIABLE

        #region Get Rates

        /// <summary>
        /// The first box's result seeds rateResponse, and each later box narrows and adds to it.
        /// For example, if box 1 gives Priority 20.00 and Express 45.00 and box 2 gives only
        /// Priority 18.50, the result is Priority 38.50 and Express is dropped.
        /// </summary>
        public RateResponseModel GetRates(ShipFromModel fromAddress, ShipToModel toAddress, List<ParcelModel> Boxes, string ServiceCode = null)
        {
            this.rateResponse = new RateResponseModel();
            try
            {
                int num = 0;
                foreach (ParcelModel parcelModel in Boxes)
                {
                    // The first box's result is taken whatever its IsSuccess. A failure on any
                    // later box returns that box's result at once and discards the totals.
                    if (num == 0)
                    {
                        this.rateResponse = this.GetPackageRates(fromAddress, toAddress, parcelModel, ServiceCode);
                    }
                    else
                    {
                        RateResponseModel packageRates = this.GetPackageRates(fromAddress, toAddress, parcelModel, ServiceCode);
                        if (!packageRates.IsSuccess)
                        {
                            return packageRates;
                        }
                        // Drops every accumulated rate whose ServiceCode and Service pair this box
                        // lacks, so each rate in the loop below has a match and rateModel is not
                        // null.
                        this.rateResponse.Rates.RemoveAll(r => !packageRates.Rates.Any(p => p.ServiceCode == r.ServiceCode && p.Service == r.Service));
                        foreach (RateModel rate in this.rateResponse.Rates)
                        {
                            RateModel rateModel = packageRates.Rates.FirstOrDefault(p => p.ServiceCode == rate.ServiceCode && p.Service == rate.Service);
                            // Rates are strings, so they are parsed, added and written back with
                            // two decimals, all under the current culture.
                            double rateValue = double.Parse(rate.Rate);
                            double packageValue = double.Parse(rateModel.Rate);
                            rate.Rate = (rateValue + packageValue).ToString("0.00");
                            // If either side lacks a retail price, the total has none, since a
                            // partial sum would cover only some of the boxes.
                            if (rate.NegotiatedRate == null || rateModel.NegotiatedRate == null)
                            {
                                rate.NegotiatedRate = null;
                                continue;
                            }
                            rateValue = double.Parse(rate.NegotiatedRate);
                            packageValue = double.Parse(rateModel.NegotiatedRate);
                            rate.NegotiatedRate = (rateValue + packageValue).ToString("0.00");
                        }
                    }
                    ++num;
                }
                this.logHelper.CarrierApiLogMessage("---------USPS International Rate API packages accumulate rates----------------");
                this.logHelper.CarrierApiLogMessage(JsonConvert.SerializeObject(this.rateResponse.Rates, Formatting.Indented));
            }
            catch (Exception ex)
            {
                this.logHelper.LogMessage("USPS GetRates: " + ex.ToString(), "");
                // Only a model that is still successful is marked failed, so a failure message
                // already returned for a box is not overwritten.
                if (this.rateResponse.IsSuccess)
                {
                    this.rateResponse.IsSuccess = false;
                    this.rateResponse.Message = ex.Message;
                    this.rateResponse.Exception = ex.ToString();
                }
            }
            return this.rateResponse;
        }
        /// <summary>
        /// Prices one box. The commercial call decides success; a retail call that failed with no
        /// rates leaves the commercial result without NegotiatedRate values.
        /// </summary>
        private RateResponseModel GetPackageRates(ShipFromModel fromAddress, ShipToModel toAddress, ParcelModel box, string serviceCode = null)
        {
            RateResponseModel rateResponse = new RateResponseModel();
            try
            {
                rateResponse = GetPackageRatesByPriceType(fromAddress, toAddress, box, PriceType.COMMERCIAL, serviceCode);
                if (!rateResponse.IsSuccess)
                {
                    return rateResponse;
                }
                else
                {
                    // Estimates are attached before the retail call and only to the commercial
                    // rates, matched by ServiceCode.
                    GetServiceEstimate(rateResponse.Rates, fromAddress.PostalCode, toAddress.PostalCode, serviceCode);
                    RateResponseModel rateResponse1 = GetPackageRatesByPriceType(fromAddress, toAddress, box, PriceType.RETAIL, serviceCode);
                    if (!rateResponse1.IsSuccess && rateResponse1.Rates.Count == 0)
                    {
                        return rateResponse;
                    }
                    else
                    {
                        foreach (RateModel rate in rateResponse.Rates)
                        {
                            // Retail prices are matched on Service description alone, not on
                            // ServiceCode; a commercial rate with no retail match keeps its
                            // NegotiatedRate unchanged.
                            RateModel rateModel = rateResponse1.Rates.FirstOrDefault(x => x.Service == rate.Service);
                            if (rateModel != null)
                            {
                                rate.NegotiatedRate = rateModel.Rate;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged; whatever rateResponse held at that point is
                // returned, which may still report success.
                this.logHelper.LogMessage("USPS GetPackageRates: " + ex.ToString(), "");
            }
            return rateResponse;
        }

        /// <summary>
        /// Builds one request for the box and price type, posts it as JSON, and maps the reply
        /// through ParseRateResponse. IsSuccess starts false and becomes true only after parsing
        /// completes.
        /// </summary>
        private RateResponseModel GetPackageRatesByPriceType(ShipFromModel fromAddress, ShipToModel toAddress, ParcelModel box, PriceType priceType, string serviceCode = null)
        {
            RateResponseModel rateResponse = new RateResponseModel();
            List<RateModel> rates = new List<RateModel>();
            rateResponse.IsSuccess = false;
            rateResponse.Carrier = EvlaVia.CarrierApi.Common.Enums.Carriers.USPS.ToString();

            try
            {
                //Request Body
                IntRateRequest rateRequest = new IntRateRequest();
                rateRequest.originZIPCode = fromAddress.PostalCode;
                rateRequest.foreignPostalCode = toAddress.PostalCode;
                rateRequest.destinationCountryCode = toAddress.CountryCodeIso;
                // Weight and each dimension are copied only when present and greater than zero;
                // otherwise the request field keeps its default value.
                if (box.ParActualWeight != null)
                {
                    if (box.ParActualWeight.Value > 0)
                    {
                        rateRequest.weight = box.ParActualWeight.Value;
                    }
                }
                if (box.Length.HasValue)
                {
                    if (box.Length > 0)
                    {
                        rateRequest.length = box.Length.Value;

                    }
                }
                if (box.Width.HasValue)
                {
                    if (box.Width > 0)
                    {
                        rateRequest.width = box.Width.Value;
                    }
                }
                if (box.Height.HasValue)
                {
                    if (box.Height > 0)
                    {
                        rateRequest.height = box.Height.Value;
                    }


                }
                // With no serviceCode, PRIORITY_MAIL is requested. A given code is sent as the
                // mail class, and the PRIORITY_MAIL_EXPRESS name is first swapped for that enum
                // member's description.
                rateRequest.mailClass = MailClass.PRIORITY_MAIL.ToString();
                if (!string.IsNullOrEmpty(serviceCode))
                {
                    if (serviceCode == MailClass.PRIORITY_MAIL_EXPRESS.ToString())
                    {
                        serviceCode = EnumHelper.GetEnumDescription(MailClass.PRIORITY_MAIL_EXPRESS);
                    }
                    rateRequest.mailClass = serviceCode;
                }
                // Mailing date is today's local date in year-month-day form, so requests made near
                // midnight follow the server's clock.
                rateRequest.mailingDate = DateTime.Now.ToString("yyyy-MM-dd");
                var extraServices = new List<int>();
                if (toAddress.IsResidential)
                {
                    // Residential destinations add extra-service code 415; other destinations send
                    // an empty list.
                    extraServices.Add(415);
                }
                rateRequest.extraServices = extraServices;
                rateRequest.priceType = priceType.ToString();
                string json = JsonSerializationHelper.SerializeObject(rateRequest);
                logHelper.CarrierApiLogMessage("---------USPS International Rate API request data: " + rateRequest.priceType + "----------------");
                logHelper.CarrierApiLogMessage(json);
                var httpClient = new HttpClient();
                httpClient.Options.Headers.Add("Authorization", "Bearer");
                httpClient.Options.Authorization = HttpClientAuthorization.Header;
                httpClient.Options.AuthToken = this._AccessToken;
                ServiceResponse serviceResponse = httpClient.PostJson(
                    this._BaseUrl,
                    method,
                    rateRequest);
                if (!serviceResponse.IsSucceeded)
                {
                    // On an HTTP failure, the body text goes to Message and the status code to
                    // Exception, and IsSuccess stays false.
                    rateResponse.Message = serviceResponse.Message.ToString();
                    rateResponse.Exception = serviceResponse.StatusCode.ToString();
                    return rateResponse;
                }
                var responseModel = JsonConvert.DeserializeObject<RateResponse>(serviceResponse.Message.ToString());
                // A reply that parses to null or has no rateOptions counts as a failure, with a
                // fixed message.
                if (responseModel == null || responseModel.rateOptions == null)
                {
                    rateResponse.Message = "No response received.";
                    rateResponse.Exception = "null";
                    return rateResponse;
                }
                string responseJson = JsonConvert.SerializeObject(responseModel, Formatting.Indented);
                logHelper.CarrierApiLogMessage("---------USPS International Rate API response json: " + rateRequest.priceType + "----------------");
                logHelper.CarrierApiLogMessage(responseJson);
                ParseRateResponse(responseModel, rates);
                rateResponse.IsSuccess = true;
                rateResponse.Rates = rates;
                logHelper.CarrierApiLogMessage("---------USPS International Rate API package rates: " + rateRequest.priceType + "----------------");
                logHelper.CarrierApiLogMessage(JsonConvert.SerializeObject(rates, Formatting.Indented));
            }
            catch (Exception ex)
            {
                rateResponse.IsSuccess = false;
                rateResponse.Message = ex.Message;
                rateResponse.Exception = ex.ToString();
                logHelper.CarrierApiLogMessage("---------USPS International Rate API returns error----------------");
                logHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                logHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.ToString());
            }
            return rateResponse;
        }

        /// <summary>
        /// Turns each rate option into one RateModel, taking the service name, mail class and zone
        /// from its first rate entry.
        /// </summary>
        private void ParseRateResponse(RateResponse response, List<RateModel> lstRate)
        {
            if (response.rateOptions.Count == 0)
                return;

            // Options whose first description contains any of these words, ignoring case, are
            // skipped; for example, any description containing "machinable" is dropped.
            var groups = new List<string> { "Library", "Media", "Machinable", "Bound" };
            foreach (var rateResponse in response.rateOptions)
            {
                // Options with no rate entries are skipped, because the fields below all come from
                // rates[0].
                if (rateResponse.rates.Count == 0) continue;

                if (groups.Any(keyword => rateResponse.rates[0].description.ToUpper().Contains(keyword.ToUpper())))
                    continue;

                RateModel rateModel = new RateModel();
                rateModel.Carrier = EvlaVia.CarrierApi.Common.Enums.Carriers.USPS.ToString();
                rateModel.Service = rateResponse.rates[0].description;
                rateModel.ServiceCode = rateResponse.rates[0].mailClass;
                // totalBasePrice is the fallback: a totalPrice of 12.40 replaces it, while a
                // totalPrice of 0 keeps the base price.
                rateModel.Rate = rateResponse.totalBasePrice.ToString("0.00");
                if (rateResponse.totalPrice > 0)
                {
                    rateModel.Rate = rateResponse.totalPrice.ToString("0.00");
                }
                rateModel.RateZone = rateResponse.rates[0].zone;
                lstRate.Add(rateModel);
            }
        }

        /// <summary>
        /// GetServiceEstimate
        /// </summary>
        /// <param name="lstRate"></param>
        /// <param name="fromPostalCode"></param>
        /// <param name="toPostalCode"></param>
        /// <param name="serviceCode"></param>
        private void GetServiceEstimate(List<RateModel> lstRate, string fromPostalCode, string toPostalCode, string serviceCode = null)
        {
            // Estimates come from a separate UspsServiceStd call made with the same token and
            // mode; a null list leaves the rates untouched.
            UspsServiceStd uspsServiceStd = new UspsServiceStd(
                this._AccessToken,
                this._Mode
                );

            var lstServiceEstimate = uspsServiceStd.GetServiceEstimates(fromPostalCode, toPostalCode, serviceCode);
            if (lstServiceEstimate == null)
                return;
            foreach (var serviceEstimate in lstServiceEstimate)
            {
                // Rates are matched by ServiceCode equal to the estimate's mailClass. When several
                // estimates share a mail class, the last one's values stay on the rate.
                var lstFilteredRate = lstRate.Where(s => s.ServiceCode == serviceEstimate.mailClass).ToList();
                foreach (var rate in lstFilteredRate)
                {
                    if (serviceEstimate.serviceStandard != null)
                    {
                        rate.NumberOfDays = serviceEstimate.serviceStandard;
                    }
                    if (serviceEstimate.delivery != null)
                    {
                        rate.Guaranteed = serviceEstimate.delivery.guaranteedDelivery;
                        // DeliveryTime and DeliveryDate both receive the same text form of
                        // scheduledDeliveryDateTime.
                        rate.DeliveryTime = rate.DeliveryDate = serviceEstimate.delivery.scheduledDeliveryDateTime.ToString();
                    }
                }
            }
        }
        #endregion Get Rates
    }
}

/*
 * Gets rates for a shipment one package at a time and merges them. GetRates calls GetPackageRates
 * for each box. The first box's list becomes the result, and each later box's prices are added to
 * the matching entries by ServiceCode and Service. GetPackageRates builds the request from the
 * addresses and box size and posts it with the bearer token to the test or live API host.
 * ParseRateResponse turns the reply into RateModel items and drops some service types. Failures
 * are reported in the returned model rather than thrown.
 */
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.Endicia.V1.Response.Rate;
using EvlaVia.Common.Helpers.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using EvlaVia.CarrierApi.Common.Helpers;
using EvlaVia.CarrierApi.Endicia.V1.Request.Rate;
using EvlaVia.Helpers.Serialization;
using EvlaVia.Common.Models;

namespace EvlaVia.CarrierApi.Endicia.V1
{
    /// <summary>
    /// This API provides the capability to get Estimated Rates for package delivery between one origin
    /// and destination using Endicia SDK
    /// </summary>
    public class EndiciaRates : BaseEndiciaApi
    {
        #region Member Variables
        /// <summary>
        /// Rebuilt at the start of each GetRates call and holds the running totals while boxes are
        /// merged, so one instance must not run GetRates on two threads at once.
        /// </summary>
        RateResponseModel rateResponse;
        /// <summary>
        /// Relative path of the rates endpoint, passed with _BaseUrl to PostJson.
        /// </summary>
        string method = "sera/v1/rates";
        #endregion

        #region Constructor
        /// <summary>
        /// Initialize class
        /// </summary>
        public EndiciaRates(string accessToken, Mode mode)
        {
            _AccessToken = accessToken;
            _Mode = mode;
            // The base constructor does not set _BaseUrl, so this always picks the host by Mode:
            // Live goes to the live API host, anything else to the test host.
            if (string.IsNullOrEmpty(_BaseUrl))
            {
                _BaseUrl = mode == Mode.Live ? _BaseUrlLive : _BaseUrlDemo;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Get Rate
        /// </summary>
        /// <param name="fromAddress"></param>
        /// <param name="toAddress"></param>
        /// <param name="Boxes"></param>
        /// <param name="ServiceCode"></param>
        /// <returns></returns>
        public RateResponseModel GetRates(ShipFromModel fromAddress, ShipToModel toAddress, List<ParcelModel> Boxes, string ServiceCode = null)
        {
            rateResponse = new RateResponseModel();
            try
            {
                // i only marks the first box; an empty Boxes list returns the new model created
                // above.
                int i = 0;
                foreach (ParcelModel box in Boxes)
                {
                    if (i == 0)
                    {
                        // The first box's response, success or failure, becomes the result, and
                        // its Rates list fixes which services appear in the total.
                        rateResponse = GetPackageRates(fromAddress, toAddress, box, ServiceCode);
                    }
                    else
                    {
                        RateResponseModel rates = GetPackageRates(fromAddress, toAddress, box, ServiceCode);
                        if (!rates.IsSuccess)
                        {
                            return rates;
                        }
                        // Only services priced for the first box are summed; services returned
                        // only for later boxes are not added, and services missing for a later
                        // box are dropped from the result.
                        rateResponse.Rates.RemoveAll(r => !rates.Rates.Any(p => p.ServiceCode == r.ServiceCode && p.Service == r.Service));
                        foreach (RateModel rate in rateResponse.Rates)
                        {
                            // A rate matches only when both ServiceCode and the display Service,
                            // which includes the packaging type, are equal.
                            RateModel _rate = rates.Rates.FirstOrDefault(p => p.ServiceCode == rate.ServiceCode && p.Service == rate.Service);
                            double rt = double.Parse(rate.Rate);
                            double _rt = double.Parse(_rate.Rate);
                            // Example: 8.50 for the first box plus 9.25 for the second gives
                            // "17.75". Each sum is rounded to two decimals before the next box is
                            // added.
                            rate.Rate = (rt + _rt).ToString("0.00");
                            // NegotiatedRate is summed the same way; ParseRateResponse sets it
                            // equal to Rate.
                            rt = double.Parse(rate.NegotiatedRate);
                            _rt = double.Parse(_rate.NegotiatedRate);
                            rate.NegotiatedRate = (rt + _rt).ToString("0.00");
                        }
                    }
                    i++;
                }

                logHelper.CarrierApiLogMessage("---------Endicia Rate API packages accumulate rates----------------");
                logHelper.CarrierApiLogMessage(Newtonsoft.Json.JsonConvert.SerializeObject(rateResponse.Rates, Newtonsoft.Json.Formatting.Indented));

            }
            catch(Exception ex)
            {
                // An exception stops the merge and is logged; the model is marked failed.
                logHelper.LogMessage("Endicia GetRates: " + ex.ToString(), "");
                if (rateResponse.IsSuccess)
                {
                    rateResponse.IsSuccess = false;
                    rateResponse.Message = ex.Message;
                    rateResponse.Exception = ex.ToString();
                }
            }
            return rateResponse;
        }
        #endregion
        #region package Rates

        public RateResponseModel GetPackageRates(ShipFromModel fromAddress, ShipToModel toAddress, ParcelModel box, string serviceCode = null)
        {
            RateResponseModel rateResponseModel = new RateResponseModel();
            List<RateModel> lstRate = new List<RateModel>();
            // Starts as failed and is set to succeeded only after the reply is parsed, so every
            // early return reports failure.
            rateResponseModel.IsSuccess = false;
            rateResponseModel.Carrier = Carriers.Endicia.ToString();
            try
            {
                #region Request
                CarrierApi.Endicia.V1.Request.Rate.RateRequest rateRequest = new CarrierApi.Endicia.V1.Request.Rate.RateRequest();

                //From Address
                rateRequest.from_address = new CarrierApi.Endicia.V1.Request.Rate.FromAddress();
                rateRequest.from_address.postal_code = fromAddress.PostalCode;
                rateRequest.from_address.name = fromAddress.Attention;
                rateRequest.from_address.address_line1 = fromAddress.Address1;
                rateRequest.from_address.city = fromAddress.City;
                rateRequest.from_address.state_province = fromAddress.StateProvinceCounty;
                rateRequest.from_address.country_code = fromAddress.CountryCodeIso;
                rateRequest.from_address.company_name = fromAddress.Company;
                rateRequest.from_address.phone = fromAddress.Telephone;

                //To Address
                rateRequest.to_address = new CarrierApi.Endicia.V1.Request.Rate.ToAddress();
                rateRequest.to_address.postal_code = toAddress.PostalCode;
                rateRequest.to_address.name = toAddress.Attention;
                rateRequest.to_address.address_line1 = toAddress.Address1;
                rateRequest.to_address.city = toAddress.City;
                rateRequest.to_address.state_province = toAddress.StateProvinceCounty;
                rateRequest.to_address.country_code = toAddress.CountryCodeIso;
                rateRequest.to_address.company_name = toAddress.Company;
                rateRequest.to_address.phone = toAddress.Telephone;
                rateRequest.to_address.residential_indicator = toAddress.IsResidential ? "yes" : "no";

                //Packages
                rateRequest.package = new CarrierApi.Endicia.V1.Request.Rate.Package();
                // Weight and each dimension are sent only when present and above zero; otherwise
                // the request field keeps its default value.
                if (box.ParActualWeight.HasValue)
                {
                    if(box.ParActualWeight.Value > 0)
                    {
                        rateRequest.package.weight = box.ParActualWeight.Value;
                    }
                }
                if (box.Length.HasValue)
                {
                    if(box.Length.Value > 0)
                    {
                        rateRequest.package.length = box.Length.Value;
                    }
                }
                if (box.Width.HasValue)
                {
                    if(box.Width.Value > 0)
                    {
                        rateRequest.package.width = box.Width.Value;
                    }
                }
                if (box.Height.HasValue)
                {
                    if(box.Height.Value > 0)
                    {
                        rateRequest.package.height = box.Height.Value;
                    }
                }
                // With a service code, the request names that service; without one, no service
                // filter is sent.
                if (!string.IsNullOrEmpty(serviceCode))
                {
                    rateRequest.service_type = serviceCode;
                }
                // The ship date is today in local time, in year-month-day form.
                rateRequest.ship_date = DateTime.Now.ToString("yyyy-MM-dd");
                string jsonRequest = JsonSerializationHelper.SerializeObject(rateRequest);
                logHelper.CarrierApiLogMessage("---------Endicia Rate API request data----------------");
                logHelper.CarrierApiLogMessage(jsonRequest);
                #endregion

                // Each call uses a new client that carries this instance's access token.
                HttpClient httpClient = new HttpClient();
                httpClient.Options.Headers.Add("Authorization", "Bearer");
                httpClient.Options.Authorization = HttpClientAuthorization.Oauth20;
                httpClient.Options.AuthToken = _AccessToken;
                var response = httpClient.PostJson(_BaseUrl, method, rateRequest);
                // A non-success reply returns the server text as Message and the HTTP status as
                // Exception, with IsSuccess still false.
                if (!response.IsSucceeded)
                {
                    rateResponseModel.Message = response.Message.ToString();
                    rateResponseModel.Exception = response.StatusCode.ToString();
                    return rateResponseModel;
                }

                // The body is read as a JSON array of rates; a literal null body gives null and
                // takes the branch below.
                List<Rate> lstApiRates = JsonConvert.DeserializeObject<List<Rate>>(response.Message.ToString());
                if (lstApiRates == null)
                {
                    rateResponseModel.Message = "No response received.";
                    rateResponseModel.Exception = "null";
                    return rateResponseModel;
                }

                var responsejson = Newtonsoft.Json.JsonConvert.SerializeObject(lstApiRates, Newtonsoft.Json.Formatting.Indented);
                logHelper.CarrierApiLogMessage("---------Endicia Rate API response json----------------");
                logHelper.CarrierApiLogMessage(responsejson);
                // Parsed rates are appended to lstRate, which becomes Rates, so an empty reply
                // gives a successful model with no rates.
                ParseRateResponse(lstApiRates, lstRate);

                rateResponseModel.IsSuccess = true;
                rateResponseModel.Rates = lstRate;
                logHelper.CarrierApiLogMessage("---------Endicia Rate API package rates----------------");
                logHelper.CarrierApiLogMessage(Newtonsoft.Json.JsonConvert.SerializeObject(lstRate, Newtonsoft.Json.Formatting.Indented));
            }
            catch (Exception ex)
            {
                // Any error, including a reply that is not a rate array, ends here as a failed
                // model with the exception text.
                rateResponseModel.IsSuccess = false;
                rateResponseModel.Message = ex.Message;
                rateResponseModel.Exception = ex.ToString();
                logHelper.CarrierApiLogMessage("---------Endicia Rate API returns error----------------");
                logHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                logHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.ToString());
            }
            return rateResponseModel;
        }

        #endregion

        #region --Private Methods--

        #region parser
        private void ParseRateResponse(List<CarrierApi.Endicia.V1.Response.Rate.Rate> lstApiRates, List<RateModel> lstRate)
        {
            // An empty reply adds nothing, and lstRate stays empty.
            if (lstApiRates.Count == 0) return;
            // Matching is by substring and ignores case, so a service type containing "machinable"
            // anywhere, including "nonmachinable", is skipped.
            List<string> lstExcludes = new List<string>(){
                "Library",
                "Media",
                "Bound",
                "Machinable",


            };
            foreach (CarrierApi.Endicia.V1.Response.Rate.Rate rateResponse in lstApiRates)
            {
                if (lstExcludes.Any(keyword => rateResponse.service_type.ToUpper().Contains(keyword.ToUpper())))
                    continue;
                
                RateModel rate = new RateModel();
                rate.Carrier = Carriers.Endicia.ToString();
                // Example: service type "usps_priority_mail" with packaging "flat_rate_envelope"
                // gives the Service text "Priority Mail Flat Rate Envelope".
                string service = rateResponse.service_type.Replace("usps_", "").Replace("_", " ");
                // Fixed en-US casing rules, so the title case does not depend on the machine's
                // culture.
                System.Globalization.TextInfo textInfo = new System.Globalization.CultureInfo("en-US", false).TextInfo;
                // Lowered first because ToTitleCase leaves words in all capitals unchanged.
                service = textInfo.ToTitleCase(service.ToLower());
                string packageType = rateResponse.packaging_type.Replace("_", " ");
                packageType = textInfo.ToTitleCase(packageType.ToLower());
                rate.Service = service + " " + packageType;
                // ServiceCode keeps the raw service type, which GetRates uses to match rates
                // across boxes.
                rate.ServiceCode = rateResponse.service_type;
                rate.Rate = rateResponse.shipment_cost.total_amount.ToString("0.00");
                // The reply carries a single total, so the negotiated rate equals the list rate.
                rate.NegotiatedRate = rateResponse.shipment_cost.total_amount.ToString("0.00");
                rate.NumberOfDays = rateResponse.estimated_delivery_days;
                rate.DeliveryDate = rateResponse.estimated_delivery_date;
                // DeliveryTime gets the same estimated delivery date value, since no separate time
                // is read.
                rate.DeliveryTime = rateResponse.estimated_delivery_date;
                rate.Guaranteed = rateResponse.is_guaranteed_service;
                lstRate.Add(rate);
            }
        }
        #endregion
        #endregion
    }
}

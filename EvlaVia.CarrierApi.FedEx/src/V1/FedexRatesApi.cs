/*
 * Builds a FedEx rate quote request from a ship-from address, a ship-to address and a list of
 * parcels, posts it as JSON, and turns the reply into a list of RateModel entries. GetRates drives
 * the flow. It resets the per-call fields, has the Set* helpers fill the request, and logs it. It
 * then waits for a throttle slot, posts the request with the access token and passes the parsed
 * reply to GetRateReply. HTTP failures, empty replies and exceptions are not thrown; they come
 * back in the returned model with IsSuccess false.
 */
using Newtonsoft.Json;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using EvlaVia.Helpers.Serialization;
using EvlaVia.CarrierApi.FedEx.V1.Request.Rate;
using EvlaVia.CarrierApi.FedEx.V1.Response.Rate;
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Helpers.Throttling;

namespace EvlaVia.CarrierApi.FedEx.V1
{
    /// <summary>
    /// Account number, token, base URL and units live in base-class fields set by the constructor,
    /// while rateResponse and lstRate are rebuilt by every GetRates call, so two overlapping calls
    /// on one instance would write into the same fields.
    /// </summary>
    public class FedexRatesApi : BaseFedexApi
    {
        /// <summary>
        /// Result of the current GetRates call; it is replaced at the start of each call and is
        /// also the object returned.
        /// </summary>
        private RateResponseModel rateResponse;
        /// <summary>
        /// Rates collected for the current call, filled by GetRateReply through a ref parameter and
        /// then attached to rateResponse.
        /// </summary>
        private List<RateModel> lstRate;

        /// <summary>
        /// Endpoint path passed to PostJson together with the base URL.
        /// </summary>
        private string method = "rate/v1/rates/quotes";

        /// <summary>
        /// Mode picks the live or demo base URL, and the weight and dimension units (LB and IN
        /// unless given) are stamped on every package line item.
        /// </summary>
        public FedexRatesApi(string accountNo, string accessToken, Mode mode, string weightUnit = "LB", string dimensionUnit = "IN") : base()
        {
            this._AccountNo = accountNo;
            this._AccessToken = accessToken;
            this._BaseUrl = (mode == Mode.Live) ? this._BaseUrlLive : this._BaseUrlDemo;
            this._BaseWeightUnit = weightUnit;
            this._BaseDimensionUnit = dimensionUnit;
        }

        /// <summary>
        /// get Rates for FedEx
        /// </summary>
        /// <param name="fromAddress"></param>
        /// <param name="toAddress"></param>
        /// <param name="boxes"></param>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        public RateResponseModel GetRates(ShipFromModel fromAddress, ShipToModel toAddress, List<ParcelModel> boxes, string serviceType = null)
        {
            // Fresh objects per call keep rates and messages from an earlier call out of this
            // result; IsSuccess starts false and only the full success path sets it true.
            this.rateResponse = new RateResponseModel();
            this.lstRate = new List<RateModel>();
            this.rateResponse.IsSuccess = false;
            this.rateResponse.Carrier = Carriers.FedEx.ToString();

            try
            {
                var rateRequest = new RateRequest();
                rateRequest.rateRequestControlParameters = new RateRequestControlParameters();
                // Transit times are requested so that GetRateReply can read
                // operationalDetail.transitTime from each reply detail.
                rateRequest.rateRequestControlParameters.returnTransitTimes = true;
                rateRequest.accountNumber = new AccountNumber { value= this._AccountNo };
                // Must run before the other Set* calls because it creates requestedShipment, which
                // they write into; in another order they would throw NullReferenceException and
                // land in the catch block.
                this.SetShipmentDetails(rateRequest, serviceType);
                this.SetOrigin(rateRequest, fromAddress);
                this.SetDestination(rateRequest, toAddress);
                this.SetPackageLineItems(rateRequest, boxes);
                // An empty box list gives a count of 0 and no line items; a null list already
                // throws inside SetPackageLineItems and is reported through the catch block.
                rateRequest.requestedShipment.totalPackageCount = boxes.Count;

                //Log Request Data
                var jsonRequestData = JsonSerializationHelper.SerializeObject(rateRequest);
                logHelper.CarrierApiLogMessage("---------Fedex Rate API request data----------------");
                logHelper.CarrierApiLogMessage(jsonRequestData);

                //Create API request
                var httpClient = new HttpClient();
                // The token itself is supplied below through AuthToken with Jwt authorization, not
                // in this header value.
                httpClient.Options.Headers.Add("Authorization", "Bearer");
                httpClient.Options.Headers.Add("X-locale", "en_US");
                // A new GUID per request gives each call its own transaction id.
                httpClient.Options.Headers.Add("x-customer-transaction-id", Guid.NewGuid().ToString());
                httpClient.Authorization = HttpClientAuthorization.Jwt;
                httpClient.AuthToken = this._AccessToken;
                // Blocks until the shared throttle under the FEDEX key grants a slot, so the post
                // is paced with other FedEx calls.
                CarrierApiThrottle.WaitForSlot("FEDEX");
                var serviceResponse = httpClient.PostJson(this._BaseUrl, this.method, rateRequest);
                // On a failed call the response body text goes into Message and the status code
                // into Exception, and IsSuccess stays false.
                if (!serviceResponse.IsSucceeded)
                {
                    this.rateResponse.Message = serviceResponse.Message.ToString();
                    this.rateResponse.Exception = serviceResponse.StatusCode.ToString();
                    return this.rateResponse;
                }

                var rateReply = JsonConvert.DeserializeObject<RateReply>(serviceResponse.Message.ToString());
                // A reply missing output or rateReplyDetails is treated the same as no reply,
                // since GetRateReply iterates rateReplyDetails and would throw on null.
                if (rateReply == null || rateReply.output == null || rateReply.output.rateReplyDetails == null)
                {
                    this.rateResponse.Message = "No response received.";
                    this.rateResponse.Exception = "null";
                    return this.rateResponse;
                }

                //Log response data
                var jsonResponseData = JsonSerializationHelper.SerializeObject(rateReply);
                logHelper.CarrierApiLogMessage("---------Fedex Rate API response data----------------");
                logHelper.CarrierApiLogMessage(jsonResponseData);

                //Parse response for rates
                this.GetRateReply(rateReply, ref this.lstRate);

                this.rateResponse.IsSuccess = true;
                this.rateResponse.Rates = this.lstRate;

                logHelper.CarrierApiLogMessage(JsonSerializationHelper.SerializeObject(this.lstRate));

                // Every alert is logged, but the alert text reaches Message only when at least one
                // alert is a NOTE or WARNING; in either case the rates stay marked successful.
                if (rateReply.output.alerts != null)
                {
                    var errors = this.LogAlerts(rateReply.output.alerts);
                    if (rateReply.output.alerts.Any(x => x.alertType == "NOTE" || x.alertType == "WARNING"))
                    {
                        this.rateResponse.Message = errors;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including ones from malformed JSON or null members in the reply,
                // turns the whole call into a failure with the message and stack trace, discarding
                // any rates already parsed.
                this.rateResponse.IsSuccess = false;
                this.rateResponse.Message = ex.Message;
                this.rateResponse.Exception = ex.StackTrace;

                logHelper.CarrierApiLogMessage("---------Fedex Rate API returns error----------------");
                logHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                logHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.StackTrace);
            }

            return this.rateResponse;
        }

        /// <summary>
        /// create request shipment details part
        /// </summary>
        /// <param name="request"></param>
        /// <param name="serviceType"></param>
        private void SetShipmentDetails(RateRequest request, string serviceType)
        {
            request.requestedShipment = new RequestedShipment();
            // The ship date is today's local date, formatted like 2024-03-05 for the request.
            request.requestedShipment.shipDateStamp = DateTime.Now.ToString("yyyy-MM-dd");
            request.requestedShipment.pickupType = "USE_SCHEDULED_PICKUP";
            // With no service type the field stays unset, so the request carries no service
            // filter.
            if (!string.IsNullOrEmpty(serviceType))
            {
                request.requestedShipment.serviceType = serviceType;
            }
            request.requestedShipment.packagingType = "YOUR_PACKAGING";
            // Both rate types are requested; GetRateReply maps LIST charges to Rate and ACCOUNT
            // charges to NegotiatedRate.
            request.requestedShipment.rateRequestType = new List<string>() { "LIST", "ACCOUNT" };
        }

        /// <summary>
        /// create request origin details part
        /// </summary>
        /// <param name="request"></param>
        /// <param name="fromAddress"></param>
        private void SetOrigin(RateRequest request, ShipFromModel fromAddress)
        {
            request.requestedShipment.shipper = new Shipper();
            request.requestedShipment.shipper.address = new Address();
            // Only Address1 is sent, as a single street line.
            request.requestedShipment.shipper.address.streetLines = new List<string>() { fromAddress.Address1 };
            request.requestedShipment.shipper.address.city = fromAddress.City;
            request.requestedShipment.shipper.address.stateOrProvinceCode = fromAddress.StateProvinceCounty;
            request.requestedShipment.shipper.address.postalCode = fromAddress.PostalCode;
            request.requestedShipment.shipper.address.countryCode = fromAddress.CountryCodeIso;
        }

        /// <summary>
        /// create request destination details
        /// </summary>
        /// <param name="request"></param>
        /// <param name="toAddress"></param>
        private void SetDestination(RateRequest request, ShipToModel toAddress)
        {
            request.requestedShipment.recipient = new Recipient();
            request.requestedShipment.recipient.address = new Address();
            request.requestedShipment.recipient.address.streetLines = new List<string>() { toAddress.Address1 };
            request.requestedShipment.recipient.address.city = toAddress.City;
            request.requestedShipment.recipient.address.stateOrProvinceCode = toAddress.StateProvinceCounty;
            request.requestedShipment.recipient.address.postalCode = toAddress.PostalCode;
            request.requestedShipment.recipient.address.countryCode = toAddress.CountryCodeIso;
            // The residential flag is set for the recipient only; the shipper address never
            // carries it.
            request.requestedShipment.recipient.address.residential = toAddress.IsResidential;
        }

        /// <summary>
        /// create request package items
        /// </summary>
        /// <param name="request"></param>
        /// <param name="boxes"></param>
        private void SetPackageLineItems(RateRequest request, List<ParcelModel> boxes)
        {
            // With no boxes, requestedPackageLineItems stays unset.
            if (boxes.Count == 0) { return; }

            var lstLineItem = new List<RequestedPackageLineItem>();
            for (var i = 0; i < boxes.Count; i++)
            {
                var lineItem = new RequestedPackageLineItem();
                // Each box becomes its own line item with a group count of 1, so N boxes give N
                // line items.
                lineItem.groupPackageCount = 1;

                // Weight falls back to 1 when missing or not positive: null gives 1, 0 gives 1,
                // and 2.5 stays 2.5.
                var actualWeight = 1d;
                if (boxes[i].ParActualWeight.HasValue)
                {
                    if (boxes[i].ParActualWeight.Value > 0)
                        actualWeight = boxes[i].ParActualWeight.Value;
                }
                lineItem.weight = new Weight();
                lineItem.weight.value = actualWeight;
                lineItem.weight.units = this._BaseWeightUnit;

                // Each positive dimension is rounded up to a whole number, so 10.2 becomes 11; a
                // missing or non-positive one keeps its default value.
                var dimension = new Dimensions();
                if (boxes[i].Length.HasValue)
                {
                    if (boxes[i].Length.Value > 0)
                        dimension.length = Convert.ToInt32(Math.Ceiling(boxes[i].Length.Value));
                }
                if (boxes[i].Width.HasValue)
                {
                    if (boxes[i].Width.Value > 0)
                        dimension.width = Convert.ToInt32(Math.Ceiling(boxes[i].Width.Value));
                }
                if (boxes[i].Height.HasValue)
                {
                    if (boxes[i].Height.Value > 0)
                        dimension.height = Convert.ToInt32(Math.Ceiling(boxes[i].Height.Value));
                }
                // Dimensions are attached only when all three are set, so a 10 x 0 x 5 box is sent
                // with weight alone.
                if (dimension.length != 0 && dimension.width != 0 && dimension.height != 0)
                {
                    dimension.units = this._BaseDimensionUnit;
                    lineItem.dimensions = dimension;
                }

                lstLineItem.Add(lineItem);
            }

            request.requestedShipment.requestedPackageLineItems = lstLineItem;
        }

        /// <summary>
        /// parse fedex rate reply
        /// </summary>
        /// <param name="reply"></param>
        /// <param name="lstRate"></param>
        private void GetRateReply(RateReply reply, ref List<RateModel> lstRate)
        {
            // Produces one RateModel per service detail in the reply.
            foreach (var rateReplyDetail in reply.output.rateReplyDetails)
            {
                var rateModel = new RateModel();
                rateModel.Carrier = Carriers.FedEx.ToString();
                rateModel.Service = rateReplyDetail.serviceDescription.description;
                rateModel.ServiceCode = rateReplyDetail.serviceDescription.code;
                // LIST and ACCOUNT totals fill different fields, formatted to two decimals (12.5
                // becomes "12.50"); RateZone and FuelSurchargePercent are overwritten by each
                // detail, so the last one wins.
                foreach (var detail in rateReplyDetail.ratedShipmentDetails)
                {
                    if (detail.rateType == "LIST")
                    {
                        rateModel.Rate = detail.totalNetCharge.ToString("0.00");
                    }
                    else if (detail.rateType == "ACCOUNT")
                    {
                        rateModel.NegotiatedRate = detail.totalNetCharge.ToString("0.00");
                    }
                    rateModel.RateZone = detail.shipmentRateDetail.rateZone;
                    rateModel.FuelSurchargePercent = detail.shipmentRateDetail.fuelSurchargePercent.ToString("0.00");
                }
                // DeliveryTime and DeliveryDate both take the same delivery date value.
                rateModel.DeliveryTime = rateModel.DeliveryDate = rateReplyDetail.operationalDetail.deliveryDate;
                // A transit word such as THREE_DAYS gives 3; a null result leaves NumberOfDays
                // unset.
                var numOfDays = this.ParseFedexTransitTime(rateReplyDetail.operationalDetail.transitTime);
                if (numOfDays.HasValue)
                {
                    rateModel.NumberOfDays = numOfDays.ToString();
                }

                // Overrides the transit-based count for the service codes in the fixed table; for
                // example FEDEX_2_DAY always gives 2, and 0 means no override.
                var parseNum = this.GetNumberOfDays(rateReplyDetail.serviceType);
                if (parseNum > 0)
                {
                    rateModel.NumberOfDays = parseNum.ToString();
                }

                // Saturday delivery is copied only when a commit block is present.
                if (rateReplyDetail.commit != null)
                {
                    rateModel.SaturdayDelivery = rateReplyDetail.commit.saturdayDelivery;
                }

                lstRate.Add(rateModel);
            }
        }

        /// <summary>
        /// log alerts data
        /// </summary>
        /// <param name="alerts"></param>
        /// <returns></returns>
        private string LogAlerts(List<Alert> alerts)
        {
            var logMessage = string.Empty;
            logHelper.CarrierApiLogMessage("FedEx Alerts: ");
            // Numbering starts at 0, and each pass logs the whole text built so far, so earlier
            // alerts are logged again on later passes.
            for (var i = 0; i < alerts.Count; i++)
            {
                var alert = alerts[i];
                logMessage += string.Format("------- Alert no. {0} -------", i) + System.Environment.NewLine;
                logMessage += " Type: " + alert.alertType + ", Code: " + alert.code + ", Message: " + alert.message + System.Environment.NewLine;
                logHelper.CarrierApiLogMessage(logMessage);
            }

            // Returns the text of all alerts joined with newlines; it is empty when the list is
            // empty.
            return logMessage;
        }

        /// <summary>
        /// parse FedEx Transit Time
        /// </summary>
        /// <param name="transitTime"></param>
        /// <returns></returns>
        private int? ParseFedexTransitTime(string transitTime)
        {
            // Maps a transit word to its day count; UNKNOWN, any unlisted word and null all give
            // null.
            switch (transitTime)
            {
                case "EIGHTEEN_DAYS":
                    return 18;
                case "EIGHT_DAYS":
                    return 8;
                case "ELEVEN_DAYS":
                    return 11;
                case "FIFTEEN_DAYS":
                    return 15;
                case "FIVE_DAYS":
                    return 5;
                case "FOURTEEN_DAYS":
                    return 14;
                case "FOUR_DAYS":
                    return 4;
                case "NINETEEN_DAYS":
                    return 19;
                case "NINE_DAYS":
                    return 9;
                case "ONE_DAY":
                    return 1;
                case "SEVENTEEN_DAYS":
                    return 17;
                case "SEVEN_DAYS":
                    return 7;
                case "SIXTEEN_DAYS":
                    return 16;
                case "SIX_DAYS":
                    return 6;
                case "TEN_DAYS":
                    return 10;
                case "THIRTEEN_DAYS":
                    return 13;
                case "THREE_DAYS":
                    return 3;
                case "TWELVE_DAYS":
                    return 12;
                case "TWENTY_DAYS":
                    return 20;
                case "TWO_DAYS":
                    return 2;
                case "UNKNOWN":
                    return null;
                default:
                    return default(int?);
            }
        }

        /// <summary>
        /// get number of days
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        private short GetNumberOfDays(string service)
        {
            // Fixed day counts for overnight, two-day and Express Saver services; any other code
            // gives 0, which GetRateReply treats as no override.
            switch (service)
            {
                case "FIRST_OVERNIGHT": return 1;
                case "PRIORITY_OVERNIGHT": return 1;
                case "STANDARD_OVERNIGHT": return 1;
                case "FEDEX_2_DAY_AM": return 2;
                case "FEDEX_2_DAY": return 2;
                case "FEDEX_EXPRESS_SAVER": return 3;
                default: return 0;
            }
        }
    }
}

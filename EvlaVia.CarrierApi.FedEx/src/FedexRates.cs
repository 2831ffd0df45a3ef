/*
 * Quotes FedEx shipping rates through the SOAP rate web service. GetRates builds a RateRequest
 * from the inherited credentials and the caller's addresses, parcels and optional service. It
 * fills the request through SetShipmentDetails, SetOrigin, SetDestination and SetPackageLineItems
 * in that order, sends it, and maps each returned service to a CarrierApiRateModel in
 * GetRateReply. The request, reply and notifications are logged along the way, with credentials
 * kept out of the logged request. Every outcome, including any exception, is returned as a
 * RateResponseModel instead of being thrown.
 */
using EvlaVia.CarrierApi.FedEx.FedexFreightWebReference;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Services.Protocols;


namespace EvlaVia.CarrierApi.FedEx
{
    /// <summary>
    /// The BaseFedex constructor runs before this one and loads the credentials, the mode and the
    /// LB/IN units, so every inherited field read in this class is already set.
    /// </summary>
    public class FedexRates : BaseFedex
    {
        public FedexRates()
        {
            _WebServiceDemoUrl = "https://wsbeta.fedex.com:443/web-services/rate";
            _WebServiceLiveUrl = "https://ws.fedex.com:443/web-services/rate";

            // _ApiMode falls back to Demo when the configured mode does not parse, so any mode
            // other than Live selects the beta endpoint.
            _Url = _ApiMode == ApiMode.Live ? _WebServiceLiveUrl : _WebServiceDemoUrl;
        }

        /// <summary>
        /// Boxes must not be null, because a null list makes SetPackageLineItems throw and the
        /// general catch then returns a failed response. ServiceType narrows the request only when
        /// it parses as a ServiceType name. IsResidential goes straight onto the recipient address.
        /// </summary>
        public RateResponseModel GetRates(ShipFrom FromAddress, ShipTo ToAddress, List<Parcel> Boxes, string ServiceType = null, bool IsResidential = false)
        {
            //Response
            RateResponseModel rateRspModel = new RateResponseModel();

            //list of rates. Rates for multiple services (FEDEX_2_DAY, FEDEX_GROUND ....)
            List<CarrierApiRateModel> lstFedexRates = new List<CarrierApiRateModel>();

            //Set Carrier Name
            rateRspModel.Carrier = ApiCarriers.FedEx.ToString();

            // Everything from building the request to mapping the reply sits inside this try, so
            // the method always returns a model instead of throwing.
            try
            {
                //Set FedEx Freight rate request
                RateRequest request = new RateRequest();

                //Wsdl service
                RateService service = new RateService();

                //Set Url
                service.Url = _Url;


                //Set WebAuthenticationDetail
                request.WebAuthenticationDetail = new WebAuthenticationDetail();
                request.WebAuthenticationDetail.UserCredential = new WebAuthenticationCredential();

                // The key, password, account number and meter number all come from configuration
                // through BaseFedex.
                request.WebAuthenticationDetail.UserCredential.Key = _FedexApiKey;
                request.WebAuthenticationDetail.UserCredential.Password = _Pwd;

                request.ClientDetail = new ClientDetail();
                request.ClientDetail.AccountNumber = _AccountNo;
                request.ClientDetail.MeterNumber = _MeterNo;

                // The version object is created empty; no fields are set on it here.
                request.Version = new VersionId();

                // The web reference uses the XmlSerializer convention: a value-type member is
                // serialized only when its matching Specified flag is true, so both lines are
                // needed. The same pairing recurs throughout this file.
                request.ReturnTransitAndCommit = true;
                request.ReturnTransitAndCommitSpecified = true;              

                //Set Request packages details
                SetShipmentDetails(request, ServiceType);

                //set origin
                SetOrigin(request, FromAddress);

                //set Destination
                SetDestination(request, ToAddress, IsResidential);

                //set Items
                SetPackageLineItems(request, Boxes);


                // The count is sent as text. An empty Boxes list still sends "0" even though no
                // line items are attached.
                request.RequestedShipment.PackageCount = Boxes.Count.ToString();

                // The credentials are detached only while the request is serialized, so the logged
                // JSON holds no key or password. They are reattached before the service call,
                // which needs them.
                WebAuthenticationDetail authDetail = request.WebAuthenticationDetail;
                request.WebAuthenticationDetail = null;
                string jsonRequest = JsonSerializationHelper.SerializeObject(request);
                request.WebAuthenticationDetail = authDetail;
                LogHelper.CarrierApiLogMessage("---------Fedex Rate Web Service request data----------------");
                LogHelper.CarrierApiLogMessage(jsonRequest);


                // Initialize the service
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                RateReply reply = service.getRates(request);

                // The reply is serialized only for logging.
                string jsonResponse = JsonSerializationHelper.SerializeObject(reply);

                LogHelper.CarrierApiLogMessage("---------Fedex Rate Web Service response data----------------");
                LogHelper.CarrierApiLogMessage(jsonResponse);


                // SUCCESS, NOTE and WARNING replies are all treated as usable. IsSuccess becomes
                // true only when rate details are also present; for example, a WARNING carrying
                // two details yields two rates with IsSuccess true.
                if (reply.HighestSeverity == NotificationSeverityType.SUCCESS || 
                    reply.HighestSeverity == NotificationSeverityType.NOTE || 
                    reply.HighestSeverity == NotificationSeverityType.WARNING)
                {
                    if (reply.RateReplyDetails != null)
                    {                       
                        GetRateReply(reply, ref lstFedexRates);
                        rateRspModel.IsSuccess = true;

                    }
                    // The list is assigned even when empty. Message holds the bare severity name
                    // until the block below may overwrite it.
                    rateRspModel.CarrierApiRates = lstFedexRates;
                    rateRspModel.Message = reply.HighestSeverity.ToString();

                }


                //Log Notifications
                string notificationMesg = LogNotifications(reply);

                // An ERROR, a FAILURE, or any reply without rate details replaces Message with the
                // full notification text and copies it into Exception. IsSuccess is never set true
                // on this path, so a WARNING without details is reported through its
                // notifications.
                if (reply.HighestSeverity == NotificationSeverityType.ERROR ||
                        reply.HighestSeverity == NotificationSeverityType.FAILURE || reply.RateReplyDetails == null)
                {
                    //Format the notification message
                    rateRspModel.Message = notificationMesg;
                    rateRspModel.Exception = notificationMesg;
                }

                // Logs the mapped rates; this is an empty JSON array when nothing was mapped.
                LogHelper.CarrierApiLogMessage(JsonSerializationHelper.SerializeObject(lstFedexRates));
            }
            catch (SoapException soapEx)
            {
                // SoapException must be caught before the general handler because it derives from
                // Exception. Its Detail node, which may be null, is only logged. Message gets the
                // exception text and Exception gets the stack trace.
                rateRspModel.IsSuccess = false;
                rateRspModel.Message = soapEx.Message;
                rateRspModel.Exception = soapEx.StackTrace;

                LogHelper.CarrierApiLogMessage("---------Fedex Rate Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage("SoapException Inner Text= " + soapEx.Detail?.InnerText);
                LogHelper.CarrierApiLogMessage("SoapException StackTrace= " + soapEx.StackTrace);
            }
            catch (Exception ex)
            {
                // Any other failure, null input included, is reported the same way: the message
                // goes in Message and the stack trace in Exception.
                rateRspModel.IsSuccess = false;
                rateRspModel.Message = ex.Message;
                rateRspModel.Exception = ex.StackTrace;

                LogHelper.CarrierApiLogMessage("---------Fedex Rate Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.StackTrace);
            }

            return rateRspModel;
        }

        /// <summary>
        /// Appends one CarrierApiRateModel per RateReplyDetail to the caller's list, in reply
        /// order.
        /// </summary>
        private void GetRateReply(RateReply reply, ref List<CarrierApiRateModel> lstFedexRates)
        {
            foreach (RateReplyDetail detail in reply.RateReplyDetails)
            {
                CarrierApiRateModel item = new CarrierApiRateModel();

                item.Carrier = ApiCarriers.FedEx.ToString();
                                
                // Service gets a readable name and ServiceCode gets the enum's underlying integer
                // as text. Both stay unset when the reply does not flag the service type as
                // present.
                if (detail.ServiceTypeSpecified)
                {
                    item.Service = ConvertToTitleCase(detail.ServiceType.ToString());
                    item.ServiceCode = ((int)detail.ServiceType).ToString();
                }

                // Each rated shipment detail overwrites the item's fields, so the last entry of a
                // given rate type wins. List-type entries fill Rate and account-type entries fill
                // NegotiatedRate. Amounts are formatted to two decimals with the current culture's
                // separator, so 12.5 becomes "12.50".
                foreach (RatedShipmentDetail shipDetail in detail.RatedShipmentDetails)
                {
                    if (shipDetail.ShipmentRateDetail.RateType == ReturnedRateType.PAYOR_LIST_SHIPMENT
                            || shipDetail.ShipmentRateDetail.RateType == ReturnedRateType.PAYOR_LIST_PACKAGE)
                    {
                        item.Rate = shipDetail.ShipmentRateDetail.TotalNetCharge.Amount.ToString("0.00");
                    }
                    else if (shipDetail.ShipmentRateDetail.RateType == ReturnedRateType.PAYOR_ACCOUNT_SHIPMENT
                          || shipDetail.ShipmentRateDetail.RateType == ReturnedRateType.PAYOR_ACCOUNT_PACKAGE)
                    {
                        item.NegotiatedRate = shipDetail.ShipmentRateDetail.TotalNetCharge.Amount.ToString("0.00");
                    }

                    // RateZone is copied from every entry whatever its rate type, so it ends up
                    // holding the last entry's zone.
                    item.RateZone = shipDetail.ShipmentRateDetail.RateZone;

                    if (shipDetail.ShipmentRateDetail.FuelSurchargePercentSpecified)
                    {
                        item.FuelSurchargePercent = shipDetail.ShipmentRateDetail.FuelSurchargePercent.ToString("0.00");
                    }


                }

                if (detail.DeliveryTimestampSpecified)
                {
                    // DeliveryDate and DeliveryTime receive the same timestamp string, formatted
                    // with the current culture.
                    item.DeliveryDate = item.DeliveryTime = detail.DeliveryTimestamp.ToString();
                }

                // NumberOfDays is first taken from the reported transit time, so THREE_DAYS gives
                // "3". An unknown transit time leaves it unset.
                if (detail.TransitTimeSpecified)
                {
                    int? numberOfDays = ParseFedexTransitTime(detail.TransitTime);
                    if (numberOfDays != null)
                    {
                        item.NumberOfDays = numberOfDays.ToString();
                    }
                }

                // A fixed day count for overnight, two-day and Express Saver services then
                // overrides the transit value; for example, FEDEX_2_DAY reported with THREE_DAYS
                // ends as "2". Other services return 0 and keep whatever value was set above.
                short? numDays = GetNumberOfDays(detail.ServiceType.ToString());
                if (numDays != 0)
                {
                    item.NumberOfDays = numDays.ToString();
                }

                lstFedexRates.Add(item);

            }
        }


        /// <summary>
        /// Turns an enum name into display text: FEDEX_2_DAY becomes "fedex 2 day" and then "Fedex
        /// 2 Day". Lowering first matters because ToTitleCase leaves all-uppercase words unchanged.
        /// Null or whitespace input is returned as is.
        /// </summary>
        private string ConvertToTitleCase(string serviceName)
        {
            if (string.IsNullOrWhiteSpace(serviceName))
            {
                return serviceName;
            }

            // Step 1: Replace underscores with spaces and convert to lower case
            serviceName = serviceName.Replace("_", " ").ToLower();

            // Step 2: Create a TextInfo object using the culture info of "en-US"
            System.Globalization.TextInfo textInfo = new System.Globalization.CultureInfo("en-US", false).TextInfo;

            // Step 3: Apply title case
            serviceName = textInfo.ToTitleCase(serviceName);

            return serviceName;
        }



        /// <summary>
        /// Maps a service name to a fixed number of transit days. A result of 0 means there is no
        /// fixed count, and GetRateReply then keeps the transit-time value.
        /// </summary>
        private short GetNumberOfDays(string service)
        {

            switch (service)
            {
                case "FIRST_OVERNIGHT":
                    return 1;

                case "PRIORITY_OVERNIGHT":
                    return 1;

                case "STANDARD_OVERNIGHT":
                    return 1;

                case "FEDEX_2_DAY_AM":
                    return 2;

                case "FEDEX_2_DAY":
                    return 2;

                case "FEDEX_EXPRESS_SAVER":
                    return 3;

                default:
                    return 0;
            }
        }



        /// <summary>
        /// Converts the transit-time enum to a day count. UNKNOWN and any value not listed give
        /// null, which leaves NumberOfDays untouched.
        /// </summary>
        private int? ParseFedexTransitTime(TransitTimeType transitTime)
        {
            int? numberOfDays = null;

            switch (transitTime)
            {
                case TransitTimeType.EIGHTEEN_DAYS:
                    numberOfDays = 18;
                    break;

                case TransitTimeType.EIGHT_DAYS:
                    numberOfDays = 8;
                    break;

                case TransitTimeType.ELEVEN_DAYS:
                    numberOfDays = 11;
                    break;

                case TransitTimeType.FIFTEEN_DAYS:
                    numberOfDays = 15;
                    break;

                case TransitTimeType.FIVE_DAYS:
                    numberOfDays = 5;
                    break;

                case TransitTimeType.FOURTEEN_DAYS:
                    numberOfDays = 14;
                    break;

                case TransitTimeType.FOUR_DAYS:
                    numberOfDays = 4;
                    break;

                case TransitTimeType.NINETEEN_DAYS:
                    numberOfDays = 19;
                    break;

                case TransitTimeType.NINE_DAYS:
                    numberOfDays = 9;
                    break;

                case TransitTimeType.ONE_DAY:
                    numberOfDays = 1;
                    break;

                case TransitTimeType.SEVENTEEN_DAYS:
                    numberOfDays = 17;
                    break;

                case TransitTimeType.SEVEN_DAYS:
                    numberOfDays = 7;
                    break;

                case TransitTimeType.SIXTEEN_DAYS:
                    numberOfDays = 16;
                    break;

                case TransitTimeType.SIX_DAYS:
                    numberOfDays = 6;
                    break;

                case TransitTimeType.TEN_DAYS:
                    numberOfDays = 10;
                    break;

                case TransitTimeType.THIRTEEN_DAYS:
                    numberOfDays = 13;
                    break;

                case TransitTimeType.THREE_DAYS:
                    numberOfDays = 3;
                    break;

                case TransitTimeType.TWELVE_DAYS:
                    numberOfDays = 12;
                    break;

                case TransitTimeType.TWENTY_DAYS:
                    numberOfDays = 20;
                    break;

                case TransitTimeType.TWO_DAYS:
                    numberOfDays = 2;
                    break;

                case TransitTimeType.UNKNOWN:
                default:
                    numberOfDays = null;
                    break;
            }

            return numberOfDays;
        }


        /// <summary>
        /// Creates RequestedShipment, so this must be the first setter called on a new request.
        /// </summary>
        private void SetShipmentDetails(RateRequest request, string serviceType)
        {

            request.RequestedShipment = new RequestedShipment();

            // The ship timestamp is the server's current local time, flagged as specified so that
            // it is serialized.
            request.RequestedShipment.ShipTimestamp = DateTime.Now;
            request.RequestedShipment.ShipTimestampSpecified = true;

            request.RequestedShipment.DropoffType = DropoffType.REGULAR_PICKUP;

            // The service is sent only when serviceType parses as a ServiceType name; parsing is
            // case-sensitive, so "FEDEX_GROUND" matches but "fedex_ground" does not. Null, empty
            // or unparseable text leaves the service unspecified, so the request names none.
            // Enum.TryParse also accepts numeric strings, so "3" selects the value 3.
            request.RequestedShipment.ServiceTypeSpecified = false;
            if (!string.IsNullOrEmpty(serviceType))
            {
                if (Enum.TryParse(serviceType, out ServiceType service))
                {
                    request.RequestedShipment.ServiceType = service;
                    request.RequestedShipment.ServiceTypeSpecified = true;
                }
            }


            // Packaging is always set to the customer's own.
            request.RequestedShipment.PackagingType = PackagingType.YOUR_PACKAGING;
            request.RequestedShipment.PackagingTypeSpecified = true;


            //Set the RateRequestTypes. Currently, we are using ACCOUNT option.
            request.RequestedShipment.RateRequestTypes = new RateRequestType[] { RateRequestType.ACCOUNT };


        }


        /// <summary>
        /// Only Address1 is sent as a street line. The state field receives StateProvinceCounty and
        /// the country field the ISO code.
        /// </summary>
        private void SetOrigin(RateRequest request, ShipFrom fromAddress)
        {
            request.RequestedShipment.Shipper = new Party();
            request.RequestedShipment.Shipper.Address = new Address();
            request.RequestedShipment.Shipper.Address.StreetLines = new string[] { fromAddress.Address1 };
            request.RequestedShipment.Shipper.Address.City = fromAddress.City;
            request.RequestedShipment.Shipper.Address.StateOrProvinceCode = fromAddress.StateProvinceCounty; ;
            request.RequestedShipment.Shipper.Address.PostalCode = fromAddress.PostalCode;
            request.RequestedShipment.Shipper.Address.CountryCode = fromAddress.CountryCodeIso;
        }


        /// <summary>
        /// Uses the same mapping as the origin, plus the residential flag chosen by the caller.
        /// </summary>
        private void SetDestination(RateRequest request, ShipTo toAddress, bool IsResidential)
        {
            request.RequestedShipment.Recipient = new Party();
            request.RequestedShipment.Recipient.Address = new Address();
            request.RequestedShipment.Recipient.Address.StreetLines = new string[] { toAddress.Address1 };
            request.RequestedShipment.Recipient.Address.City = toAddress.City;
            request.RequestedShipment.Recipient.Address.StateOrProvinceCode = toAddress.StateProvinceCounty;
            request.RequestedShipment.Recipient.Address.PostalCode = toAddress.PostalCode;
            request.RequestedShipment.Recipient.Address.CountryCode = toAddress.CountryCodeIso;
            request.RequestedShipment.Recipient.Address.Residential = IsResidential;
        }


        /// <summary>
        /// An empty list returns early and leaves RequestedPackageLineItems null. Otherwise one
        /// line item is built per parcel, with a 1-based sequence number and a group count of one.
        /// </summary>
        private void SetPackageLineItems(RateRequest request, List<Parcel> boxes)
        {


            if (boxes.Count == 0)
            {
                return;
            }


            request.RequestedShipment.RequestedPackageLineItems = new RequestedPackageLineItem[boxes.Count];


            for (int i = 0; i < boxes.Count; i++)
            {
                request.RequestedShipment.RequestedPackageLineItems[i] = new RequestedPackageLineItem();
                request.RequestedShipment.RequestedPackageLineItems[i].SequenceNumber = (i + 1).ToString();
                request.RequestedShipment.RequestedPackageLineItems[i].GroupPackageCount = "1";


                //The Actual Weight of the package <= 1
                decimal actWeight = decimal.One;
                // A missing or non-positive weight falls back to 1: null or 0 is sent as 1 LB,
                // while 2.5 is sent as 2.5. The unit comes from _BaseWeightUnit and is omitted if
                // that text does not parse as WeightUnits.
                if (boxes[i].ParActualWeight.HasValue)
                {
                    if (boxes[i].ParActualWeight.Value > 0)
                    {
                        actWeight = (decimal)boxes[i].ParActualWeight.Value;
                    }
                }

                request.RequestedShipment.RequestedPackageLineItems[i].Weight = new FedexFreightWebReference.Weight();
                request.RequestedShipment.RequestedPackageLineItems[i].Weight.Value = actWeight;
                request.RequestedShipment.RequestedPackageLineItems[i].Weight.ValueSpecified = true;
                if (Enum.TryParse(_BaseWeightUnit, out WeightUnits weightUnit))
                {
                    request.RequestedShipment.RequestedPackageLineItems[i].Weight.Units = weightUnit;
                    request.RequestedShipment.RequestedPackageLineItems[i].Weight.UnitsSpecified = true;
                }


                // The Dimensions object is always attached, but length, width and height are each
                // filled only when positive; a missing value stays null. The values are converted
                // with ToString, so the text follows the current culture.
                request.RequestedShipment.RequestedPackageLineItems[i].Dimensions = new FedexFreightWebReference.Dimensions();


                if (boxes[i].Length.HasValue)
                {
                    if (boxes[i].Length.Value > 0)
                    {
                        request.RequestedShipment.RequestedPackageLineItems[i].Dimensions.Length = boxes[i].Length.ToString();
                    }
                }

                if (boxes[i].Width.HasValue)
                {
                    if (boxes[i].Width.Value > 0)
                    {
                        request.RequestedShipment.RequestedPackageLineItems[i].Dimensions.Width = boxes[i].Width.ToString();
                    }
                }

                if (boxes[i].Height.HasValue)
                {
                    if (boxes[i].Height.Value > 0)
                    {
                        request.RequestedShipment.RequestedPackageLineItems[i].Dimensions.Height = boxes[i].Height.ToString();
                    }
                }

                // The unit comes from _BaseDimensionUnit ("IN"). If that text does not parse as
                // LinearUnits, the units stay unspecified.
                if (Enum.TryParse(_BaseDimensionUnit, out LinearUnits linearUnit))
                {
                    request.RequestedShipment.RequestedPackageLineItems[i].Dimensions.Units = linearUnit;
                    request.RequestedShipment.RequestedPackageLineItems[i].Dimensions.UnitsSpecified = true;
                }

            }//for


        }


        /// <summary>
        /// Builds one text block per notification, numbered from 0, and returns them joined
        /// together. GetRates uses this text as the error message; an empty Notifications array
        /// yields an empty string.
        /// </summary>
        private string LogNotifications(RateReply reply)
        {
            LogHelper.CarrierApiLogMessage("FedEx Notifications: ");
            string notifications = string.Empty;

            for (int i = 0; i < reply.Notifications.Length; i++)
            {
                Notification notification = reply.Notifications[i];
                notifications += string.Format("------- Notification no. {0} -------", i) + Environment.NewLine;
                notifications += string.Format(" Severity: {0},", notification.Severity);
                notifications += " Code: " + notification.Code + ",";
                notifications += " Message: " + notification.Message + ",";
                notifications += " Source: " + notification.Source;

                LogHelper.CarrierApiLogMessage(notifications);
            }

            return notifications;
        }

    }
}

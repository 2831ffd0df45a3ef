/*
 * Builds a FedEx Ship web service request from a sender, a recipient and a list of parcels, sends
 * it, and turns the reply into a ShipmentResponseModel carrying tracking numbers, charges and PDF
 * label images. CreateShipment is the entry point: it fills credentials, then calls the Set
 * helpers, which all write into request.RequestedShipment, so SetShipmentDetails has to run first
 * because it creates that object. After the call, GetShipmentReply walks the completed packages
 * and fills the two instance fields, which each CreateShipment call resets. Service errors, SOAP
 * faults and other exceptions raised inside the request all come back as a model with a message
 * instead of a thrown exception.
 */
using EvlaVia.Common.Enums;
using EvlaVia.CarrierApi.FedEx.ShipServiceWebReference;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Serialization;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

namespace EvlaVia.CarrierApi.FedEx
{
    /// <summary>
    /// Shipment client for the FedEx Ship endpoint; credentials, account, meter, API mode and base
    /// units come from the BaseFedex members it reads.
    /// </summary>
    public class FedexShip : BaseFedex
    {
        /// <summary>
        /// Result being built by the current CreateShipment call; it is recreated at the start of
        /// each call and filled partly by GetShipmentReply, so calls on one instance must not
        /// overlap.
        /// </summary>
        private ShipmentResponseModel fedexShipmentResponse;

        /// <summary>
        /// Per-package results collected by GetShipmentReply and handed to
        /// fedexShipmentResponse.PackageResults; reset together with fedexShipmentResponse.
        /// </summary>
        private List<PackageResultModel> lstPackageResult;

        public FedexShip()
        {
            _WebServiceDemoUrl = "https://wsbeta.fedex.com:443/web-services/ship";
            _WebServiceLiveUrl = "https://ws.fedex.com:443/web-services/ship";
            // The endpoint is picked once here from _ApiMode, so the mode has to be set by the
            // time the constructor runs; changing it later does not change _Url.
            _Url = _ApiMode == ApiMode.Live ? _WebServiceLiveUrl : _WebServiceDemoUrl;
        }
        #region FedEx Shipment Process and Label Creation

        /// <summary>
        /// Function to generate fedex shipment (Shipment Process and Label Creation web service request).
        /// </summary>
        /// <param name="FromAddress"></param>
        /// <param name="ToAddress"></param>
        /// <param name="Boxes"></param>
        /// <param name="ServiceType"></param>
        /// <param name="IsResidential"></param>
        /// <returns></returns>
        public ShipmentResponseModel CreateShipment(ShipFrom FromAddress, ShipTo ToAddress, List<Parcel> Boxes,
                                                    string ServiceType = null, bool IsResidential = false)
        {
            // A fresh model and list are made before the try block so that the catch handlers
            // always have an object to fill and return.
            fedexShipmentResponse = new ShipmentResponseModel();
            lstPackageResult = new List<PackageResultModel>();
            fedexShipmentResponse.Carrier = ApiCarriers.FedEx.ToString();

            try
            {
                var request = new ProcessShipmentRequest();
                var service = new ShipService();
                service.Url = _Url;

                // Build the WebAuthenticationDetail:
                request.WebAuthenticationDetail = new WebAuthenticationDetail();
                request.WebAuthenticationDetail.UserCredential = new WebAuthenticationCredential();
                request.WebAuthenticationDetail.UserCredential.Key = _FedexApiKey;
                request.WebAuthenticationDetail.UserCredential.Password = _Pwd;

                // Build the ClientDetail:
                request.ClientDetail = new ClientDetail();
                request.ClientDetail.AccountNumber = _AccountNo;
                request.ClientDetail.MeterNumber = _MeterNo;

                // Build the Version:
                request.Version = new VersionId();

                // Must come before SetSender, SetRecipient and the rest, because it creates
                // request.RequestedShipment and they all dereference it.
                SetShipmentDetails(request, ServiceType);

                SetSender(request, FromAddress);
                SetRecipient(request, ToAddress, IsResidential);
                SetPayment(request);
                SetLabelDetails(request);
                // With an empty Boxes list no line items are written and PackageCount below
                // becomes "0".
                SetPackageLineItems(request, Boxes);
                // PackageCount is set after the line items so it matches them: three boxes give
                // three line items and the string "3".
                request.RequestedShipment.PackageCount = Boxes.Count.ToString();

                var requestSerialize = JsonSerializationHelper.SerializeObject(request);
                LogHelper.CarrierApiLogMessage("---------Fedex Ship Web Service request data----------------");
                LogHelper.CarrierApiLogMessage(requestSerialize);
                // This sets the protocols for the whole process, not just this call; it enables
                // TLS 1.0, 1.1 and 1.2 before the outgoing SOAP request is opened.
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
                                                | System.Net.SecurityProtocolType.Tls11
                                                | System.Net.SecurityProtocolType.Tls12;

                var response = service.processShipment(request);
                var responseSerialze = JsonSerializationHelper.SerializeObject(response);
                // The raw reply is kept as JSON on the model whatever its severity, so callers can
                // inspect it even when the call fails.
                fedexShipmentResponse.JsonResponse = responseSerialze;
                LogHelper.CarrierApiLogMessage("---------Fedex Ship Web Service response data----------------");
                LogHelper.CarrierApiLogMessage(responseSerialze);

                // SUCCESS, NOTE and WARNING all count as a usable reply; a warning still yields
                // labels and charges.
                if (response.HighestSeverity == NotificationSeverityType.SUCCESS ||
                    response.HighestSeverity == NotificationSeverityType.NOTE ||
                    response.HighestSeverity == NotificationSeverityType.WARNING)
                {
                    // IsSuccess becomes true only when the reply actually contains completed
                    // packages, even if the severity was acceptable.
                    if (response.CompletedShipmentDetail.CompletedPackageDetails != null)
                    {
                        GetShipmentReply(response);
                        fedexShipmentResponse.IsSuccess = true;
                    }
                    fedexShipmentResponse.PackageResults = lstPackageResult;
                    // The message is the severity name, for example "WARNING"; the error branch
                    // below may overwrite it.
                    fedexShipmentResponse.Message = response.HighestSeverity.ToString();
                }

                // Notifications are logged for every reply, and the text returned is reused as the
                // error message below.
                string errorMessage = LogNotifications(response);

                /* Checking the highest severity value.*/
                if (response.HighestSeverity == NotificationSeverityType.ERROR
                    || response.HighestSeverity == NotificationSeverityType.FAILURE
                    || response.CompletedShipmentDetail.CompletedPackageDetails == null)
                {
                    /* Sending the error response back*/
                    fedexShipmentResponse.Message = errorMessage;
                    // Exception holds the notification text here, whereas the catch handlers put a
                    // stack trace into it.
                    fedexShipmentResponse.Exception = errorMessage;
                }

                LogHelper.CarrierApiLogMessage(JsonSerializationHelper.SerializeObject(lstPackageResult));
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                fedexShipmentResponse.IsSuccess = false;
                fedexShipmentResponse.Message = ex.Message;
                // Exception receives the stack trace, while Message carries the fault text.
                fedexShipmentResponse.Exception = ex.StackTrace;
                LogHelper.CarrierApiLogMessage("---------Fedex Ship Web Service returns error----------------");
                // Detail may be absent, in which case empty text is logged.
                LogHelper.CarrierApiLogMessage("SoapException Inner Text= " + (ex.Detail != null ? ex.Detail.InnerText : string.Empty));
                LogHelper.CarrierApiLogMessage("SoapException StackTrace= " + ex.StackTrace);
            }
            catch (Exception ex)
            {
                fedexShipmentResponse.IsSuccess = false;
                fedexShipmentResponse.Message = ex.Message;
                fedexShipmentResponse.Exception = ex.StackTrace;
                LogHelper.CarrierApiLogMessage("---------Fedex Ship Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.StackTrace);
            }
            return fedexShipmentResponse;
        }

        /// <summary>
        /// Copies master tracking number and shipment charges into fedexShipmentResponse, then
        /// builds one PackageResultModel per completed package and appends it to lstPackageResult.
        /// </summary>
        private void GetShipmentReply(ProcessShipmentReply reply)
        {
            /* Shipping Rate Charges*/
            fedexShipmentResponse.MasterTrackingNumber = reply.CompletedShipmentDetail.MasterTrackingId.TrackingNumber;
            if (reply.CompletedShipmentDetail.ShipmentRating != null)
            {
                if (reply.CompletedShipmentDetail.ShipmentRating.ShipmentRateDetails != null)
                {
                    // Each rate detail overwrites the same four fields, so only the values of the
                    // last detail in the array remain.
                    foreach (ShipmentRateDetail shipRateDetails in reply.CompletedShipmentDetail.ShipmentRating.ShipmentRateDetails)
                    {
                        fedexShipmentResponse.NegotiatedRateCharges = Convert.ToString(shipRateDetails.TotalNetCharge.Amount);
                        fedexShipmentResponse.NegotiatedRateChargesWithTaxes = Convert.ToString(shipRateDetails.TotalNetChargeWithDutiesAndTaxes.Amount);
                        // Charges before taxes are base plus surcharges; for example a base of
                        // 10.00 and surcharges of 2.50 give "12.5".
                        fedexShipmentResponse.ShipmentCharges = Convert.ToString(shipRateDetails.TotalBaseCharge.Amount + shipRateDetails.TotalSurcharges.Amount);
                        // Adds duties and taxes to the same sum; with duties and taxes of 1.25 the
                        // example above gives "13.75".
                        fedexShipmentResponse.ShipmentChargesWithTaxes = Convert.ToString(shipRateDetails.TotalBaseCharge.Amount + shipRateDetails.TotalSurcharges.Amount + shipRateDetails.TotalDutiesAndTaxes.Amount);
                    }
                }
            }
            /* Shipping Lables*/
            foreach (CompletedPackageDetail packageDetail in reply.CompletedShipmentDetail.CompletedPackageDetails)
            {
                PackageResultModel packageResultModel = new PackageResultModel();

                if (packageDetail.TrackingIds != null)
                {
                    // Only the first tracking id of a package is kept.
                    packageResultModel.TrackingNumber = packageDetail.TrackingIds[0].TrackingNumber;
                }
                if (packageDetail.PackageRating != null && packageDetail.PackageRating.PackageRateDetails != null)
                {
                    GetPackageRateDetails(packageDetail.PackageRating.PackageRateDetails, ref packageResultModel);
                }
                else
                {
                    // A package without rates still gets its label and is still added to the
                    // results, with this text in Error.
                    packageResultModel.Error = "Rate information not returned";
                }
                // Always false here, so GetShipmentLabels takes each package's own label rather
                // than a COD return label.
                bool isCODShipment = false; // if it is a COD shipment
                GetShipmentLabels(isCODShipment, reply.CompletedShipmentDetail, packageDetail, ref packageResultModel);

                lstPackageResult.Add(packageResultModel);
            }
        }

        /// <summary>
        /// Writes every tracking number with its form id to the carrier log; a null array logs only
        /// the heading.
        /// </summary>
        private void ShowTrackingDetails(TrackingId[] TrackingIds)
        {
            LogHelper.CarrierApiLogMessage("Tracking details");
            if (TrackingIds != null)
            {
                for (int i = 0; i < TrackingIds.Length; i++)
                {
                    LogHelper.CarrierApiLogMessage("Tracking # " + TrackingIds[i].TrackingNumber + " Form ID " + TrackingIds[i].FormId);
                }
            }
        }

        /// <summary>
        /// Puts a label image on the result only when the first label part has an image; the COD
        /// branch takes the return label of the first completed package instead of the current one.
        /// </summary>
        private void GetShipmentLabels(bool isCodShipment, CompletedShipmentDetail completedShipmentDetail, CompletedPackageDetail packageDetail, ref PackageResultModel packageResultModel)
        {
            if (packageDetail.Label.Parts[0].Image != null)
            {
                if (isCodShipment)
                {
                    packageResultModel.ShippingLabel = completedShipmentDetail.CompletedPackageDetails[0].CodReturnDetail.Label.Parts[0].Image;
                }
                else
                {
                    packageResultModel.ShippingLabel = packageDetail.Label.Parts[0].Image;
                }
            }
        }

        /// <summary>
        /// The model is updated in place; when several rate details carry a NetCharge, the last one
        /// wins.
        /// </summary>
        private void GetPackageRateDetails(PackageRateDetail[] PackageRateDetails, ref PackageResultModel packageResultModel)
        {
            foreach (PackageRateDetail packageRateDetail in PackageRateDetails)
            {
                if (packageRateDetail.NetCharge != null)
                {
                    packageResultModel.NegotiatedCharges = packageRateDetail.NetCharge.Amount.ToString();
                }
            }
        }

        /// <summary>
        /// Turns a service code into readable text, for example "FEDEX_2_DAY" becomes "fedex 2 day"
        /// and then "Fedex 2 Day"; null, empty or blank input comes back unchanged.
        /// </summary>
        private string ConvertToTitleCase(string serviceName)
        {
            if (string.IsNullOrWhiteSpace(serviceName))
                return serviceName;

            serviceName = serviceName.Replace("_", " ").ToLower();
            // Passing false for useUserOverride keeps the casing rules from depending on the
            // user's regional settings.
            serviceName = new CultureInfo("en-US", false).TextInfo.ToTitleCase(serviceName);
            return serviceName;
        }

        /// <summary>
        /// Method that gets the service days.
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        private short GetNumberOfDays(string service)
        {
            // Overnight services map to 1 day, the two-day services to 2 and express saver to 3;
            // any other code, including null, gives 0.
            switch (service)
            {
                case "FIRST_OVERNIGHT":
                case "PRIORITY_OVERNIGHT":
                case "STANDARD_OVERNIGHT":
                    return 1;

                case "FEDEX_2_DAY_AM":
                case "FEDEX_2_DAY":
                    return 2;

                case "FEDEX_EXPRESS_SAVER":
                    return 3;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Method that converts the FedEx transit time to a number.
        /// </summary>
        /// <param name="transitTime">The FedEx transit time.</param>
        /// <returns>A number corresponding to the transit time delay.</returns>
        private int? ParseFedexTransitTime(TransitTimeType transitTime)
        {
            // Maps each named transit period to its day count, for example THREE_DAYS to 3;
            // UNKNOWN and any value not listed give null.
            switch (transitTime)
            {
                case TransitTimeType.EIGHTEEN_DAYS: return 18;
                case TransitTimeType.EIGHT_DAYS: return 8;
                case TransitTimeType.ELEVEN_DAYS: return 11;
                case TransitTimeType.FIFTEEN_DAYS: return 15;
                case TransitTimeType.FIVE_DAYS: return 5;
                case TransitTimeType.FOURTEEN_DAYS: return 14;
                case TransitTimeType.FOUR_DAYS: return 4;
                case TransitTimeType.NINETEEN_DAYS: return 19;
                case TransitTimeType.NINE_DAYS: return 9;
                case TransitTimeType.ONE_DAY: return 1;
                case TransitTimeType.SEVENTEEN_DAYS: return 17;
                case TransitTimeType.SEVEN_DAYS: return 7;
                case TransitTimeType.SIXTEEN_DAYS: return 16;
                case TransitTimeType.SIX_DAYS: return 6;
                case TransitTimeType.TEN_DAYS: return 10;
                case TransitTimeType.THIRTEEN_DAYS: return 13;
                case TransitTimeType.THREE_DAYS: return 3;
                case TransitTimeType.TWELVE_DAYS: return 12;
                case TransitTimeType.TWENTY_DAYS: return 20;
                case TransitTimeType.TWO_DAYS: return 2;
                case TransitTimeType.UNKNOWN: return null;
                default: return null;
            }
        }

        /// <summary>
        /// The shipment specific details.
        /// </summary>
        /// <param name="request"></param>
        private void SetShipmentDetails(ProcessShipmentRequest request, string serviceType)
        {
            // Creates the RequestedShipment object that every later setter writes into.
            request.RequestedShipment = new RequestedShipment();
            // The ship time is the local time of the server when the request is built.
            request.RequestedShipment.ShipTimestamp = DateTime.Now;
            request.RequestedShipment.ServiceType = serviceType;
            // Packaging is fixed to the shipper's own packaging for every box.
            request.RequestedShipment.PackagingType = "YOUR_PACKAGING";
        }

        /// <summary>
        /// Fills the hold-at-location special service with a fixed phone number, contact and
        /// address rather than values passed in.
        /// </summary>
        private void SetHAL(ProcessShipmentRequest request)
        {
            request.RequestedShipment.SpecialServicesRequested = new ShipmentSpecialServicesRequested();
            // A one-element array, so hold at location is the only special service this sets.
            request.RequestedShipment.SpecialServicesRequested.SpecialServiceTypes = new string[1];
            request.RequestedShipment.SpecialServicesRequested.SpecialServiceTypes[0] = "HOLD_AT_LOCATION";

            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail = new HoldAtLocationDetail();
            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.PhoneNumber = "9011234567";

            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.LocationContactAndAddress = new ContactAndAddress();
            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.LocationContactAndAddress.Contact = new Contact();
            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.LocationContactAndAddress.Contact.PersonName = "Tester";

            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.LocationContactAndAddress.Address = new Address();
            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.LocationContactAndAddress.Address.StreetLines = new string[1];
            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.LocationContactAndAddress.Address.StreetLines[0] = "45 Noblestown Road"; // Origin details
            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.LocationContactAndAddress.Address.City = "Pittsburgh";
            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.LocationContactAndAddress.Address.StateOrProvinceCode = "PA";
            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.LocationContactAndAddress.Address.PostalCode = "15220";
            request.RequestedShipment.SpecialServicesRequested.HoldAtLocationDetail.LocationContactAndAddress.Address.CountryCode = "US";
        }

        /// <summary>
        /// Copies the sender's contact and address into Shipper; only Address1 becomes a street
        /// line.
        /// </summary>
        private void SetSender(ProcessShipmentRequest request, ShipFrom fromAddress)
        {
            request.RequestedShipment.Shipper = new Party();
            request.RequestedShipment.Shipper.Contact = new Contact();
            request.RequestedShipment.Shipper.Contact.PersonName = fromAddress.Attention; // Sender information
            request.RequestedShipment.Shipper.Contact.CompanyName = fromAddress.Company;
            request.RequestedShipment.Shipper.Contact.PhoneNumber = fromAddress.Telephone;
            request.RequestedShipment.Shipper.Address = new Address();
            request.RequestedShipment.Shipper.Address.StreetLines = new string[] { fromAddress.Address1 };
            request.RequestedShipment.Shipper.Address.City = fromAddress.City;
            request.RequestedShipment.Shipper.Address.StateOrProvinceCode = fromAddress.StateProvinceCounty;
            request.RequestedShipment.Shipper.Address.PostalCode = fromAddress.PostalCode;
            request.RequestedShipment.Shipper.Address.CountryCode = fromAddress.CountryCodeIso;
        }

        /// <summary>
        /// Same mapping as SetSender for Recipient, plus the residential flag passed by the caller.
        /// </summary>
        private void SetRecipient(ProcessShipmentRequest request, ShipTo toAddress, bool IsResidential)
        {
            request.RequestedShipment.Recipient = new Party();
            request.RequestedShipment.Recipient.Contact = new Contact();
            request.RequestedShipment.Recipient.Contact.PersonName = toAddress.Attention; // Recipient information
            request.RequestedShipment.Recipient.Contact.CompanyName = toAddress.Company;
            request.RequestedShipment.Recipient.Contact.PhoneNumber = toAddress.Telephone;
            request.RequestedShipment.Recipient.Address = new Address();
            request.RequestedShipment.Recipient.Address.StreetLines = new string[] { toAddress.Address1 };
            request.RequestedShipment.Recipient.Address.City = toAddress.City;
            request.RequestedShipment.Recipient.Address.StateOrProvinceCode = toAddress.StateProvinceCounty;
            request.RequestedShipment.Recipient.Address.PostalCode = toAddress.PostalCode;
            request.RequestedShipment.Recipient.Address.CountryCode = toAddress.CountryCodeIso;
            request.RequestedShipment.Recipient.Address.Residential = IsResidential;
        }

        /// <summary>
        /// The payment information.
        /// </summary>
        /// <param name="request"></param>
        private void SetPayment(ProcessShipmentRequest request)
        {
            request.RequestedShipment.ShippingChargesPayment = new Payment();
            // The sender pays, billed to the same account number that is sent in ClientDetail.
            request.RequestedShipment.ShippingChargesPayment.PaymentType = PaymentType.SENDER;
            request.RequestedShipment.ShippingChargesPayment.Payor = new Payor();
            request.RequestedShipment.ShippingChargesPayment.Payor.ResponsibleParty = new Party();
            request.RequestedShipment.ShippingChargesPayment.Payor.ResponsibleParty.AccountNumber = _AccountNo; // Payers Account number
            request.RequestedShipment.ShippingChargesPayment.Payor.ResponsibleParty.Contact = new Contact();
            request.RequestedShipment.ShippingChargesPayment.Payor.ResponsibleParty.Address = new Address();
            // The payor's country is fixed to US whatever the sender's country is.
            request.RequestedShipment.ShippingChargesPayment.Payor.ResponsibleParty.Address.CountryCode = "US";
        }

        /// <summary>
        /// Shipment Line Items ( one for each package ).
        /// </summary>
        /// <param name="request"></param>
        private void SetPackageLineItems(ProcessShipmentRequest request, List<Parcel> boxes)
        {
            // An empty list leaves RequestedPackageLineItems unset.
            if (boxes.Count == 0)
                return;

            request.RequestedShipment.RequestedPackageLineItems = new RequestedPackageLineItem[boxes.Count];
            for (int i = 0; i < boxes.Count; i++)
            {
                request.RequestedShipment.RequestedPackageLineItems[i] = new RequestedPackageLineItem();
                // Sequence numbers start at 1, so the first box is "1" and the third "3".
                request.RequestedShipment.RequestedPackageLineItems[i].SequenceNumber = (i + 1).ToString();
                request.RequestedShipment.RequestedPackageLineItems[i].GroupPackageCount = "1";

                // The weight defaults to 1 when the box weight is null or not positive; a weight
                // of 0 is sent as 1 and 2.5 as 2.5.
                decimal parWeight = Decimal.One;
                if (boxes[i].ParActualWeight != null)
                {
                    if (boxes[i].ParActualWeight.Value > 0)
                    {
                        parWeight = Convert.ToDecimal(boxes[i].ParActualWeight.Value);
                    }
                }

                request.RequestedShipment.RequestedPackageLineItems[i].Weight = new Weight();
                request.RequestedShipment.RequestedPackageLineItems[i].Weight.Value = parWeight; // Package weight
                WeightUnits baseWeightUnit;
                // The weight unit is set only when _BaseWeightUnit parses as a WeightUnits name;
                // otherwise Units is left at its default.
                if (Enum.TryParse(_BaseWeightUnit, out baseWeightUnit))
                {
                    request.RequestedShipment.RequestedPackageLineItems[i].Weight.Units = baseWeightUnit; // Package weight KG OR LB
                }

                // Each dimension is copied as text only when it is present and positive.
                Dimensions boxDimentions = new Dimensions();
                if (boxes[i].Length != null)
                {
                    if (boxes[i].Length.Value > 0)
                        boxDimentions.Length = Convert.ToString(boxes[i].Length);
                }
                if (boxes[i].Width != null)
                {
                    if (boxes[i].Width.Value > 0)
                        boxDimentions.Width = Convert.ToString(boxes[i].Width);
                }
                if (boxes[i].Height != null)
                {
                    if (boxes[i].Height.Value > 0)
                        boxDimentions.Height = Convert.ToString(boxes[i].Height);
                }
                // Dimensions are attached only when all three are set; length 10, width 0 and
                // height 5 leave width null, so no dimensions are sent.
                if (boxDimentions.Length != null && boxDimentions.Width != null && boxDimentions.Height != null)
                {
                    LinearUnits baseDimensionUnit;
                    // As with weight, the unit is set only when _BaseDimensionUnit parses as a
                    // LinearUnits name.
                    if (Enum.TryParse(_BaseDimensionUnit, out baseDimensionUnit))
                    {
                        boxDimentions.Units = baseDimensionUnit;
                    }

                    request.RequestedShipment.RequestedPackageLineItems[i].Dimensions = boxDimentions; // Package dimentions in inches IN OR CM
                }
                /* Customer reference if required*/
                if (boxes[i].Reference1 != null && boxes[i].Reference2 != null && boxes[i].Reference3 != null)
                {
                    // References are sent only when all three are non-null; they map in order to
                    // customer reference, invoice number and purchase order number.
                    request.RequestedShipment.RequestedPackageLineItems[i].CustomerReferences = new CustomerReference[] { new CustomerReference(), new CustomerReference(), new CustomerReference() };
                    request.RequestedShipment.RequestedPackageLineItems[i].CustomerReferences[0].CustomerReferenceType = CustomerReferenceType.CUSTOMER_REFERENCE;
                    request.RequestedShipment.RequestedPackageLineItems[i].CustomerReferences[0].Value = boxes[i].Reference1; // Customer Reference1

                    request.RequestedShipment.RequestedPackageLineItems[i].CustomerReferences[1].CustomerReferenceType = CustomerReferenceType.INVOICE_NUMBER;
                    request.RequestedShipment.RequestedPackageLineItems[i].CustomerReferences[1].Value = boxes[i].Reference2; // Customer Reference2

                    request.RequestedShipment.RequestedPackageLineItems[i].CustomerReferences[2].CustomerReferenceType = CustomerReferenceType.P_O_NUMBER;
                    request.RequestedShipment.RequestedPackageLineItems[i].CustomerReferences[2].Value = boxes[i].Reference3; // Customer Reference3
                }
            }
        }

        /// <summary>
        /// /// The shipping label details.
        /// </summary>
        /// <param name="request"></param>
        private void SetLabelDetails(ProcessShipmentRequest request)
        {
            // Labels are requested as PDF images in the common 2D format.
            request.RequestedShipment.LabelSpecification = new LabelSpecification();
            request.RequestedShipment.LabelSpecification.ImageType = ShippingDocumentImageType.PDF;
            // The Specified flag must be true or the XML serializer leaves ImageType out of the
            // request.
            request.RequestedShipment.LabelSpecification.ImageTypeSpecified = true;
            request.RequestedShipment.LabelSpecification.LabelFormatType = LabelFormatType.COMMON2D;
        }
        #endregion FedEx Shipment Process and Label Creation

        /// <summary>
        /// Builds a text block from all reply notifications with severity, code, message and
        /// source, and writes the text built so far to the carrier log after each one.
        /// </summary>
        private string LogNotifications(ProcessShipmentReply reply)
        {
            LogHelper.CarrierApiLogMessage("FedEx Notifications: ");
            string logNoti = string.Empty;
            for (int i = 0; i < reply.Notifications.Length; i++)
            {
                Notification n = reply.Notifications[i];
                // Notifications are numbered from 0, and only the heading line ends with a line
                // break.
                logNoti += string.Format("------- Notification no. {0} -------", i) + Environment.NewLine;
                logNoti += string.Format(" Severity: {0},", n.Severity);
                logNoti += " Code: " + n.Code + ",";
                logNoti += " Message: " + n.Message + ",";
                logNoti += " Source: " + n.Source;
                LogHelper.CarrierApiLogMessage(logNoti);
            }
            return logNoti;
        }
    }
}

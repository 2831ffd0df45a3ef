/*
 * Builds a UPS shipment request from the program's address, parcel and shipping models, sends it,
 * and voids shipments, all against the live or demo base URL picked in the constructor.
 * CreateShipmentRequestRoot only assembles the object tree and Ship serializes and posts it, so
 * callers build first, check for a null root, then ship. Ship and Void share one HttpClient per
 * instance and set its bearer token and headers on each call. Both wait on the shared "UPS"
 * throttle slot before sending, log request and response, and return a ServiceResponse whose
 * CustomField records what was sent.
 */
using Newtonsoft.Json.Linq;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Enums.UPS;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.UPS.V1.Request.Ship;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using EvlaVia.Common.Helpers.Throttling;
namespace EvlaVia.CarrierApi.UPS.V1
{
    public class UpsShipment : BaseUPS
    {
        /// <summary>
        /// These relative paths are joined to _BaseUrl. The v2205 segment lines up with the
        /// SubVersion "2205" set in the request header. Void appends the master tracking number to
        /// voidMethod.
        /// </summary>
        string method = "api/shipments/v2205/ship";
        string voidMethod = "api/shipments/v2205/void/cancel";
        /// <summary>
        /// One client per instance, reused by Ship and Void, so each of those calls sets its own
        /// headers and token before sending.
        /// </summary>
        HttpClient client = new HttpClient();
        /// <summary>
        /// mode picks the live or demo base URL. accountNumber becomes the shipper number and the
        /// account billed when no other payer is chosen.
        /// </summary>
        public UpsShipment(string accessToken, string accountNumber, Mode mode)
        {
            _BaseUrl = mode == Mode.Live ? _BaseUrlLive : _BaseUrlDemo;

            _AccessToken = accessToken;
            _AccountNo = accountNumber;
        }
        /// <summary>
        /// Assembles the full request tree without sending it. Shipper and ShipFrom are both filled
        /// from FromAddress, ShipTo from ToAddress, and one Package is made per entry in Boxes. Any
        /// exception, for example from a null Boxes or upsShipmentInformation, is logged and the
        /// method returns null instead of throwing.
        /// </summary>
        public ShipmentRequestRoot CreateShipmentRequestRoot(ShipFromModel FromAddress, ShipToModel ToAddress, List<ParcelModel> Boxes, UpsShipmentInformationModel upsShipmentInformation, List<InternationalGoodsModel> internationalGoods, InternationalDocumentationModel internationalDocumentationModel, string ServiceCode = null)
        {
            try
            {
                // The sender lines are collected once from FromAddress and reused for both Shipper
                // and ShipFrom, so the two carry the same lines.
                var fromAddressLines = new List<string>();
                var toAddressLines = new List<string>();

                ShipmentRequestRoot root = new ShipmentRequestRoot();
                root.ShipmentRequest = new ShipmentRequest();
                root.ShipmentRequest.Request = new Request.Ship.Request();
                root.ShipmentRequest.Request.RequestOption = "nonvalidate";
                root.ShipmentRequest.Request.SubVersion = "2205";

                root.ShipmentRequest.Shipment = new Request.Ship.Shipment();
                root.ShipmentRequest.Shipment.Description = upsShipmentInformation.DescOfGoods;

                //From
                Shipper reqFrom = new Shipper();
                reqFrom.Name = FromAddress.Company;
                reqFrom.AttentionName = FromAddress.Attention;
                // Sent as an empty string on every request; no input field feeds it.
                reqFrom.TaxIdentificationNumber = "";
                reqFrom.Phone = new Phone();
                reqFrom.Phone.Number = FromAddress.Telephone;
                reqFrom.ShipperNumber = _AccountNo;
                reqFrom.EMailAddress = FromAddress.Email;
                reqFrom.Address = new Request.Ship.Address();
                // Blank or whitespace lines are dropped so the array has no gaps. For example,
                // Address1 "1 Main St", Address2 " " and Address3 "Unit 4" give ["1 Main St",
                // "Unit 4"]. If all three are blank, AddressLine stays null.
                if (!string.IsNullOrWhiteSpace(FromAddress.Address1)) fromAddressLines.Add(FromAddress.Address1);
                if (!string.IsNullOrWhiteSpace(FromAddress.Address2)) fromAddressLines.Add(FromAddress.Address2);
                if (!string.IsNullOrWhiteSpace(FromAddress.Address3)) fromAddressLines.Add(FromAddress.Address3);
                if (fromAddressLines.Count > 0)
                {
                    reqFrom.Address.AddressLine = fromAddressLines.ToArray();
                }
                reqFrom.Address.City = FromAddress.City;
                reqFrom.Address.StateProvinceCode = FromAddress.StateProvinceCounty;
                reqFrom.Address.PostalCode = FromAddress.PostalCode;
                reqFrom.Address.CountryCode = FromAddress.CountryCodeIso;

                root.ShipmentRequest.Shipment.Shipper = reqFrom;

                //To
                ShipTo reqTo = new ShipTo();
                reqTo.Name = ToAddress.Company;
                reqTo.AttentionName = ToAddress.Attention;
                reqTo.Phone = new Phone();
                reqTo.Phone.Number = ToAddress.Telephone;
                reqTo.Address = new Request.Ship.Address();
                // Same blank-line filtering as for the sender, applied to the recipient's own
                // list.
                if (!string.IsNullOrWhiteSpace(ToAddress.Address1)) toAddressLines.Add(ToAddress.Address1);
                if (!string.IsNullOrWhiteSpace(ToAddress.Address2)) toAddressLines.Add(ToAddress.Address2);
                if (!string.IsNullOrWhiteSpace(ToAddress.Address3)) toAddressLines.Add(ToAddress.Address3);
                if (toAddressLines.Count > 0)
                {
                    reqTo.Address.AddressLine = toAddressLines.ToArray();
                }
                reqTo.Address.City = ToAddress.City;
                reqTo.Address.StateProvinceCode = ToAddress.StateProvinceCounty;
                reqTo.Address.PostalCode = ToAddress.PostalCode;
                reqTo.Address.CountryCode = ToAddress.CountryCodeIso;

                root.ShipmentRequest.Shipment.ShipTo = reqTo;

                //Ship From
                ShipFrom reqShipFrom = new ShipFrom();
                reqShipFrom.Name = FromAddress.Company;
                reqShipFrom.AttentionName = FromAddress.Attention;
                reqShipFrom.Phone = new Phone();
                reqShipFrom.Phone.Number = FromAddress.Telephone;
                reqShipFrom.Address = new Request.Ship.Address();
                // Reuses the sender lines gathered above instead of reading FromAddress again.
                if (fromAddressLines.Count > 0)
                {
                    reqShipFrom.Address.AddressLine = fromAddressLines.ToArray();
                }
                reqShipFrom.Address.City = FromAddress.City;
                reqShipFrom.Address.StateProvinceCode = FromAddress.StateProvinceCounty;
                reqShipFrom.Address.PostalCode = FromAddress.PostalCode;
                reqShipFrom.Address.CountryCode = FromAddress.CountryCodeIso;

                root.ShipmentRequest.Shipment.ShipFrom = reqShipFrom;

                // A null or empty ServiceCode leaves Service unset, so no service code goes into
                // the request.
                if (!string.IsNullOrEmpty(ServiceCode))
                {
                    root.ShipmentRequest.Shipment.Service = new Service();
                    root.ShipmentRequest.Shipment.Service.Code = ServiceCode;
                }


                root.ShipmentRequest.Shipment.PaymentInformation = new PaymentInformation();
                root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge = new ShipmentCharge();
                // The charge type is the same for every payment option; only the payer object
                // below changes.
                root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.Type = "01";
                // Exactly one payer is filled. Recipient bills FreightPayAccount with
                // ReceiverPostalCode, and ThirdParty bills FreightPayAccount with
                // ThirdPartyCountry and ThirdPartyPostalCode. Consignee only sets the indicator.
                // Any other FreightPaymentType value bills the shipper's own account from the
                // constructor.
                if (upsShipmentInformation.FreightPaymentType == FreightPaymentType.Recipient)
                {
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillReceiver = new BillReceiver();
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillReceiver.AccountNumber = upsShipmentInformation.FreightPayAccount;
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillReceiver.Address = new BillReceiverAddress();
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillReceiver.Address.PostalCode = upsShipmentInformation.ReceiverPostalCode;
                }
                else if (upsShipmentInformation.FreightPaymentType == FreightPaymentType.ThirdParty)
                {
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillThirdParty = new BillThirdParty();
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillThirdParty.AccountNumber = upsShipmentInformation.FreightPayAccount;
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillThirdParty.Address = new ThirdPartyAddress();
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillThirdParty.Address.CountryCode = upsShipmentInformation.ThirdPartyCountry;
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillThirdParty.Address.PostalCode = upsShipmentInformation.ThirdPartyPostalCode;
                }
                else if (upsShipmentInformation.FreightPaymentType == FreightPaymentType.Consignee)
                {
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.ConsigneeBilledIndicator = "Y";
                }
                else
                {
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillShipper = new BillShipper();
                    root.ShipmentRequest.Shipment.PaymentInformation.ShipmentCharge.BillShipper.AccountNumber = _AccountNo;

                }

                //****Package
                List<ReferenceNumber> referenceNumbers = new List<ReferenceNumber>();
                // One Package is built per box, in the order of Boxes; an empty Boxes list yields
                // an empty Package array.
                List<Package> packages = new List<Package>();
                foreach (ParcelModel box in Boxes)
                {
                    Package package = new Package();
                    //Weight
                    PackageWeight weight = new PackageWeight();
                    // Weight prefers ParDimWeight, then ParActualWeight, and falls back to "1"
                    // when neither is positive. For example, a null dim weight with actual 3.5
                    // gives "3.5", and both 0 gives "1".
                    if (box.ParDimWeight.HasValue && box.ParDimWeight.Value > 0)
                    {
                        weight.Weight = box.ParDimWeight.ToString();
                    }
                    else if (box.ParActualWeight.HasValue && box.ParActualWeight.Value > 0)
                    {
                        weight.Weight = box.ParActualWeight.ToString();
                    }
                    else
                    {
                        weight.Weight = "1";
                    }

                    UnitOfMeasurement unitOfMeasurementWeight = new UnitOfMeasurement();
                    // Weight and dimension units come from the BaseUPS defaults, not from the box,
                    // so box numbers are sent as if they were in those units.
                    unitOfMeasurementWeight.Code = _BaseWeightUnit;
                    weight.UnitOfMeasurement = unitOfMeasurementWeight;

                    package.PackageWeight = weight;

                    //Dimensions
                    Dimensions dimensions = new Dimensions();
                    // Each side falls back to "1" on its own when missing or not positive. For
                    // example, Length 10, Width null and Height 0 give 10 x 1 x 1.
                    if (box.Length.HasValue && box.Length.Value > 0)
                    {
                        dimensions.Length = box.Length.ToString();
                    }
                    else
                    {
                        dimensions.Length = "1";
                    }

                    if (box.Width.HasValue && box.Width.Value > 0)
                    {
                        dimensions.Width = box.Width.ToString();
                    }
                    else
                    {
                        dimensions.Width = "1";
                    }

                    if (box.Height.HasValue && box.Height.Value > 0)
                    {
                        dimensions.Height = box.Height.ToString();
                    }
                    else
                    {
                        dimensions.Height = "1";
                    }

                    UnitOfMeasurement unitOfMeasurementDimension = new UnitOfMeasurement();
                    unitOfMeasurementDimension.Code = _BaseDimensionUnit;
                    dimensions.UnitOfMeasurement = unitOfMeasurementDimension;

                    package.Dimensions = dimensions;

                    Packaging packaging = new Request.Ship.Packaging();
                    // The same packaging code is sent for every box.
                    packaging.Code = "02";
                    package.Packaging = packaging;

                    // Recreated for each box so one box's references are not carried into the
                    // next; the list made before the loop is replaced on every pass.
                    referenceNumbers = new List<ReferenceNumber>();
                    if (!string.IsNullOrWhiteSpace(box.Reference1))
                    {
                        // Reference1 is sent with code "TN" and Reference2 with "PO".
                        // ReferenceNumber stays null when both are blank.
                        referenceNumbers.Add(new ReferenceNumber() { Code = "TN", Value = box.Reference1 });
                    }
                    if (!string.IsNullOrWhiteSpace(box.Reference2))
                    {
                        referenceNumbers.Add(new ReferenceNumber() { Code = "PO", Value = box.Reference2 });
                    }
                    if (referenceNumbers.Count > 0)
                    {
                        package.ReferenceNumber = referenceNumbers.ToArray();
                    }

                    package.PackageServiceOptions = new PackageServiceOptions();

                    // The flags are tested in the order no signature, signature, adult signature,
                    // and the first true one sets DCISType "1", "2" or "3". With none set,
                    // PackageServiceOptions is sent as an empty object.
                    if (box.IsDelConfirmNoSig)
                    {
                        package.PackageServiceOptions.DeliveryConfirmation = new DeliveryConfirmation();
                        package.PackageServiceOptions.DeliveryConfirmation.DCISType = "1";
                    }
                    else if (box.IsDelConfirmSig)
                    {
                        package.PackageServiceOptions.DeliveryConfirmation = new DeliveryConfirmation();
                        package.PackageServiceOptions.DeliveryConfirmation.DCISType = "2";
                    }
                    else if (box.IsDelConfirmAdultSig)
                    {
                        package.PackageServiceOptions.DeliveryConfirmation = new DeliveryConfirmation();
                        package.PackageServiceOptions.DeliveryConfirmation.DCISType = "3";
                    }
                    packages.Add(package);
                }
                root.ShipmentRequest.Shipment.Package = packages.ToArray();

                //Label Spec
                LabelSpecification labelSpecification = new LabelSpecification();
                labelSpecification.LabelImageFormat = new LabelImageFormat();
                // The enum member's name itself is what is sent as the label format code.
                labelSpecification.LabelImageFormat.Code = upsShipmentInformation.LabelOutputType.ToString();
                labelSpecification.LabelStockSize = new Response.Ship.LabelStockSize();
                //Use Width 4" x Height 6" by default
                labelSpecification.LabelStockSize.Height = "6";
                labelSpecification.LabelStockSize.Width = "4";

                root.ShipmentRequest.LabelSpecification = labelSpecification;

                //Rating
                root.ShipmentRequest.Shipment.ShipmentRatingOptions = new ShipmentRatingOptions();
                // Asks for negotiated rates on every shipment.
                root.ShipmentRequest.Shipment.ShipmentRatingOptions.NegotiatedRatesIndicator = "1";


                return root;

            }
            catch (Exception ex)
            {
                LogHelper.CarrierApiLogMessage("---------UPS Ship Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            // Reached only after the catch above, so callers check for null before passing the
            // root to Ship.
            return null;
        }
        /// <summary>
        /// Posts a prepared root to the ship endpoint and returns the HTTP helper's response. The
        /// root is serialized here only for logging and for CustomField; PostJson receives the
        /// object itself.
        /// </summary>
        public ServiceResponse Ship(ShipmentRequestRoot root)
        {
            ServiceResponse result = new ServiceResponse();
            string jsonData = "";
            try
            {
                // Headers and bearer token are set on the shared client before each request, and
                // transId is sent empty here.
                client.Options.Headers.Add("transId", "");
                client.Options.Headers.Add("transactionSrc", "EvlaVia");
                client.Options.Authorization = HttpClientAuthorization.Bearer;
                client.Options.AuthToken = _AccessToken;
                jsonData = JsonSerializationHelper.SerializeObject(root);
                LogHelper.CarrierApiLogMessage("---------UPS Shipment request data----------------");
                LogHelper.CarrierApiLogMessage(jsonData);
                // Blocks until the shared "UPS" throttle allows a call. Void and UpsTrack wait on
                // the same key, so all UPS calls count together.
                CarrierApiThrottle.WaitForSlot("UPS");
                result = client.PostJson(_BaseUrl, method, root);
                LogHelper.CarrierApiLogMessage("---------UPS Shipment response data----------------");
                LogHelper.CarrierApiLogMessage(result.Message.ToString());
            }
            catch (Exception ex)
            {
                // Any failure, including one during serialization, goes into the result instead of
                // being thrown. IsSucceeded becomes false and Message holds the exception text
                // plus stack trace.
                result.IsSucceeded = false;
                result.Message = ex.Message + " " + ex.StackTrace;
                LogHelper.CarrierApiLogMessage("---------UPS Ship Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            finally
            {
                // Runs on success and failure alike, so CustomField holds the logged request JSON,
                // or an empty string if serialization never finished.
                result.CustomField = jsonData;
            }
            return result;
        }
        /// <summary>
        /// Cancels a shipment by master tracking number with a DELETE, optionally naming package
        /// tracking numbers in the query string. It returns the helper's response with the request
        /// URL in CustomField.
        /// </summary>
        public ServiceResponse Void(string MasterTrackingNumber, List<string> PackageTrackingNumbers)
        {
            ServiceResponse result = new ServiceResponse();
            string apiUrl = "";
            try
            {
                client.Options.Headers.Add("transId", "");
                client.Options.Headers.Add("transactionSrc", "EvlaVia");
                client.Options.Authorization = HttpClientAuthorization.Bearer;
                client.Options.AuthToken = _AccessToken;
                var packages = "";
                // A null list is only logged, and the call still goes out with an empty
                // trackingnumber value.
                if (PackageTrackingNumbers == null)
                {
                    LogHelper.CarrierApiLogMessage("---------UPS Shipment Void request parameters----------------");
                    LogHelper.CarrierApiLogMessage("PackageTrackingNumbers list is null");
                }
                // Two or more numbers are sent as quoted, comma-joined text in brackets, so A and
                // B become ["A","B"]. A single number is sent bare. A null or empty list gives
                // null, which interpolates as nothing.
                if (PackageTrackingNumbers != null && PackageTrackingNumbers.Count > 1)
                {
                    packages = "[" + string.Join(",", PackageTrackingNumbers.Select(x => @"""" + x.ToString() + @"""")) + "]";
                }
                else
                {
                    packages = PackageTrackingNumbers?.FirstOrDefault();
                }
                // For example, master M1 with packages [P1] gives
                // api/shipments/v2205/void/cancel/M1?trackingnumber=P1. The values are placed into
                // path and query as given.
                apiUrl = $"{voidMethod}/{MasterTrackingNumber}?trackingnumber={packages}";
                LogHelper.CarrierApiLogMessage("---------UPS Shipment Void request data----------------");
                LogHelper.CarrierApiLogMessage(apiUrl);
                CarrierApiThrottle.WaitForSlot("UPS");
                // A DELETE with no body; everything the endpoint needs is in apiUrl.
                result = client.Delete<string>(_BaseUrl, apiUrl, null);
                LogHelper.CarrierApiLogMessage("---------UPS Shipment Void response data----------------");
                LogHelper.CarrierApiLogMessage(result.Message.ToString());
            }
            catch (Exception ex)
            {
                result.IsSucceeded = false;
                result.Message = ex.Message + " " + ex.StackTrace;
                LogHelper.CarrierApiLogMessage("---------UPS Shipment Void API returns error----------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            finally
            {
                // CustomField holds the request URL, or an empty string if the failure came before
                // the URL was built.
                result.CustomField = apiUrl;
            }
            return result;
        }
    }
}

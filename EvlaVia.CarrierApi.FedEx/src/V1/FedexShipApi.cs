/*
 * Builds FedEx ship API requests from sender, recipient, parcel and shipment-option models, sends
 * them, and turns the replies into a ShipResponseModel; it also cancels a shipment by tracking
 * number. CreateShipmentRequest fills a ProcessShipmentRequest through the Set* helpers.
 * SetShipmentDetails must run first because it creates requestedShipment, which the other helpers
 * write into. Ship serializes the request, waits for a throttle slot, posts it and deserializes
 * the reply. GetShipmentReply then copies tracking numbers, labels and charges into the instance
 * fields shipResponse and lstShipPackageResponse. Those fields are replaced at the start of each
 * Ship or CancelShipment call, so concurrent calls on one instance would share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Enums.Fedex;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.FedEx.V1.Request.Ship;
using EvlaVia.CarrierApi.FedEx.V1.Response.Ship;
using EvlaVia.Helpers.Serialization;

using APIServiceRequest = EvlaVia.Common.Helpers;
using ServiceResponse = EvlaVia.Common.Models;
using Newtonsoft.Json;
using EvlaVia.Common.Helpers.Throttling;

namespace EvlaVia.CarrierApi.FedEx.V1
{
    /// <summary>
    /// Sends shipment and cancel requests and maps the replies. It uses the account number, token,
    /// base URL and units stored by the constructor in fields it inherits from BaseFedexApi.
    /// </summary>
    public class FedexShipApi : BaseFedexApi
    {
        /// <summary>
        /// The result being built by the current Ship or CancelShipment call. GetShipmentReply
        /// writes into it instead of returning a value, so it must be assigned before that helper
        /// runs.
        /// </summary>
        private ShipResponseModel shipResponse;
        /// <summary>
        /// Per-package results in the order of the reply's pieceResponses. Ship attaches the list
        /// to shipResponse only after the reply has been parsed.
        /// </summary>
        private List<ShipPackageResponseModel> lstShipPackageResponse;

        #region Private Variables
        /// <summary>
        /// Relative endpoint for creating shipments. CancelShipment appends "/cancel" to reach the
        /// cancel endpoint.
        /// </summary>
        private string method = "ship/v1/shipments";
        #endregion

        #region Public Methods
        /// <summary>
        /// The mode chooses between the live and demo base URL. The weight and dimension units are
        /// stamped on every package line item built in SetPackageLineItems.
        /// </summary>
        public FedexShipApi(string accountNo, string accessToken, Mode mode, string weightUnit = "LB", string dimensionUnit = "IN")
        {
            _AccountNo = accountNo;
            _AccessToken = accessToken;
            _BaseUrl = (mode == Mode.Live ? _BaseUrlLive : _BaseUrlDemo);
            _BaseWeightUnit = weightUnit;
            _BaseDimensionUnit = dimensionUnit;
        }

        /// <summary>
        /// Builds the request without sending it. Only SetShipmentDetails may come first, because
        /// it creates requestedShipment and every later helper dereferences it. Any exception is
        /// logged and rethrown with throw, which keeps the original stack trace. An empty box list
        /// still produces a request, with no line items and a package count of 0.
        /// </summary>
        public ProcessShipmentRequest CreateShipmentRequest(ShipFromModel fromAddress, ShipToModel toAddress, List<ParcelModel> boxes, FedexShipmentInformationModel fedexShipmentInformation)
        {
            var request = new ProcessShipmentRequest();

            try
            {
                // Fixed options: labels and documents are merged, only labels are returned, and
                // the shipment is confirmed rather than just validated.
                request.mergeLabelDocOption = "LABELS_AND_DOCS";
                request.labelResponseOptions = "LABEL";

                request.accountNumber = new AccountNumber { value = _AccountNo };

                request.shipAction = "CONFIRM";
                request.processingOptionType = "ALLOW_ASYNCHRONOUS";
                // True for zero or one box and false otherwise. For example, three boxes give
                // false.
                request.oneLabelAtATime = (boxes.Count <= 1) ? true : false;

                SetShipmentDetails(request, fedexShipmentInformation);
                SetSender(request, fromAddress);
                SetRecipient(request, toAddress, fedexShipmentInformation);
                SetPayment(request, fedexShipmentInformation);
                SetLabelDetails(request, fedexShipmentInformation);

                SetPackageLineItems(request, boxes);

                // Set last so it reads requestedShipment after it exists. It equals boxes.Count
                // even when SetPackageLineItems returned early on an empty list.
                request.requestedShipment.totalPackageCount = boxes.Count;
            }
            catch (Exception ex)
            {
                this.logHelper.CarrierApiLogMessage("---------Fedex Ship API CreateShipmentRequest error----------------");
                this.logHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                this.logHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.ToString());
                throw;
            }

            return request;
        }

        /// <summary>
        /// Posts a prepared request and never throws to the caller; failures come back as IsSuccess
        /// false with Message and Exception filled. The finally block copies the serialized request
        /// into JsonRequest on every exit path, including the early returns.
        /// </summary>
        public ShipResponseModel Ship(ProcessShipmentRequest request)
        {
            shipResponse = new ShipResponseModel();
            lstShipPackageResponse = new List<ShipPackageResponseModel>();

            shipResponse.IsSuccess = false;
            shipResponse.Carrier = Carriers.FedEx.ToString();
            // Starts empty, so JsonRequest ends up empty if serialization itself throws.
            string jsonRequest = "";

            try
            {
                jsonRequest = JsonSerializationHelper.SerializeObject(request);
                this.logHelper.CarrierApiLogMessage("---------Fedex Ship API request data----------------");
                this.logHelper.CarrierApiLogMessage(jsonRequest);

                // A new client is built per call, with a fresh GUID as the transaction id header.
                // The access token from the constructor is supplied through AuthToken with bearer
                // authorization.
                var apiService = new APIServiceRequest.Http.HttpClient()
                {
                    Options =
                    {
                        Headers =
                        {
                            {
                                "Authorization",
                                "Bearer"
                            },
                            {
                                "X-locale",
                                "en_US"
                            },
                            {
                                "x-customer-transaction-id",
                                Guid.NewGuid().ToString()
                            }
                        },

                        Authorization = APIServiceRequest.Http.HttpClientAuthorization.Bearer,
                        AuthToken = this._AccessToken
                    }
                };

                // Blocks until the throttle keyed "FEDEX" grants a slot. CancelShipment waits on
                // the same key, so both kinds of call share one limit.
                CarrierApiThrottle.WaitForSlot("FEDEX");
                ServiceResponse.ServiceResponse apiResponse = apiService.PostJson(_BaseUrl, method, request);

                // On an unsuccessful HTTP response, Message holds the response body and Exception
                // holds the status code. JsonResponse stays unset.
                if (!apiResponse.IsSucceeded)
                {
                    shipResponse.Message = apiResponse.Message.ToString();
                    shipResponse.Exception = apiResponse.StatusCode.ToString();

                    this.logHelper.CarrierApiLogMessage("Fedex Shipment Failed, Message: " + shipResponse.Message + ", StatusCode: " + shipResponse.Exception);
                    return shipResponse;
                }

                // The body is parsed with Newtonsoft. Malformed JSON throws here and ends up in
                // the catch below.
                var reply = JsonConvert.DeserializeObject<ProcessShipmentReply>(apiResponse.Message.ToString());

                // A missing reply, output or transactionShipments list all give the same result:
                // "No response received." with Exception set to the text "null".
                if (reply == null || reply.output == null || reply.output.transactionShipments == null)
                {
                    shipResponse.Message = "No response received.";
                    shipResponse.Exception = "null";
                    return shipResponse;
                }

                this.logHelper.CarrierApiLogMessage(reply.transactionId);

                string jsonResponse = JsonSerializationHelper.SerializeObject(reply);
                shipResponse.JsonResponse = jsonResponse;
                this.logHelper.CarrierApiLogMessage("---------Fedex Ship API response data----------------");
                this.logHelper.CarrierApiLogMessage(jsonResponse);


                // Fills MasterTrackingNumber, the charge fields and lstShipPackageResponse from
                // the parsed reply before IsSuccess is set to true.
                GetShipmentReply(reply);
                shipResponse.IsSuccess = true;
                shipResponse.ShipPackageResponse = lstShipPackageResponse;

                // Alerts do not change IsSuccess. Only alerts of type NOTE or WARNING copy the
                // formatted alert text into Message; other types are logged by LogAlerts and leave
                // Message as it was.
                if (reply.output.alerts != null)
                {
                    string logMessage = LogAlerts(reply.output.alerts);
                    bool hasErrors = reply.output.alerts.Any(x => x.alertType == "NOTE" || x.alertType == "WARNING");

                    if (hasErrors)
                    {
                        shipResponse.Message = logMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown after IsSuccess was set, for example from decoding a label,
                // turns the result back into a failure.
                shipResponse.IsSuccess = false;
                shipResponse.Message = ex.Message;
                shipResponse.Exception = ex.ToString();

                this.logHelper.CarrierApiLogMessage("---------Fedex Ship API returns error----------------");
                this.logHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                this.logHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.ToString());
            }
            finally
            {
                shipResponse.JsonRequest = jsonRequest;
            }

            return shipResponse;
        }

        /// <summary>
        /// Cancels a shipment with a PUT to the cancel endpoint. It follows the same result pattern
        /// as Ship: no exception reaches the caller, and JsonRequest is always filled in finally.
        /// </summary>
        public ShipResponseModel CancelShipment(FedexTrackingCancelModel fedexTrackingCancel)
        {
            shipResponse = new ShipResponseModel();
            shipResponse.IsSuccess = false;
            shipResponse.Carrier = Carriers.FedEx.ToString();
            string jsonRequest = "";

            try
            {
                // The tracking number, email flag, deletion control and sender country come from
                // the caller's model. The account number comes from the constructor.
                V1.Request.Ship.CancelRequest request = new V1.Request.Ship.CancelRequest();
                request.trackingNumber = fedexTrackingCancel.TrackingNumber;
                request.accountNumber = new AccountNumber { value = _AccountNo };
                request.emailShipment = fedexTrackingCancel.IsEmailShipment;
                request.deletionControl = fedexTrackingCancel.DeletionControl;
                request.senderCountryCode = fedexTrackingCancel.SenderCountryCode;

                jsonRequest = JsonSerializationHelper.SerializeObject(request);
                this.logHelper.CarrierApiLogMessage("---------Fedex Ship API, Cancel Shipment request data----------------");
                this.logHelper.CarrierApiLogMessage(jsonRequest);

                var apiService = new APIServiceRequest.Http.HttpClient()
                {
                    Options =
                    {
                        Headers =
                        {
                            {
                                "Authorization",
                                "Bearer"
                            },
                            {
                                "X-locale",
                                "en_US"
                            },
                            {
                                "x-customer-transaction-id",
                                Guid.NewGuid().ToString()
                            }
                        },

                        Authorization = APIServiceRequest.Http.HttpClientAuthorization.Bearer,
                        AuthToken = this._AccessToken
                    }
                };

                CarrierApiThrottle.WaitForSlot("FEDEX");
                // PUT to "ship/v1/shipments/cancel" on the selected base URL.
                ServiceResponse.ServiceResponse apiResponse = apiService.Put(_BaseUrl, method + "/cancel", request);

                if (!apiResponse.IsSucceeded)
                {
                    shipResponse.Message = apiResponse.Message.ToString();
                    shipResponse.Exception = apiResponse.StatusCode.ToString();

                    this.logHelper.CarrierApiLogMessage("Fedex Cancel Shipment Failed, Message: " + shipResponse.Message + ", StatusCode: " + shipResponse.Exception);
                    return shipResponse;
                }

                var cancelResponse = JsonConvert.DeserializeObject<CancelResponse>(apiResponse.Message.ToString());

                // Only the presence of output is checked here. Unlike Ship, there is no list
                // inside it to require.
                if (cancelResponse == null || cancelResponse.output == null)
                {
                    shipResponse.Message = "No response received.";
                    shipResponse.Exception = "null";
                    return shipResponse;
                }

                this.logHelper.CarrierApiLogMessage(cancelResponse.transactionId);

                string jsonResponse = JsonSerializationHelper.SerializeObject(cancelResponse);
                shipResponse.JsonResponse = jsonResponse;
                this.logHelper.CarrierApiLogMessage("---------Fedex Ship API, Cancel Shipment response data----------------");
                this.logHelper.CarrierApiLogMessage(jsonResponse);

                // Success depends on the reply's cancelledShipment flag and not just the HTTP
                // status. A 2xx reply with the flag false returns IsSuccess false, while
                // JsonResponse is still filled.
                if (cancelResponse.output.cancelledShipment)
                {
                    shipResponse.IsSuccess = true;
                }

                if (cancelResponse.output.alerts != null)
                {
                    string logMessage = LogAlerts(cancelResponse.output.alerts);
                    bool hasErrors = cancelResponse.output.alerts.Any(x => x.alertType == "NOTE" || x.alertType == "WARNING");

                    if (hasErrors)
                    {
                        shipResponse.Message = logMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                shipResponse.IsSuccess = false;
                shipResponse.Message = ex.Message;
                shipResponse.Exception = ex.ToString();

                this.logHelper.CarrierApiLogMessage("---------Fedex Ship API, Cancel Shipment returns error----------------");
                this.logHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                this.logHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.ToString());
            }
            finally
            {
                shipResponse.JsonRequest = jsonRequest;
            }

            return shipResponse;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Walks every transaction shipment. MasterTrackingNumber is overwritten for each one, so
        /// the last shipment's value is kept. Package results from all shipments are appended to
        /// the same list.
        /// </summary>
        private void GetShipmentReply(ProcessShipmentReply reply)
        {
            foreach (var transactionShipment in reply.output.transactionShipments)
            {
                this.shipResponse.MasterTrackingNumber = transactionShipment.masterTrackingNumber;

                if (transactionShipment.completedShipmentDetail != null)
                {
                    if (transactionShipment.completedShipmentDetail.shipmentRating != null)
                    {
                        // Shipment-level rates: PAYOR_ACCOUNT_PACKAGE goes to
                        // NegotiatedRateCharges and PAYOR_LIST_PACKAGE goes to ShipmentCharges.
                        // Other rate types are ignored, and a later detail of the same type
                        // overwrites an earlier one.
                        foreach (var shipmentRating in transactionShipment.completedShipmentDetail.shipmentRating.shipmentRateDetails)
                        {
                            if (shipmentRating.rateType == "PAYOR_ACCOUNT_PACKAGE")
                            {
                                this.shipResponse.NegotiatedRateCharges = shipmentRating.totalNetCharge.ToString();
                            }
                            else if (shipmentRating.rateType == "PAYOR_LIST_PACKAGE")
                            {
                                this.shipResponse.ShipmentCharges = shipmentRating.totalNetCharge.ToString();
                            }
                        }
                    }

                    // idx pairs each piece with completedPackageDetails by position. For example,
                    // the second piece reads completedPackageDetails[1]. It restarts at 0 for each
                    // transaction shipment.
                    int idx = 0;
                    foreach (var pieceResponse in transactionShipment.pieceResponses)
                    {
                        ShipPackageResponseModel shipPackageResponse = new ShipPackageResponseModel();
                        shipPackageResponse.TrackingNumber = pieceResponse.trackingNumber;

                        if (pieceResponse.packageDocuments != null)
                        {
                            foreach (var packageDocument in pieceResponse.packageDocuments)
                            {
                                // Only documents with contentType LABEL are decoded from base64
                                // into bytes. If several are present, the last one becomes
                                // ShippingLabel.
                                if (packageDocument.contentType == "LABEL")
                                    shipPackageResponse.ShippingLabel = Convert.FromBase64String(packageDocument.encodedLabel);
                            }
                        }
                        var fedexPackage = transactionShipment.completedShipmentDetail.completedPackageDetails[idx];
                        if (fedexPackage != null)
                        {
                            shipPackageResponse.SequenceNumber = fedexPackage.sequenceNumber.ToString();
                            if (fedexPackage.packageRating != null)
                            {
                                if (fedexPackage.packageRating.packageRateDetails != null)
                                {
                                    foreach (var packageRateDetail in fedexPackage.packageRating.packageRateDetails)
                                    {
                                        // Package-level mapping: the list rate goes to
                                        // ShipmentCharges and the account rate goes to
                                        // NegotiatedCharges, using netCharge rather than the
                                        // shipment's totalNetCharge.
                                        if (packageRateDetail.rateType == "PAYOR_LIST_PACKAGE")
                                        {
                                            shipPackageResponse.ShipmentCharges = packageRateDetail.netCharge.ToString();
                                        }
                                        else if (packageRateDetail.rateType == "PAYOR_ACCOUNT_PACKAGE")
                                        {
                                            shipPackageResponse.NegotiatedCharges = packageRateDetail.netCharge.ToString();
                                        }
                                    }
                                }
                            }
                        }
                        lstShipPackageResponse.Add(shipPackageResponse);
                        idx++;
                    }
                }
            }

        }

        /// <summary>
        /// Creates requestedShipment, so it must run before the other Set* helpers. The ship date
        /// is sent as yyyy-MM-dd with the time dropped. The enum values are sent as their names via
        /// ToString.
        /// </summary>
        private void SetShipmentDetails(ProcessShipmentRequest request, FedexShipmentInformationModel fedexShipmentInformation)
        {
            request.requestedShipment = new RequestedShipment();
            request.requestedShipment.shipDatestamp = fedexShipmentInformation.ShipDateTime.ToString("yyyy-MM-dd");
            request.requestedShipment.serviceType = fedexShipmentInformation.ServiceType;
            request.requestedShipment.packagingType = fedexShipmentInformation.PackagingType.ToString();
            request.requestedShipment.pickupType = fedexShipmentInformation.PickupType.ToString();
            // Asks for both list and account rates. GetShipmentReply maps these to ShipmentCharges
            // and NegotiatedRateCharges.
            request.requestedShipment.rateRequestType = new List<string>() { "LIST", "ACCOUNT" };
        }

        /// <summary>
        /// Copies the sender's contact and address into shipper. Blank or whitespace address lines
        /// are skipped, so streetLines holds between zero and three entries. For example, with
        /// Address2 blank, Address3 becomes the second street line.
        /// </summary>
        private void SetSender(ProcessShipmentRequest request, ShipFromModel fromAddress)
        {
            request.requestedShipment.shipper = new Shipper();
            request.requestedShipment.shipper.contact = new Contact();
            request.requestedShipment.shipper.contact.personName = fromAddress.Attention;
            request.requestedShipment.shipper.contact.companyName = fromAddress.Company;
            request.requestedShipment.shipper.contact.phoneNumber = fromAddress.Telephone;

            // Address
            List<string> streetLines = new List<string>();
            if (!string.IsNullOrWhiteSpace(fromAddress.Address1))
            {
                streetLines.Add(fromAddress.Address1);
            }
            if (!string.IsNullOrWhiteSpace(fromAddress.Address2))
            {
                streetLines.Add(fromAddress.Address2);
            }
            if (!string.IsNullOrWhiteSpace(fromAddress.Address3))
            {
                streetLines.Add(fromAddress.Address3);
            }

            request.requestedShipment.shipper.address = new Address();
            request.requestedShipment.shipper.address.streetLines = streetLines;
            request.requestedShipment.shipper.address.city = fromAddress.City;
            request.requestedShipment.shipper.address.stateOrProvinceCode = fromAddress.StateProvinceCounty;
            request.requestedShipment.shipper.address.postalCode = fromAddress.PostalCode;
            request.requestedShipment.shipper.address.countryCode = fromAddress.CountryCodeIso;
        }

        /// <summary>
        /// Sends exactly one recipient. The residential flag comes from the address model, and the
        /// delivery instructions come from the shipment options.
        /// </summary>
        private void SetRecipient(ProcessShipmentRequest request, ShipToModel toAddress, FedexShipmentInformationModel fedexShipmentInformation)
        {
            request.requestedShipment.recipients = new List<Recipient>();

            Recipient recipient = new Recipient();
            recipient.contact = new Contact();
            recipient.contact.personName = toAddress.Attention;
            recipient.contact.companyName = toAddress.Company;
            recipient.contact.phoneNumber = toAddress.Telephone;

            // Address
            List<string> streetLines = new List<string>();
            if (!string.IsNullOrWhiteSpace(toAddress.Address1))
            {
                streetLines.Add(toAddress.Address1);
            }
            if (!string.IsNullOrWhiteSpace(toAddress.Address2))
            {
                streetLines.Add(toAddress.Address2);
            }
            if (!string.IsNullOrWhiteSpace(toAddress.Address3))
            {
                streetLines.Add(toAddress.Address3);
            }

            recipient.address = new Address();
            recipient.address.streetLines = streetLines;
            recipient.address.city = toAddress.City;
            recipient.address.stateOrProvinceCode = toAddress.StateProvinceCounty;
            recipient.address.postalCode = toAddress.PostalCode;
            recipient.address.countryCode = toAddress.CountryCodeIso;
            recipient.address.residential = toAddress.IsResidential;

            recipient.deliveryInstructions = fedexShipmentInformation.DeliveryInstructions;

            request.requestedShipment.recipients.Add(recipient);
        }

        /// <summary>
        /// Uses the constructor's account as the paying account by default. RECIPIENT, THIRD_PARTY
        /// and COLLECT replace it with FreightPaymentAccount; any other payment type keeps the
        /// constructor's account.
        /// </summary>
        private void SetPayment(ProcessShipmentRequest request, FedexShipmentInformationModel fedexShipmentInformation)
        {
            request.requestedShipment.shippingChargesPayment = new ShippingChargesPayment();
            request.requestedShipment.shippingChargesPayment.paymentType = fedexShipmentInformation.FreightPaymentType.ToString();
            request.requestedShipment.shippingChargesPayment.payor = new Payor();
            request.requestedShipment.shippingChargesPayment.payor.responsibleParty = new ResponsibleParty();
            request.requestedShipment.shippingChargesPayment.payor.responsibleParty.accountNumber = new AccountNumber();
            request.requestedShipment.shippingChargesPayment.payor.responsibleParty.accountNumber.value = _AccountNo;

            if (fedexShipmentInformation.FreightPaymentType == FreightPaymentType.RECIPIENT ||
                fedexShipmentInformation.FreightPaymentType == FreightPaymentType.THIRD_PARTY ||
                fedexShipmentInformation.FreightPaymentType == FreightPaymentType.COLLECT)
            {
                request.requestedShipment.shippingChargesPayment.payor.responsibleParty.accountNumber.value = fedexShipmentInformation.FreightPaymentAccount;
            }

            // The payer's contact is sent empty, and the payer's address carries only a fixed
            // country code of "US", whatever the payer's location.
            request.requestedShipment.shippingChargesPayment.payor.responsibleParty.contact = new Contact();
            request.requestedShipment.shippingChargesPayment.payor.responsibleParty.address = new Address();
            request.requestedShipment.shippingChargesPayment.payor.responsibleParty.address.countryCode = "US";
        }

        /// <summary>
        /// Stock type, image type and rotation come from the shipment options as enum names. The
        /// label format type is always COMMON2D.
        /// </summary>
        private void SetLabelDetails(ProcessShipmentRequest request, FedexShipmentInformationModel fedexShipmentInformation)
        {
            request.requestedShipment.labelSpecification = new LabelSpecification();
            request.requestedShipment.labelSpecification.labelStockType = fedexShipmentInformation.LabelStockType.ToString();
            request.requestedShipment.labelSpecification.imageType = fedexShipmentInformation.LabelOutputType.ToString();
            request.requestedShipment.labelSpecification.labelRotation = fedexShipmentInformation.LabelRotation.ToString();
            request.requestedShipment.labelSpecification.labelFormatType = "COMMON2D";
        }

        /// <summary>
        /// Returns at once for an empty list, which leaves totalWeight and
        /// requestedPackageLineItems unset.
        /// </summary>
        private void SetPackageLineItems(ProcessShipmentRequest request, List<ParcelModel> boxes)
        {
            if (boxes.Count == 0) return;

            // The total treats a missing weight as 0, while each line item uses 1 for a missing or
            // non-positive weight. For example, weights null and 2.5 give a total of 2.5 but line
            // items of 1 and 2.5.
            request.requestedShipment.totalWeight = boxes.Sum(x => x.ParActualWeight.GetValueOrDefault());
            // If even one box has a sequence number, every box sends its own value, even a blank
            // one. Otherwise boxes are numbered 1, 2, 3 and so on by position.
            bool containSequenceNumber = (boxes.FirstOrDefault(x => !String.IsNullOrEmpty(x.SequenceNumber)) != null);

            List<RequestedPackageLineItem> lineItems = new List<RequestedPackageLineItem>();

            for (int i = 0; i < boxes.Count; i++)
            {
                RequestedPackageLineItem packageLineItem = new RequestedPackageLineItem();
                if (containSequenceNumber)
                    packageLineItem.sequenceNumber = boxes[i].SequenceNumber;
                else
                    packageLineItem.sequenceNumber = (i + 1).ToString();

                packageLineItem.groupPackageCount = 1;

                // Default weight of 1 in the configured unit, used unless the box has a positive
                // weight.
                double weight = 1;

                if (boxes[i].ParActualWeight != null)
                {
                    if (boxes[i].ParActualWeight.Value > 0)
                    {
                        weight = boxes[i].ParActualWeight.Value;
                    }
                }

                packageLineItem.weight = new Weight();
                packageLineItem.weight.value = weight;
                packageLineItem.weight.units = this._BaseWeightUnit;

                Dimensions dimension = new Dimensions();

                if (boxes[i].Length != null)
                {
                    if (boxes[i].Length.Value > 0)
                    {
                        // Dimensions are rounded up to whole units. For example, 10.2 becomes 11.
                        // A missing or non-positive value leaves that side at 0.
                        dimension.length = Convert.ToInt32(Math.Ceiling(boxes[i].Length.Value));
                    }
                }

                if (boxes[i].Width != null)
                {
                    if (boxes[i].Width.Value > 0)
                    {
                        dimension.width = Convert.ToInt32(Math.Ceiling(boxes[i].Width.Value));
                    }
                }

                if (boxes[i].Height != null)
                {
                    if (boxes[i].Height.Value > 0)
                    {
                        dimension.height = Convert.ToInt32(Math.Ceiling(boxes[i].Height.Value));
                    }
                }

                // Dimensions are attached only when all three sides are non-zero; otherwise the
                // line item is sent without them.
                if (dimension.length != 0 && dimension.width != 0 && dimension.height != 0)
                {
                    dimension.units = this._BaseDimensionUnit;
                    packageLineItem.dimensions = dimension;
                }

                // Each non-null reference, including an empty string, maps in order to customer
                // reference, PO number, department number and invoice number. The list stays empty
                // when all four are null.
                packageLineItem.customerReferences = new List<CustomerReference>();

                if (boxes[i].Reference1 != null)
                {
                    packageLineItem.customerReferences.Add(new CustomerReference()
                    {
                        customerReferenceType = "CUSTOMER_REFERENCE",
                        value = boxes[i].Reference1
                    });
                }

                if (boxes[i].Reference2 != null)
                {
                    packageLineItem.customerReferences.Add(new CustomerReference()
                    {
                        customerReferenceType = "P_O_NUMBER",
                        value = boxes[i].Reference2
                    });
                }

                if (boxes[i].Reference3 != null)
                {
                    packageLineItem.customerReferences.Add(new CustomerReference()
                    {
                        customerReferenceType = "DEPARTMENT_NUMBER",
                        value = boxes[i].Reference3
                    });
                }

                if (boxes[i].Reference4 != null)
                {
                    packageLineItem.customerReferences.Add(new CustomerReference()
                    {
                        customerReferenceType = "INVOICE_NUMBER",
                        value = boxes[i].Reference4
                    });
                }

                lineItems.Add(packageLineItem);
            }

            request.requestedShipment.requestedPackageLineItems = lineItems;
        }

        /// <summary>
        /// Formats every alert into one text block and returns it; a null or empty list gives an
        /// empty string. Alerts are numbered from 0.
        /// </summary>
        private string LogAlerts(List<Alert> alerts)
        {
            string logMessage = string.Empty;

            if (alerts == null) return logMessage;

            this.logHelper.CarrierApiLogMessage("FedEx Alerts: ");

            for (int i = 0; i < alerts.Count; i++)
            {
                Alert alert = alerts[i];
                logMessage += string.Format("------- Alert no. {0} -------", i) + Environment.NewLine;
                logMessage += " Type: " + alert.alertType + ", Code: " + alert.code + ", Message: " + alert.message + Environment.NewLine;

                // Logs the text accumulated so far on each pass, so later log entries repeat the
                // earlier alerts. For example, with two alerts the second entry contains both.
                this.logHelper.CarrierApiLogMessage(logMessage);
            }

            return logMessage;
        }

        #endregion
    }
}

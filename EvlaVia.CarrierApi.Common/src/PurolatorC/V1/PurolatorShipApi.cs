/*
 * Client of the PurolatorC shipping web API for one account: checks the credentials, builds a shipment
 * request from the carrier models, rates it, and ships it, returning the tracking numbers (PINs) and one
 * label a piece. It speaks JSON over HTTPS with the API key and password as basic credentials; the host
 * follows the mode; the app.config key PurolatorCApiUrl, or a testBaseUrl given to the constructor, replaces it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.PurolatorC.ShipWebReference;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvlaVia.CarrierApi.PurolatorC.V1
{
    public class PurolatorShipApi
    {
        private const string LiveUrl = "https://webservices.purolator.com/api/v1";
        private const string DemoUrl = "https://devwebservices.purolator.com/api/v1";

        private readonly string shippingKey;
        private readonly string password;
        private readonly string userToken;
        private readonly string accountNumber;

        public string BaseUrl { get; private set; }

        public PurolatorShipApi(string shippingKey, string password, Mode mode, string userToken = "", string accountNumber = "", string testBaseUrl = "")
        {
            this.shippingKey = shippingKey ?? "";
            this.password = password ?? "";
            this.userToken = userToken ?? "";
            this.accountNumber = accountNumber ?? "";

            string url = !string.IsNullOrWhiteSpace(testBaseUrl) ? testBaseUrl : ConfigurationManager.AppSettings["PurolatorCApiUrl"];
            BaseUrl = !string.IsNullOrWhiteSpace(url) ? url.Trim().TrimEnd('/') : mode == Mode.Live ? LiveUrl : DemoUrl;
        }

        /// <summary>
        /// Asks the API for the account the key and password belong to; retValue says what it answered.
        /// </summary>
        public bool ValidateCredentials(out string retValue)
        {
            var response = Send("GET", "account", null);
            if (response.IsSuccess)
            {
                retValue = "PurolatorC credentials are valid for account " + (string)response.Body["accountNumber"] + ".";
                return true;
            }

            retValue = response.StatusCode == HttpStatusCode.Unauthorized
                ? "PurolatorC rejected the API key or password."
                : string.Join(Environment.NewLine, response.Errors.Select(e => e.Description));
            return false;
        }

        /// <summary>
        /// Builds the shipment request: sender, receiver, one piece a parcel, service, options and payment.
        /// </summary>
        public CreateShipmentRequestContainer CreateShipmentRequest(ShipFromModel shipFrom, ShipToModel shipTo, List<ParcelModel> parcels, PurolatorShipmentInformationModel shipmentInformation)
        {
            var pieces = new List<Piece>();
            for (int i = 0; i < parcels.Count; i++)
            {
                var parcel = parcels[i];
                pieces.Add(new Piece
                {
                    SequenceNumber = string.IsNullOrWhiteSpace(parcel.SequenceNumber) ? (i + 1).ToString() : parcel.SequenceNumber,
                    Weight = parcel.ParActualWeight ?? 0,
                    Length = parcel.Length,
                    Width = parcel.Width,
                    Height = parcel.Height,
                    DimensionUnit = string.IsNullOrWhiteSpace(parcel.DimensionUnit) ? "IN" : parcel.DimensionUnit,
                    References = new[] { parcel.Reference1, parcel.Reference2, parcel.Reference3, parcel.Reference4, parcel.Reference5 }
                        .Where(r => !string.IsNullOrWhiteSpace(r)).ToList()
                });
            }

            Enum.TryParse(Convert.ToString(shipmentInformation.FreightPaymentType), out FreightPaymentType paymentType);
            string weightUnit = parcels.Select(p => p.WeightUnit).FirstOrDefault(u => !string.IsNullOrWhiteSpace(u)) ?? "LB";

            return new CreateShipmentRequestContainer
            {
                AccountNumber = accountNumber,
                PrinterType = string.IsNullOrWhiteSpace(shipmentInformation.LabelOutputType) ? "PDF" : shipmentInformation.LabelOutputType,
                Shipment = new Shipment
                {
                    ShipmentDate = shipmentInformation.ShipDateTime == DateTime.MinValue ? DateTime.Now : shipmentInformation.ShipDateTime,
                    SenderInformation = new Address
                    {
                        Name = shipFrom.Attention, Company = shipFrom.Company, StreetAddress1 = shipFrom.Address1, StreetAddress2 = shipFrom.Address2,
                        StreetAddress3 = shipFrom.Address3, City = shipFrom.City, Province = shipFrom.StateProvinceCounty,
                        Country = shipFrom.CountryCodeIso, PostalCode = shipFrom.PostalCode, Phone = shipFrom.Telephone, IsResidential = shipFrom.IsResidential
                    },
                    ReceiverInformation = new Address
                    {
                        Name = shipTo.Attention, Company = shipTo.Company, StreetAddress1 = shipTo.Address1, StreetAddress2 = shipTo.Address2,
                        StreetAddress3 = shipTo.Address3, City = shipTo.City, Province = shipTo.StateProvinceCounty,
                        Country = shipTo.CountryCodeIso, PostalCode = shipTo.PostalCode, Phone = shipTo.Telephone, IsResidential = shipTo.IsResidential
                    },
                    FromOnLabelIndicator = shipmentInformation.FromOnLabelIndicator,
                    PackageInformation = new PackageInformation
                    {
                        ServiceID = shipmentInformation.ServiceType,
                        Description = shipmentInformation.DescriptionOfContents,
                        TotalPieces = pieces.Count,
                        TotalWeight = pieces.Sum(p => p.Weight),
                        WeightUnit = weightUnit,
                        SignatureOption = shipmentInformation.ConfirmationType,
                        SaturdayDelivery = shipmentInformation.IsSaturdayDelStr,
                        SaturdayPickup = shipmentInformation.IsSaturdayPickupStr,
                        PiecesInformation = pieces
                    },
                    PaymentInformation = new PaymentInformation
                    {
                        PaymentType = paymentType,
                        RegisteredAccountNumber = accountNumber,
                        BillingAccountNumber = paymentType == FreightPaymentType.ClickAndShip ? accountNumber : shipmentInformation.FreightPaymentAccount
                    },
                    DeliveryInstructions = shipmentInformation.DeliveryInstructions,
                    SalesOrderNumber = shipmentInformation.SalesOrderNumber,
                    PurchaseOrderNumber = shipmentInformation.PurchaseOrderNumber
                }
            };
        }

        /// <summary>
        /// The price of a shipment request: base charge, surcharges, taxes and total, in CAD.
        /// </summary>
        public RateResponseModel GetRates(CreateShipmentRequestContainer request)
        {
            var result = new RateResponseModel { Carrier = "PurolatorC", Rates = new List<RateModel>(), Errors = new List<ErrorModel>() };
            var response = Send("POST", "rates", request);
            if (!response.IsSuccess)
            {
                result.Errors = response.Errors;
                result.Message = string.Join(Environment.NewLine, response.Errors.Select(e => e.Description));
                result.Exception = response.Exception;
                return result;
            }

            result.IsSuccess = true;
            result.BaseRate = (decimal)response.Body["baseCharge"];
            result.TotalSurcharges = (decimal)response.Body["surcharges"];
            result.TotalTaxes = (decimal)response.Body["taxes"];
            result.TotalPrice = (decimal)response.Body["totalPrice"];
            result.Rates.Add(new RateModel
            {
                Carrier = "PurolatorC",
                Service = (string)response.Body["serviceId"],
                ServiceCode = (string)response.Body["serviceId"],
                Rate = result.TotalPrice.ToString("0.00", CultureInfo.InvariantCulture),
                NumberOfDays = (string)response.Body["transitDays"],
                DeliveryDate = (string)response.Body["deliveryDate"]
            });
            return result;
        }

        /// <summary>
        /// Creates the shipment: the shipment PIN, and a PIN and a label for each piece, in request order.
        /// </summary>
        public ShipResponseModel Ship(CreateShipmentRequestContainer request)
        {
            var result = new ShipResponseModel
            {
                Carrier = "PurolatorC",
                LabelOutputType = request.PrinterType,
                ShipPackageResponse = new List<ShipPackageResponseModel>(),
                Errors = new List<ErrorModel>()
            };
            var response = Send("POST", "shipments", request);
            result.JsonRequest = response.RequestJson;
            result.JsonResponse = response.ResponseText;
            if (!response.IsSuccess)
            {
                result.Errors = response.Errors;
                result.Message = string.Join(Environment.NewLine, response.Errors.Select(e => e.Description));
                result.Exception = response.Exception;
                return result;
            }

            decimal total = (decimal)response.Body["totalPrice"];
            decimal taxes = (decimal)response.Body["taxes"];
            result.MasterTrackingNumber = (string)response.Body["shipmentPin"];
            result.ShipmentCharges = (total - taxes).ToString("0.00", CultureInfo.InvariantCulture);
            result.NegotiatedRateCharges = result.ShipmentCharges;
            result.TotalTaxes = taxes.ToString("0.00", CultureInfo.InvariantCulture);
            result.ShipmentChargesWithTaxes = total.ToString("0.00", CultureInfo.InvariantCulture);
            result.NegotiatedRateChargesWithTaxes = result.ShipmentChargesWithTaxes;
            result.GrossShipmentCharges = (double)total;
            result.GrossNegotiatedCharges = (double)total;

            foreach (JObject piece in (JArray)response.Body["pieces"])
            {
                string charge = ((decimal)piece["charge"]).ToString("0.00", CultureInfo.InvariantCulture);
                result.ShipPackageResponse.Add(new ShipPackageResponseModel
                {
                    SequenceNumber = (string)piece["sequenceNumber"],
                    TrackingNumber = (string)piece["pin"],
                    ShippingLabel = Convert.FromBase64String((string)piece["label"]),
                    LabelOutputType = request.PrinterType,
                    ShipmentCharges = charge,
                    NegotiatedCharges = charge
                });
            }

            result.IsSuccess = true;
            return result;
        }

        private ApiResponse Send(string method, string path, object body)
        {
            var response = new ApiResponse();
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/" + path);
                request.Method = method;
                request.Accept = "application/json";
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(shippingKey + ":" + password));
                if (!string.IsNullOrWhiteSpace(userToken))
                {
                    request.Headers["UserToken"] = userToken;
                }
                if (body != null)
                {
                    response.RequestJson = JsonConvert.SerializeObject(body);
                    byte[] bytes = Encoding.UTF8.GetBytes(response.RequestJson);
                    request.ContentType = "application/json";
                    request.ContentLength = bytes.Length;
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }

                HttpWebResponse webResponse;
                try
                {
                    webResponse = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex) when (ex.Response is HttpWebResponse)
                {
                    webResponse = (HttpWebResponse)ex.Response;
                }

                using (webResponse)
                using (var reader = new StreamReader(webResponse.GetResponseStream()))
                {
                    response.StatusCode = webResponse.StatusCode;
                    response.ResponseText = reader.ReadToEnd();
                }

                JObject json = string.IsNullOrWhiteSpace(response.ResponseText) ? new JObject() : JObject.Parse(response.ResponseText);
                if ((int)response.StatusCode >= 200 && (int)response.StatusCode < 300)
                {
                    response.IsSuccess = true;
                    response.Body = json;
                }
                else
                {
                    response.Errors = json["errors"]?.ToObject<List<ErrorModel>>() ?? new List<ErrorModel>();
                    if (response.Errors.Count == 0)
                    {
                        response.Errors.Add(new ErrorModel { Code = ((int)response.StatusCode).ToString(), Description = "PurolatorC answered " + (int)response.StatusCode + " " + response.StatusCode + "." });
                    }
                }
            }
            catch (Exception ex)
            {
                response.Exception = ex.ToString();
                response.Errors = new List<ErrorModel> { new ErrorModel { Code = ex.GetType().Name, Description = "PurolatorC could not be reached: " + ex.Message } };
            }
            return response;
        }

        private class ApiResponse
        {
            public bool IsSuccess;
            public HttpStatusCode StatusCode;
            public JObject Body;
            public string RequestJson;
            public string ResponseText;
            public string Exception;
            public List<ErrorModel> Errors = new List<ErrorModel>();
        }
    }
}

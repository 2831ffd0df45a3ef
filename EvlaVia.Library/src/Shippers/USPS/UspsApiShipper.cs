using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.USPS;
using EvlaVia.CarrierApi.USPS.Models;
using EvlaVia.CarrierApi.USPS.V1;
using EvlaVia.CarrierApi.USPS.V1.Request.Ship;
using FromAddress = EvlaVia.CarrierApi.USPS.V1.Request.Ship.FromAddress;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Library.Shippers.USPS
{
    /// <summary>
    /// Automated USPS shipping through the USPS APIs: a label a parcel, paid with the payment authorization of the
    /// set-up USPS roles; tracking numbers and postage into the ship result, labels saved under AppData/Reports/Output.
    /// </summary>
    public class UspsApiShipper : Shipper
    {
        public string labelFolder = Path.Combine(AppContext.BaseDirectory, "AppData", "Reports", "Output");

        public UspsApiShipper(ShipRequest shipRequest, Dispatcher dispatcher = null) : base(shipRequest, dispatcher)
        {
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            try
            {
                var usps = Config.SystemSetup.CarrierOptions.USPS;
                Enum.TryParse(usps.Mode, out Mode mode);
                string accessToken = CarrierUtility.GetUspsApiAccessToken(usps.UserId, usps.Password, mode);
                if (string.IsNullOrWhiteSpace(accessToken))
                {
                    throw new InvalidOperationException("USPS OAuth: the consumer key and secret were refused.");
                }

                string paymentToken = new UspsPaymentAuth(accessToken, mode).GetPaymentAuthToken(GetRoles());
                if (string.IsNullOrWhiteSpace(paymentToken))
                {
                    throw new InvalidOperationException("USPS refused the payment authorization of the set-up roles.");
                }

                var api = new UspsLabelApi(accessToken, paymentToken, mode);
                ShipFromModel from = ApiShipperModels.From(shipRequest);
                ShipToModel to = ApiShipperModels.To(shipRequest);
                var fromAddress = Address<FromAddress>(from.Company, from.Attention, from.Address1, from.Address2, from.City, from.StateProvinceCounty, from.PostalCode, from.Telephone, from.Email);
                var toAddress = Address<ToAddress>(to.Company, to.Attention, to.Address1, to.Address2, to.City, to.StateProvinceCounty, to.PostalCode, to.Telephone, to.Email);
                string mailClass = string.IsNullOrWhiteSpace(shipRequest.CarrierService?.ApiServiceId) ? shipRequest.ShipmentInformation.ServiceCode : shipRequest.CarrierService.ApiServiceId;
                string mailingDate = (DateTime.TryParse(shipRequest.ShipmentInformation.ShipDate, out DateTime shipDate) ? shipDate : DateTime.Today).ToString("yyyy-MM-dd");

                List<ParcelModel> parcelModels = ApiShipperModels.Parcels(shipRequest);
                for (int i = 0; i < parcelModels.Count; i++)
                {
                    ParcelModel parcel = parcelModels[i];
                    var request = new ProcessShipmentRequest
                    {
                        imageInfo = new ImageInfo { imageType = "ZPL203DPI", labelType = "4X6LABEL", receiptOption = "NONE" },
                        fromAddress = fromAddress,
                        toAddress = toAddress,
                        packageDescription = new PackageDescription
                        {
                            mailClass = mailClass,
                            rateIndicator = "SP",
                            processingCategory = "MACHINABLE",
                            weight = parcel.ParActualWeight ?? 0,
                            length = parcel.Length ?? 0,
                            width = parcel.Width ?? 0,
                            height = parcel.Height ?? 0,
                            mailingDate = mailingDate,
                            customerReference = new[] { parcel.Reference1, parcel.Reference2 }
                                .Where(reference => !string.IsNullOrWhiteSpace(reference))
                                .Select(reference => new CustomerReference { referenceNumber = reference, printReferenceNumber = true }).ToArray()
                        }
                    };
                    shipRequest.CarrierApiRequestModel = request;
                    ActionFormulaHelper.Execute(ActionFormulaType.PreCarrierApiShipment, shipRequest);
                    if (shipRequest.IsCancelled)
                    {
                        return false;
                    }

                    ServiceResponse response = api.Ship(shipRequest.CarrierApiRequestModel as ProcessShipmentRequest ?? request);
                    if (!response.IsSucceeded)
                    {
                        shipRequest.ErrorMessage = "USPS: " + response.Message;
                        LogHelper.LogMessage(shipRequest.ErrorMessage, "", "ShipToCarrier");
                        return false;
                    }

                    JObject label = JObject.Parse(response.Message.ToString());
                    Parcel labelled = shipRequest.Parcels[i];
                    labelled.TrackingNumber = (string)label["labelMetadata"]?["trackingNumber"];
                    labelled.ParPublishedCharge = labelled.ParNegRatesCharge = (double?)label["labelMetadata"]?["postage"];
                    SaveLabel(labelled.TrackingNumber, (string)label["labelImage"]);
                }

                ReportResults(cancelShipment);
                shipRequest.ErrorMessage = null;
                shipped = true;
                return true;
            }
            catch (Exception ex)
            {
                shipRequest.ErrorMessage = "UspsApiShipper: " + ex.Message;
                LogHelper.LogMessage(ex.ToString(), "", "ShipToCarrier");
                return false;
            }
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            dx = new ShipResult
            {
                ShipTo = shipRequest.ShipTo,
                Parcels = shipRequest.Parcels,
                ShipmentInformation = shipRequest.ShipmentInformation
            };

            double postage = shipRequest.Parcels.Sum(p => p.ParPublishedCharge ?? 0);
            dx.ShipmentInformation.ShipmentPublishedCharge = postage;
            dx.ShipmentInformation.ShipmentNegotiatedCharge = postage;
            dx.ShipmentInformation.ErpFreightCharge = dx.ShipmentInformation.ShipmentNegotiatedCharge;
            dx.ShipmentInformation.ErpFreightCost = dx.ShipmentInformation.ShipmentPublishedCharge;
            CopyShipRequestFieldsIntoShipResult();

            resultsReporter.ReportResults(shipRequest, dx, dispatcher);
        }

        // The set-up USPS roles; a role value that is not fixed is a formula over the ship request.
        private List<UspsRoleModel> GetRoles()
        {
            return new UspsRoleRepository().GetAll().Select(role => new UspsRoleModel
            {
                RoleName = role.RoleName,
                CRID = role.IsCRIDFixed ? role.CRID : FormulaHelper.GetStringResult(role.CRID, shipRequest),
                MID = role.IsMIDFixed ? role.MID : FormulaHelper.GetStringResult(role.MID, shipRequest),
                ManifestMID = role.IsManifestMIDFixed ? role.ManifestMID : FormulaHelper.GetStringResult(role.ManifestMID, shipRequest),
                AccountType = role.AccountType,
                AccountNumber = role.IsAccountNumberFixed ? role.AccountNumber : FormulaHelper.GetStringResult(role.AccountNumber, shipRequest)
            }).ToList();
        }

        private static T Address<T>(string company, string attention, string address1, string address2, string city, string state, string postalCode, string telephone, string email)
            where T : FromAddress, new()
        {
            return new T
            {
                firm = company,
                firstName = attention,
                streetAddress = address1,
                secondaryAddress = address2,
                city = city,
                state = state,
                ZIPCode = postalCode,
                phone = telephone,
                email = email
            };
        }

        private void SaveLabel(string trackingNumber, string labelImage)
        {
            if (string.IsNullOrWhiteSpace(labelImage))
            {
                return;
            }

            ApiShipperModels.SaveLabel(labelFolder, trackingNumber, Convert.FromBase64String(labelImage));
        }

        /// <summary>The USPS labels API on the host of the USPS part's other APIs.</summary>
        private class UspsLabelApi : BaseUspsApi
        {
            private const string method = "labels/v3/label";

            public UspsLabelApi(string accessToken, string paymentToken, Mode mode)
            {
                _AccessToken = accessToken;
                _PaymentToken = paymentToken;
                if (string.IsNullOrEmpty(_BaseUrl))
                {
                    _BaseUrl = mode == Mode.Live ? _BaseUrlLive : _BaseUrlDemo;
                }
            }

            public ServiceResponse Ship(ProcessShipmentRequest request)
            {
                var client = new HttpClient
                {
                    Options =
                    {
                        Headers =
                        {
                            { "Authorization", "Bearer" },
                            { "X-Payment-Authorization-Token", _PaymentToken },
                            { "Accept", "application/vnd.usps.labels+json" }
                        },
                        Authorization = HttpClientAuthorization.Oauth2,
                        AuthToken = _AccessToken
                    }
                };
                return client.PostJson(_BaseUrl, method, request);
            }
        }
    }
}

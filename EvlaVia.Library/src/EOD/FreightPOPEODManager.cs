/*
 * Closes out a stored FreightPop LTL shipment. DoPerformCloseout needs a LoadId and a token from
 * GetAccessToken, fetches the shipment by ParentOrderId, and parses each non-error entry of the
 * response Data into a Data object. If the first parsed entry is not "Shipped", or its BOL,
 * tracking number, carrier, service and weight equal the stored values, it only logs. Otherwise it
 * updates the stored record from the response and passes the response to GenerateShipResult, which
 * builds a ShipResult from the entry with the latest ShipDate and reports it to the ERP.
 * GenerateShipResult reports with the ShipRequest field that DoPerformCloseout sets, so it only
 * runs after that call.
 */
using Newtonsoft.Json;
using EvlaVia.Common.Models.FreightPop.GetShipment;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;
using EvlaVia.Expressions;
using EvlaVia.Library.Results;
using EvlaVia.Library.Shippers.FreightPop.FreightPopLTL;
using EvlaVia.SLC.Library.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Models.FreightPop;
using EvlaVia.Common.Models;
using EvlaVia.Common.Helpers;

namespace EvlaVia.Library.EOD
{
    /// <summary>
    /// Keeps repositories and the current ShipRequest per instance; each DoPerformCloseout call
    /// replaces shipRequest, so one instance can handle several records in turn.
    /// </summary>
    internal class FreightPOPEODManager
    {
        /// <summary>
        /// Writes the FreightPop values back onto the stored shipment record when they differ; it
        /// is built with the IsNewSLC setting.
        /// </summary>
        private ShipmentInformationRepository eodSIRepository = new ShipmentInformationRepository(Configuration.Config.ERP.EvlaViaCentral.IsNewSLC);
        private ShipmentByOrderRepository eodSBORepository = new ShipmentByOrderRepository(Configuration.Config.ERP.EvlaViaCentral.IsNewSLC);
        /// <summary>
        /// Replaced by the argument of each DoPerformCloseout call and read by GenerateShipResult
        /// when reporting to the ERP; before the first call it is an empty request.
        /// </summary>
        private ShipRequest shipRequest = new ShipRequest();

        //Perform Freight POP LTL Close-out

        internal void DoPerformCloseout(ShipRequest _shipRequest, SLCShipmentInformation eodShipmentInformation)
        {
            shipRequest = _shipRequest;
            // Without a LoadId there is no FreightPop load to check, so the record is skipped with
            // a log entry before any token or network call.
            if (string.IsNullOrWhiteSpace(eodShipmentInformation.LoadId))
            {
                LogHelper.SLCLogMessage("EODShipmentInformation does not have LoadId EODShipmentInformation Id : " + eodShipmentInformation.Id);
                return;
            }
            var accessToken = GetAccessToken();
            // An empty string means the token request failed or was not accepted; GetAccessToken
            // logs any exception itself, and this branch logs which record was skipped.
            if (string.IsNullOrEmpty(accessToken))
            {
                LogHelper.SLCLogMessage("FreightPop access token not available for EODShipmentInformation Id : " + eodShipmentInformation.Id);
                return;
            }
            // Looks the shipment up by ParentOrderId, not LoadId, with a fixed type value in the
            // query. A null response or any Code other than 200 ends the method with nothing
            // logged or updated.
            var result = ApiClient.GetJson<GetShipmentResponse>(FreightPopLTLUrlHelper.Url, string.Format("shipment/getShipment?id={0}&type={1}", eodShipmentInformation.ParentOrderId, "4"), accessToken);
            if (result == null)
                return;
            if (result.Code != 200)
                return;
            var lstData = new List<Data>();
            foreach (var data in result.Data)
            {
                // Entries whose raw text contains "Error" anywhere are dropped before
                // deserializing. A response made only of error entries leaves lstData empty, and
                // the method returns at the next check.
                if (data.ToString().Contains("Error"))
                    continue;

                var dataItem = JsonConvert.DeserializeObject<Data>(data.ToString());
                lstData.Add(dataItem);
            }

            if (lstData.Count == 0)
                return;

            // Only the first parsed entry decides the status and the comparison. A Status other
            // than exactly "Shipped", compared case-sensitively, only writes log lines; nothing is
            // voided or updated.
            if (lstData.FirstOrDefault() != null && lstData.FirstOrDefault().Status != "Shipped")
            {
                LogHelper.SLCLogMessage(string.Format("Order is not shipped for LoadId : {0}, EODShipmentInformation Id {1}", eodShipmentInformation.LoadId.Trim(), eodShipmentInformation.Id));
                LogHelper.SLCLogMessage(String.Format("Executing Void Process From SyncWithFreightpop Method for \r\nShipDate : '{0}'\r\nParentSalesOrder : '{1}'", eodShipmentInformation.ShipDate, eodShipmentInformation.ParentOrderId));
                LogHelper.SLCLogMessage("SLC Voider is suspended for now in LTL Close-out. Do not perform any action.");
            }
            else if (IsSameShipmentInfo(eodShipmentInformation, lstData.FirstOrDefault()))
            {
                LogHelper.SLCLogMessage(String.Format("Shipment has not been Changed for LoadId : {0}, EODShipmentInformation Id {1}", eodShipmentInformation.LoadId.Trim(), eodShipmentInformation.Id));
            }
            else
            {
                // The stored record is updated from the full response before GenerateShipResult
                // reports to the ERP, so if the update throws, no report is sent.
                eodSIRepository.UpdateFromFreightPOP(eodShipmentInformation, result);
                GenerateShipResult(result);
            }
        }

        /// <summary>
        /// Parses result.Data again the same way as DoPerformCloseout. It then maps the entry with
        /// the latest ShipDate, which need not be the entry compared earlier, onto a ShipResult:
        /// one Parcel per item with its dimensions and weight, plus shipment totals, carrier, rates
        /// and consignee address. The result goes to ERPResultsReporter with the stored
        /// shipRequest.
        /// </summary>
        private void GenerateShipResult(GetShipmentResponse result)
        {
            if (result.Data.Count == 0)
                return;
            var lstData = new List<Data>();
            foreach (var data in result.Data)
            {
                if (data.ToString().Contains("Error"))
                    continue;

                var dataItem = JsonConvert.DeserializeObject<Data>(data.ToString());
                lstData.Add(dataItem);
            }
            
            if (lstData.Count == 0)
            {
                return;
            }
            
            var shipResult = new ShipResult();
            // If ShipDate values tie, the entry earlier in list order is kept, since
            // OrderByDescending is a stable sort.
            var dataToProcess = lstData.OrderByDescending(o => o.ShipDate).FirstOrDefault();
            foreach (var item in dataToProcess.Items)
            {
                var parcel = new Parcel();
                parcel.Width = item.Width;
                parcel.Length = item.Length;
                parcel.Height = item.Height;
                // Every parcel gets the same BOL, the Number of the first document of Type "BOL".
                // With no such document, the parcel BOL and the shipment BOL stay unset.
                if (dataToProcess.Documents.Count > 0)
                {
                    var bolNumber = dataToProcess.Documents.FirstOrDefault(p => p.Type == "BOL");
                    if (bolNumber != null)
                    {
                        parcel.BOL = bolNumber.Number;
                        shipResult.ShipmentInformation.BOL = bolNumber.Number;
                    }
                }
                parcel.ParActualWeight = item.Weight;
                // Each parcel likewise carries the first tracking number, which also becomes the
                // shipment's MasterTrackingNumber.
                if (dataToProcess.TrackingNumbers.Count > 0)
                {
                    parcel.TrackingNumber = dataToProcess.TrackingNumbers.FirstOrDefault();
                    shipResult.ShipmentInformation.MasterTrackingNumber = dataToProcess.TrackingNumbers.FirstOrDefault();
                }
                
                shipResult.Parcels.Add(parcel);
            }
            if (dataToProcess.TrackingURLs.Count > 0)
            {
                shipResult.ShipmentInformation.TrackingUrl = dataToProcess.TrackingURLs.FirstOrDefault();
            }
            shipResult.ShipmentInformation.LoadID = dataToProcess.ShipmentId;
            shipResult.ShipmentInformation.Carrier = dataToProcess.Carrier.Name;
            shipResult.ShipmentInformation.ServiceName = dataToProcess.Carrier.Service.Name;
            shipResult.ShipmentInformation.OrdCurrency = dataToProcess.Rate.Currency;
            // ListCost fills both published charges and DiscountedCost fills both negotiated
            // charges. ErpFreightCharge then takes the negotiated value and ErpFreightCost the
            // published one: ListCost 500 and DiscountedCost 320 give ErpFreightCharge 320 and
            // ErpFreightCost 500.
            shipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge = dataToProcess.Rate.ListCost;
            shipResult.ShipmentInformation.ShipmentPublishedCharge = dataToProcess.Rate.ListCost;
            shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = dataToProcess.Rate.DiscountedCost;
            shipResult.ShipmentInformation.ShipmentNegotiatedCharge = dataToProcess.Rate.DiscountedCost;
            shipResult.ShipmentInformation.ErpFreightCharge = shipResult.ShipmentInformation.ShipmentNegotiatedCharge;
            shipResult.ShipmentInformation.ErpFreightCost = shipResult.ShipmentInformation.ShipmentPublishedCharge;
            shipResult.ShipmentInformation.CarrierFreightPayTerms = dataToProcess.PaymentTerm.ToString();
            
            // When PickupDetails is present, the scheduled pickup date is used, in the current
            // culture's short date pattern. The MM/dd/yyyy form of the entry's ShipDate is used
            // only when ShipDate is still blank after that.
            if (dataToProcess.PickupDetails != null)
            {
                shipResult.ShipmentInformation.ShipDate = dataToProcess.PickupDetails.ScheduledShipDate.ToShortDateString();
            }
            if (string.IsNullOrWhiteSpace(shipResult.ShipmentInformation.ShipDate))
            {
                shipResult.ShipmentInformation.ShipDate = string.Format("{0:MM/dd/yyyy}", dataToProcess.ShipDate);
            }
            // Totals come from the built parcels: two items weighing 100 and 250 give
            // NumberOfParcels 2 and ShipActualWeight 350.
            shipResult.ShipmentInformation.NumberOfParcels = shipResult.Parcels.Count;
            shipResult.ShipmentInformation.ShipActualWeight = shipResult.Parcels.Sum(s => s.ParActualWeight);
            var consAdd = dataToProcess.ConsigneeAddress;
            shipResult.ShipTo.Company = consAdd.Company;
            shipResult.ShipTo.Attention = consAdd.AttentionTo;
            shipResult.ShipTo.Address1 = consAdd.Street1;
            shipResult.ShipTo.Address2 = consAdd.Street2;
            shipResult.ShipTo.City = consAdd.City;
            shipResult.ShipTo.StateProvinceCounty = consAdd.State;
            shipResult.ShipTo.PostalCode = consAdd.Zip;
            shipResult.ShipTo.Telephone = consAdd.Phone;
            shipResult.ShipTo.CountryName = consAdd.Country;
            // Tax id is always sent empty; the other ShipTo fields copy the consignee address
            // field by field.
            shipResult.ShipTo.TaxIdNumber = string.Empty;

            var resultsReporter = new ERPResultsReporter();
            resultsReporter.ReportResultsToERP(shipRequest, shipResult, null);
        }

        /// <summary>
        /// Returns true only when all five checks agree between the stored record and the
        /// FreightPop entry: BOL, PRO number against the first tracking number, carrier name,
        /// service name and total item weight.
        /// </summary>
        private bool IsSameShipmentInfo(SLCShipmentInformation eodShipmentInformation, Data currentValue)
        {
            var proNumber = eodShipmentInformation.ProNumber;
            if (!string.IsNullOrEmpty(proNumber))
            {
                proNumber = proNumber.Trim().ToLower();
            }

            // Total weight is the sum of all item weights and must equal the stored Weight
            // exactly, with no tolerance.
            decimal totalWeight = Convert.ToDecimal(currentValue.Items.Sum(p => p.Weight));
            string bolValue = "";
            // The loop does the same lookup for each item, so bolValue ends as the Number of the
            // first "BOL" document. It stays empty when there are no items or no such document.
            foreach (var item in currentValue.Items)
            {
                if (currentValue.Documents.Count > 0)
                {
                    var doc = currentValue.Documents.FirstOrDefault(p => p.Type == "BOL");
                    if (doc != null)
                    {
                        bolValue = doc.Number;
                    }
                }
            }
            string trackingNumber = "";
            if (currentValue.TrackingNumbers.Count > 0)
            {
                trackingNumber = currentValue.TrackingNumbers.FirstOrDefault();
            }
            // BOL matches on exact equality, or after the stored value is trimmed and lowercased.
            // The FreightPop value is lowercased but not trimmed, and null on either side counts
            // as empty.
            bool bolMatch = eodShipmentInformation.BolNumber == bolValue || (eodShipmentInformation.BolNumber ?? "").Trim().ToLower() == (bolValue ?? "").ToLower();
            // A null or empty stored PRO number matches only a missing or blank tracking number.
            // Otherwise both sides are trimmed and lowercased, so stored " PRO123 " matches
            // tracking "pro123".
            bool trackingMatch = (proNumber ?? "") == (trackingNumber ?? "").Trim().ToLower();
            // Carrier and service names are compared after trimming, ignoring case.
            bool carrierNameMatch = eodShipmentInformation.CarrierName.Trim().ToLower() == currentValue.Carrier.Name.Trim().ToLower();
            bool carrierServiceMatch = eodShipmentInformation.CarrierServiceName.Trim().ToLower() == currentValue.Carrier.Service.Name.Trim().ToLower();
            bool weightMatch = eodShipmentInformation.Weight == totalWeight;

            if (bolMatch && carrierNameMatch && carrierServiceMatch && weightMatch && trackingMatch)
                return true;
            else
                return false;
        }

        // Freight Pop Token
        internal static string GetAccessToken()
        {
            // Returns the FreightPop access token, or an empty string when the call throws or the
            // response is not accepted. Exceptions are logged and never passed to the caller.
            string accessToken = "";
            try
            {
                string freightPopUserName = Configuration.Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName;
                // When the user name is not fixed, the configured value is treated as a formula
                // and replaced by its evaluated result.
                if (!Configuration.Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsFixedUserName)
                {
                    freightPopUserName = FormulaHelper.GetStringResult(Configuration.Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName);
                }

                string freightPopPassword = Configuration.Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password;
                // A password with the "enc_" prefix is decrypted after the prefix is removed. When
                // the password is not fixed, the configured raw value is evaluated as a formula
                // instead, and the decrypted value is not used.
                if (freightPopPassword.StartsWith("enc_"))
                {
                    freightPopPassword = EncryptionHelper.Decrypt(freightPopPassword.Replace("enc_", ""));
                }

                if (!Configuration.Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsFixedPassword)
                {
                    freightPopPassword = FormulaHelper.GetStringResult(Configuration.Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password);
                }

                var getTokenPayload = new GetTokenRequest();
                getTokenPayload.Username = freightPopUserName;
                getTokenPayload.Password = freightPopPassword;
                // Blocks on the asynchronous post through .Result; a failure comes out as an
                // exception that the catch below logs.
                var ResponseToken = ApiClient.PostJson<GetTokenRequest, GetTokenResponse>(
                 FreightPopLTLUrlHelper.Url, "token/getToken", getTokenPayload).Result;
                // Either a 200 code or a "Success" message is enough to accept the token.
                if (ResponseToken.Code == 200 || ResponseToken.Message == "Success")
                {
                    accessToken = ResponseToken.Data.AccessToken;
                }

            }
            catch (Exception ex)
            {
                LogHelper.SLCLogMessage("FreightPop token request failed: " + ex.Message);
            }
            return accessToken;
        }
    }
}

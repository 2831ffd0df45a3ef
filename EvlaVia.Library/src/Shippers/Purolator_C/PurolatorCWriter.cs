/*
 * Turns one ShipRequest into a pipe-delimited "TOHOLD" command and sends it to the Purolator eShip
 * server over a telnet connection. Process opens the connection and sends CONNECT, then the
 * shipment command, then DISCONNECT, and closes the socket in a finally block. Each command is its
 * text prefixed by its own length as ten zero-padded digits. The Get* builders turn a slice of the
 * request into key|value pairs and pass every value through StripDelimiter. They all read the
 * shipRequest and shipmentId fields, which Process sets before any builder runs, and the shipment
 * step records its outcome in purolatorResponse.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.Carrier;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Telnet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Library.Shippers.Purolator_C
{
    /// <summary>
    /// Holds the state of one Process call in fields, so two concurrent Process calls on one
    /// instance would overwrite each other's request, connection and response.
    /// </summary>
    class PurolatorCWriter
    {
        // Purolator eShipPlus
        string serverAddress = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.ServerIp;
        int port = 1200;
        string userName = Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.UserID;

        /// <summary>
        /// Replaced by the argument at the start of every Process call; the builders read only this
        /// field.
        /// </summary>
        ShipRequest shipRequest = new ShipRequest();
        TelnetConnection telnetConnection;

        /// <summary>
        /// Recreated on each Process call, so a call never returns flags left over from an earlier
        /// shipment.
        /// </summary>
        CarrierResponseModel purolatorResponse;
        /// <summary>
        /// Built as the license AID, then today's date as eight digits in month-day-year order,
        /// then the request Id, with no separators; it is sent as the SID value.
        /// </summary>
        string shipmentId = string.Empty;

        internal CarrierResponseModel Process(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;

            purolatorResponse = new CarrierResponseModel();
            telnetConnection = new TelnetConnection(serverAddress, port);
            // Set before the first Write or Read, so all three exchanges use this value.
            telnetConnection.TimeOutMs = 500;

            shipmentId = string.Format("{0}{1}{2}",
                Config.License.CustomerPC.AID,
                DateTime.Now.ToString("MMddyyyy"),
                shipRequest.Id
                );


            // The finally block runs on every path after this point, including the early return
            // and any exception from the builders, so the telnet connection is always
            // disconnected.
            try
            {
                var message = ConnectEShipServer();
                // An empty CONNECT reply stops the flow before any shipment command is sent, and
                // the fresh response object comes back without success or error set by this class.
                if (string.IsNullOrEmpty(message))
                {
                    return purolatorResponse;
                }

                CreateShipment();

                // Its reply is logged inside DisconnectEShipServer and does not change
                // purolatorResponse.
                DisconnectEShipServer();
            }
            finally
            {
                telnetConnection.Disconnect();
            }

            return purolatorResponse;
        }

        private string ConnectEShipServer()
        {
            string command = string.Empty;
            command = CreateConnectCommand();
            LogHelper.LogMessage("PurolatorC Connect Command: " + command, ""
, nameof(ConnectEShipServer));
            telnetConnection.Write(command);
            string response = telnetConnection.Read();
            LogHelper.LogMessage("PurolatorC Connect Command Response: " + response, ""
, nameof(ConnectEShipServer));
            return response;
        }

        private string DisconnectEShipServer()
        {
            string command = string.Empty;
            command = CreateDisconnectCommand();
            LogHelper.LogMessage("PurolatorC Disconnect Command: " + command, ""
, nameof(DisconnectEShipServer));
            telnetConnection.Write(command);
            string response = telnetConnection.Read();
            LogHelper.LogMessage("PurolatorC Disconnect Command Response: " + response, ""
, nameof(DisconnectEShipServer));
            return response;
        }

        private void CreateShipment()
        {
            string command = string.Empty;
            command = CreateShipCommand();
            LogHelper.LogMessage("PurolatorC TOHOLD Command: " + command, ""
, nameof(CreateShipment));
            telnetConnection.Write(command);
            string response = telnetConnection.Read();
            LogHelper.LogMessage("Message from server: " + response, ""
, nameof(CreateShipment));

            // Success depends only on whether any text came back; the reply content is logged but
            // not parsed, so an error message from the server still counts as success.
            if (string.IsNullOrEmpty(response))
            {
                purolatorResponse.success = false;
                purolatorResponse.error = "Failed";
                purolatorResponse.error_message = "No response received. Please try again.";
            }
            else
            {
                purolatorResponse.success = true;
                // Points to the login page on the same host that the telnet connection uses.
                purolatorResponse.url = "http://" + serverAddress + "/login/login.php";
            }
        }

        private string CreateConnectCommand()
        {
            // The configured server address is sent as the CLIENTID value, and the format ends
            // with a trailing pipe.
            string command = "CONNECT|CLIENTTYPE|10|CLIENTID|" + serverAddress;
            command += "|AUDIT_USER|" + userName + "|LANGUAGE|en_US|";

            // The prefix counts string characters. Example: a 57-character command becomes
            // "0000000057" followed by the command, 67 characters in all.
            command = command.Length.ToString().PadLeft(10, '0') + command;

            return command;
        }

        private string CreateDisconnectCommand()
        {
            // Same layout as the CONNECT command apart from the action word, so a change to the
            // fields here should be matched there.
            string command = "DISCONNECT|CLIENTTYPE|10|CLIENTID|" + serverAddress;
            command += "|AUDIT_USER|" + userName + "|LANGUAGE|en_US|";

            command = command.Length.ToString().PadLeft(10, '0') + command;

            return command;
        }

        private string CreateShipCommand()
        {
            string command = string.Empty;

            string actionCode = "TOHOLD";
            string shipmentInfo = GetShipmentInformation();
            string shipFrom = GetShipFrom();
            string shipTo = GetShipToAddress();
            string packageInfo = GetPackageInformation();
            // Remains empty for domestic shipments, and the extra segment plus its trailing pipe
            // is then left out.
            string internationalInfo = string.Empty; 

            if (shipRequest.IsInternational)
            {
                internationalInfo = GetInternationalInformation();
            }

            // Segment order is action, audit user, SID, shipment info, ship-from, ship-to,
            // packages. Each builder returns bare key|value pairs, so this line adds the pipes
            // that join them. With no parcels the package segment is empty and the command ends in
            // "||".
            command = $"{actionCode}|AUDIT_USER|{userName}|SID|{shipmentId}"
                + $"|{shipmentInfo}|{shipFrom}|{shipTo}|{packageInfo}|";

            if (!string.IsNullOrEmpty(internationalInfo))
            {
                command += $"{internationalInfo}|";
            }

            // The length is taken after the optional international segment is appended, so the
            // prefix covers the whole command.
            command = command.Length.ToString().PadLeft(10, '0') + command;

            return command;
        }

        private string GetShipmentInformation()
        {
            string shipmentInfo = string.Empty;

            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            // The COST_CENTER value is filled from SpecialInstructionsForDelivery, not from a
            // field named for a cost center.
            string costCenter = shipRequest.ShipmentInformation.SpecialInstructionsForDelivery;
            string reference1 = shipRequest.ShipmentInformation.Reference1;
            string reference2 = shipRequest.ShipmentInformation.Reference2;
            string reference3 = shipRequest.ShipmentInformation.Reference3;
            string reference4 = shipRequest.ShipmentInformation.Reference4;
            string reference5 = shipRequest.ShipmentInformation.Reference5;
            string specialInstructions = shipRequest.ShipmentInformation.SpecialInstructionsForShipment;

            dictionary.Add("CARRIER", "PURL");
            dictionary.Add("SERVICE", shipRequest.ShipmentInformation.ServiceCode);
            dictionary.Add("SPCDLVYFLAG", shipRequest.ShipmentInformation.IsSaturdayDelStr);

            // Dictionary.Add throws on a duplicate key, so at most one of this block and the
            // terms-3 block may add S2CUSTNUM for any one request.
            if (shipRequest.ShipmentInformation.CarrierFreightPayTerms == ((int)PurolatorCFreightPayTerms.CustomerPC).ToString())
            {
                dictionary.Add("S2CUSTNUM", shipRequest.ShipmentInformation.FreightPayAccount);
            }

            if (shipRequest.ShipmentInformation.CarrierFreightPayTerms == 3.ToString())
            {
                dictionary.Add("S2CUSTNUM", shipRequest.ShipmentInformation.FreightPayAccount);
                // Third-party payment also adds the ALTP_* address fields, placed between
                // S2CUSTNUM and TERMS.
                AddThirdPartyAddress(ref dictionary);
            }

            dictionary.Add("TERMS", shipRequest.ShipmentInformation.CarrierFreightPayTerms);

            // The real parcel count is sent for batch, auto pick-and-ship, parcel-creation,
            // rate-shop or international requests, and "0" otherwise. In those cases
            // NumberOfParcels must have a value, because .Value on an empty nullable throws.
            if ((shipRequest.BatchItems != null && shipRequest.BatchItems.Count > 0 || Config.ERP.OrderOptions.OrderProcessing.IsAutoPickAndShip || shipRequest.IsParcelCreation || shipRequest.IsRateShop) || shipRequest.IsInternational)
            {
                dictionary.Add("PKGCNT", shipRequest.ShipmentInformation.NumberOfParcels.Value.ToString()); 
            }
            else
            {
                dictionary.Add("PKGCNT", "0");
            }
            // An unparseable or missing ship date falls back to the current local date, sent as
            // yyyyMMdd.
            if (DateTime.TryParse(shipRequest.ShipmentInformation.ShipDate, out DateTime shipDate) == false)
            {
                shipDate = DateTime.Now;
            }

            dictionary.Add("SHIPDATE", shipDate.ToString("yyyyMMdd"));


            // The declared-value amount is sent twice under two keys, and DvAmount must have a
            // value whenever IsCarrierDv is true.
            if (shipRequest.ShipmentInformation.IsCarrierDv)
            {
                dictionary.Add("SHIPMENT_INSURED_VALUE", shipRequest.ShipmentInformation.DvAmount.Value.ToString());
                dictionary.Add("TOTAL_INSAMT", shipRequest.ShipmentInformation.DvAmount.Value.ToString());
            }
            dictionary.Add("SIGNATURE_REQUIRED", shipRequest.ShipmentInformation.IsDelConfirmSigStr);


            // Utils.Left is given a length for each field: 6 for the cost center, 35 for each
            // reference and 30 for the special instructions.
            dictionary.Add("COST_CENTER", Utils.Left(costCenter, 6));
            dictionary.Add("REFNO", Utils.Left(reference1, 35));
            dictionary.Add("REFERENCE2", Utils.Left(reference2, 35));
            dictionary.Add("REFERENCE3", Utils.Left(reference3, 35));
            dictionary.Add("REFERENCE4", Utils.Left(reference4, 35));
            dictionary.Add("REFERENCE5", Utils.Left(reference5, 35));
            dictionary.Add("SPECIAL_INSTRUCTIONS", Utils.Left(specialInstructions, 30));

            // Each pair becomes "KEY|value". A null value concatenates as an empty string, so the
            // key is still sent with nothing after its pipe.
            shipmentInfo = string.Join("|", dictionary.Select(x => x.Key + "|" + StripDelimiter(x.Value)));

            return shipmentInfo;
        }

        private string GetShipFrom()
        {
            SLShipFrom shipFrom = shipRequest.ShipFrom;
            string shipFromStatement = string.Empty;



            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // The sender customer number comes from configuration, not from the request's
            // ship-from address.
            dictionary.Add("SFCUSTNUM", Config.Carrier.Purolator.PurolatorC.GeneralSetup.APIOptions.SFCustNum);
            // Null or whitespace-only fields become empty strings and others are trimmed. The two
            // country fields below are not guarded, so CountryCodeIso and CountryName must be
            // non-null.
            dictionary.Add("SFNAME", string.IsNullOrWhiteSpace(shipFrom.Attention) ? "" : shipFrom.Attention.Trim());
            dictionary.Add("SFCOMPANY", string.IsNullOrWhiteSpace(shipFrom.Company) ? "" : shipFrom.Company.Trim());
            dictionary.Add("SFADD1", string.IsNullOrWhiteSpace(shipFrom.Address1) ? "" : shipFrom.Address1.Trim());
            dictionary.Add("SFADD2", string.IsNullOrWhiteSpace(shipFrom.Address2) ? "" : shipFrom.Address2.Trim());
            dictionary.Add("SFCITY", string.IsNullOrWhiteSpace(shipFrom.City) ? "" : shipFrom.City.Trim());
            dictionary.Add("SFSTATE", string.IsNullOrWhiteSpace(shipFrom.StateProvinceCounty) ? "" : shipFrom.StateProvinceCounty.Trim());
            dictionary.Add("SFCOUNTRYID", shipFrom.CountryCodeIso.ToUpper());
            dictionary.Add("SFCOUNTRY", shipFrom.CountryName.Trim().ToUpper());
            dictionary.Add("SFPCODE", string.IsNullOrWhiteSpace(shipFrom.PostalCode) ? "" : shipFrom.PostalCode.Trim());
            dictionary.Add("SFPHONE", string.IsNullOrWhiteSpace(shipFrom.Telephone) ? "" : shipFrom.Telephone.Trim());

            shipFromStatement = string.Join("|", dictionary.Select(x => x.Key + "|" + StripDelimiter(x.Value)));

            return shipFromStatement;
        }

        private string GetShipToAddress()
        {
            ShipTo shipTo = shipRequest.ShipTo;
            string shipToStatement = string.Empty;

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("TO_ATTENTION", string.IsNullOrWhiteSpace(shipTo.Attention) ? "" : shipTo.Attention.Trim());
            dictionary.Add("S2NAME", string.IsNullOrWhiteSpace(shipTo.Company) ? "" : shipTo.Company.Trim());
            dictionary.Add("S2ADD1", string.IsNullOrWhiteSpace(shipTo.Address1) ? "" : shipTo.Address1.Trim());
            dictionary.Add("S2ADD2", string.IsNullOrWhiteSpace(shipTo.Address2) ? "" : shipTo.Address2.Trim());
            dictionary.Add("S2CITY", string.IsNullOrWhiteSpace(shipTo.City) ? "" : shipTo.City.Trim());
            dictionary.Add("S2STATE", string.IsNullOrWhiteSpace(shipTo.StateProvinceCounty) ? "" : shipTo.StateProvinceCounty.Trim());
            // As with ship-from, the country code and name must be non-null, since they are used
            // without a null check.
            dictionary.Add("S2COUNTRYID", shipTo.CountryCodeIso.ToUpper());
            dictionary.Add("S2COUNTRY_NAME", shipTo.CountryName.Trim().ToUpper());
            dictionary.Add("S2PCODE", string.IsNullOrWhiteSpace(shipTo.PostalCode) ? "" : shipTo.PostalCode.Trim());
            dictionary.Add("S2PHONE", string.IsNullOrWhiteSpace(shipTo.Telephone) ? "" : shipTo.Telephone.Trim());
            // The notification keys are inserted between the phone and residential-flag entries,
            // so they appear in that position in the joined segment.
            AddAsnNotification(ref dictionary);
            dictionary.Add("S2RESFLAG", shipRequest.ShipTo.IsResidentialStr);

            shipToStatement = string.Join("|", dictionary.Select(x => x.Key + "|" + StripDelimiter(x.Value)));

            return shipToStatement;
        }

        private void AddAsnNotification(ref Dictionary<string, string> dictionary)
        {
            // The indicator is added whenever notification is on, even if none of the email
            // addresses below is accepted.
            if (shipRequest.ASN.IsNotify)
            {
                dictionary.Add("NOTIFICATION_INDICATOR", "S");
            }

            // An address slot is used only if it is non-empty and contains "@". Example: "ops" is
            // skipped along with its three flags, while "ops@x" is trimmed and sent.
            if (!string.IsNullOrEmpty(shipRequest.ASN.EmailAddress1) && shipRequest.ASN.EmailAddress1.Contains("@"))
            {
                dictionary.Add("S2EMAIL", shipRequest.ASN.EmailAddress1.Trim());
                dictionary.Add("TO_EMAIL_IS_SHP", shipRequest.ASN.IsShipNotify1Str);
                dictionary.Add("TO_EMAIL_IS_POD", shipRequest.ASN.IsDeliveryNotify1Str);
                dictionary.Add("TO_EMAIL_IS_EXP", shipRequest.ASN.IsExceptionNotify1Str);
            }

            if (!string.IsNullOrEmpty(shipRequest.ASN.EmailAddress2) && shipRequest.ASN.EmailAddress2.Contains("@"))
            {
                dictionary.Add("S3EMAIL", shipRequest.ASN.EmailAddress2.Trim());
                dictionary.Add("ALTR_EMAIL_IS_SHP", shipRequest.ASN.IsShipNotify2Str);
                dictionary.Add("ALTR_EMAIL_IS_POD", shipRequest.ASN.IsDeliveryNotify2Str);
                dictionary.Add("ALTR_EMAIL_IS_EXP", shipRequest.ASN.IsExceptionNotify2Str);
            }
            if (!string.IsNullOrEmpty(shipRequest.ASN.EmailAddress3) && shipRequest.ASN.EmailAddress3.Contains("@"))
            {
                dictionary.Add("S4EMAIL", shipRequest.ASN.EmailAddress3.Trim());
                dictionary.Add("EMAIL4_IS_SHP", shipRequest.ASN.IsShipNotify3Str);
                dictionary.Add("EMAIL4_IS_POD", shipRequest.ASN.IsDeliveryNotify3Str);
                dictionary.Add("EMAIL4_IS_EXP", shipRequest.ASN.IsExceptionNotify3Str);
            }
            if (!string.IsNullOrEmpty(shipRequest.ASN.EmailAddress4) && shipRequest.ASN.EmailAddress4.Contains("@"))
            {
                dictionary.Add("S5EMAIL", shipRequest.ASN.EmailAddress4.Trim());
                dictionary.Add("EMAIL5_IS_SHP", shipRequest.ASN.IsShipNotify4Str);
                dictionary.Add("EMAIL5_IS_POD", shipRequest.ASN.IsDeliveryNotify4Str);
                dictionary.Add("EMAIL5_IS_EXP", shipRequest.ASN.IsExceptionNotify4Str);
            }
            if (!string.IsNullOrEmpty(shipRequest.ASN.EmailAddress5) && shipRequest.ASN.EmailAddress5.Contains("@"))
            {
                // The fifth address is sent under the SF (ship-from) email key rather than a
                // numbered recipient key.
                dictionary.Add("SFEMAIL", shipRequest.ASN.EmailAddress5.Trim());
                dictionary.Add("FROM_EMAIL_IS_SHP", shipRequest.ASN.IsShipNotify5Str);
                dictionary.Add("FROM_EMAIL_IS_POD", shipRequest.ASN.IsDeliveryNotify5Str);
                dictionary.Add("FROM_EMAIL_IS_EXP", shipRequest.ASN.IsExceptionNotify5Str);
            }

            if (!string.IsNullOrEmpty(shipRequest.ASN.Memo))
            {
                // A memo is sent only when non-empty, passed through Utils.Left with a limit of
                // 255.
                dictionary.Add("SHIP_NOTIFICATION_MSG", Utils.Left(shipRequest.ASN.Memo, 255));
            }


        }

        /// <summary>
        /// Values are copied without trimming or null checks, and nulls are sent as empty values
        /// after the join.
        /// </summary>
        private void AddThirdPartyAddress(ref Dictionary<string, string> dictionary)
        {
            dictionary.Add("ALTP_COMP_NAME", shipRequest.ShipmentInformation.ThirdPartyCompany);
            dictionary.Add("ALTP_ADD1", shipRequest.ShipmentInformation.ThirdPartyAddress1);
            dictionary.Add("ALTP_ADD2", shipRequest.ShipmentInformation.ThirdPartyAddress2);
            dictionary.Add("ALTP_CITY", shipRequest.ShipmentInformation.ThirdPartyCity);
            dictionary.Add("ALTP_STATE", shipRequest.ShipmentInformation.ThirdPartyState);
            dictionary.Add("ALTP_PCODE", shipRequest.ShipmentInformation.ThirdPartyPostalCode);
            dictionary.Add("ALTP_COUNTRYNAME", shipRequest.ShipmentInformation.ThirdPartyCountry);
            dictionary.Add("ALTP_PHONE", shipRequest.ShipmentInformation.ThirdPartyPhone);
            dictionary.Add("ALTP_FAX", shipRequest.ShipmentInformation.ThirdPartyFax);
        }

        private string GetPackageInformation()
        {
            string packageInformation = string.Empty;

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            int package = 1;

            // Keys carry a 1-based parcel index. Example: two parcels give WEIGHT-1 through
            // PKG_DIM_UOM-1, then WEIGHT-2 through PKG_DIM_UOM-2. Weight and all three dimensions
            // must have values, and units are always sent as lbs and inch.
            foreach (var parcel in shipRequest.Parcels)
            {
                dictionary.Add($"WEIGHT-{package}", parcel.ParActualWeight.Value.ToString());
                dictionary.Add($"LENGTH-{package}", parcel.Length.Value.ToString());
                dictionary.Add($"WIDTH-{package}", parcel.Width.Value.ToString());
                dictionary.Add($"HEIGHT-{package}", parcel.Height.Value.ToString());
                dictionary.Add($"PKG_UOM-{package}", "lbs");
                dictionary.Add($"PKG_DIM_UOM-{package}", "inch");


                package += 1;
            }

            packageInformation = string.Join("|", dictionary.Select(x => x.Key + "|" + StripDelimiter(x.Value)));

            return packageInformation;
        }

        private string GetInternationalInformation()
        {
            string internationalInfo = string.Empty;

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("INVC_CURRCODE", shipRequest.InternationalDocumentation.InvCN22CurrCode);
            dictionary.Add("DESC_OF_GOODS", shipRequest.InternationalDocumentation.DescOfGoods);

            dictionary.Add("DUT_TAX_PAID_BY", shipRequest.ShipmentInformation.BillDutyTaxTo);
            // These fixed codes are sent for every international shipment no matter what the
            // request contains.
            dictionary.Add("IMPEXP_TYPE", "P");
            dictionary.Add("EXPORT_REASON", shipRequest.InternationalDocumentation.InvReasonForExport);
            dictionary.Add("SHP_LVL_WGT", "N");
            dictionary.Add("IS_DOCUMENTS", "N");
            dictionary.Add("UI_UNIT_OF_MSR", "LBS");
            dictionary.Add("UI_MODULE", "WAREHOUSE");
            dictionary.Add("DOCIND", "P");

            dictionary.Add("INVOICE_ADDITIONAL_COMMENTS", shipRequest.InternationalDocumentation.InvAdditionalComments);

            // ITMCNT must equal the number of I-indexed item groups that follow, and the loop
            // below adds exactly one group per item.
            dictionary.Add("ITMCNT", shipRequest.InternationalGoods.Count.ToString());

            int i = 1;


            foreach (var intGood in shipRequest.InternationalGoods)
            {
                // The HS code is always sent empty, and the description is sent three times under
                // different keys.
                dictionary.Add($"HSCODE-I{i}", "");
                dictionary.Add($"SCH_BCOODE-I{i}", intGood.EEIScheduleBNumber ?? "");
                dictionary.Add($"ITEMORGCNTRY-I{i}", intGood.InvNAFTACOCN22CountryOrigin.ToString().Trim());
                dictionary.Add($"PR_COUNTRY_CODE-I{i}", intGood.InvNAFTACOCN22CountryOrigin.ToString().Trim());
                dictionary.Add($"ITEMDESC-I{i}", intGood.DescOfGood ?? "");
                dictionary.Add($"NAFTA-I{i}", intGood.IsNAFTAPrintGoodOnNAFTA ? "Y" : "N");
                dictionary.Add($"FCC_PRINT-I{i}", intGood.DescOfGood ?? "");
                dictionary.Add($"FDA_PRINT-I{i}", intGood.DescOfGood ?? "");
                dictionary.Add($"NUMPIECES-I{i}", intGood.InvoiceCN22Units ?? "1");
                // A missing unit price is sent as "10" for both the line amount and the commodity
                // value, and the weight is always "10" whatever the item weighs.
                dictionary.Add($"SED_LINE_AMT-I{i}", intGood.InvoiceEEICN22UnitPrice.HasValue ? intGood.InvoiceEEICN22UnitPrice.Value.ToString() : "10");
                dictionary.Add($"PRODUCER-I{i}", intGood.NAFTAProducer ?? "N");
                dictionary.Add($"UI_ITMPKGREF-I{i}", "1");
                dictionary.Add($"COMMODITYVAL-I{i}", intGood.InvoiceEEICN22UnitPrice.HasValue ? intGood.InvoiceEEICN22UnitPrice.Value.ToString() : "10");
                dictionary.Add($"COMMODITYWGHT-I{i}", "10");
                // A missing unit of measure defaults to "PCS", a missing unit count to "1" and a
                // missing producer to "N".
                dictionary.Add($"ITEMUOM-I{i}", intGood.InvoiceCN22UOM ?? "PCS");
                dictionary.Add($"UOM-I{i}", intGood.InvoiceCN22UOM ?? "PCS");

                i++;
            }

            internationalInfo = string.Join("|", dictionary.Select(x => x.Key + "|" + StripDelimiter(x.Value)));

            return internationalInfo;
        }

        /// <summary>
        /// Replaces each pipe in a value with a space so the value cannot add fields to the
        /// command, for example "A|B" becomes "A B". A null value stays null.
        /// </summary>
        private static string StripDelimiter(string value)
        {
            return value?.Replace("|", " ");
        }
    }
}

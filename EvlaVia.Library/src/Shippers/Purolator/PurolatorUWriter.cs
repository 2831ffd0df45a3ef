/*
 * Builds and sends a Purolator shipment order for a ship request and turns the carrier's reply
 * into a PurolatorResponse. Process picks the API account, stores it in the apiAccount and
 * lstAccounts fields, then calls the private helpers that build addresses, packages and customs
 * items. Those helpers read apiAccount.Mode, and GetShipFromAddress reads lstAccounts, so they
 * only give the intended result after Process has set those fields. Each part of the request is
 * built from either the Live or the Sandbox proxy types, and from either the LTL or the V3 types,
 * all held in dynamic variables so that one code path fills whichever pair was chosen. The request
 * is logged with its password blanked, sent through the SOAP client, and the status and messages
 * are copied back.
 */
using System.Collections.Generic;
using System;
using EvlaVia.Helpers;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers.Purolator;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Shippers.Purolator
{
    /// <summary>
    /// Holds the chosen account between calls, so one instance carries state from Process into its
    /// helpers; calls on one instance should not overlap.
    /// </summary>
    class PurolatorUWriter
    {
        /// <summary>
        /// Repository for Api Account.
        /// </summary>
        ApiAccountRepository apiAccountRepository = new ApiAccountRepository();
        /// <summary>
        /// Holds list of Api accounts.
        /// </summary>
        List<ApiAccount> lstAccounts = new List<ApiAccount>();
        /// <summary>
        /// Holds single Api account.
        /// </summary>
        ApiAccount apiAccount = new ApiAccount();

        /// <summary>
        /// Processes an shipping request
        /// </summary>
        /// <param name="shipRequest">Shipping request</param>
        internal PurolatorResponse Process(ShipRequest shipRequest)
        {
            // The two blank arguments and the method name are passed to the project's logger as
            // they stand.
            LogHelper.LogMessage("PurolatorUWriter.Process() method called.", "", "Process");

            // Returned unchanged, with no status or message, when account selection fails.
            PurolatorResponse purResponse = new PurolatorResponse();

            // Takes the first order and throws if Orders is empty; the order number below comes
            // from shipRequest.ParentOrder instead.
            Order parentOrder = shipRequest.Orders.First();
            string pickUpType = string.Empty;            
            
            decimal declaredAmountValue = 0.0M;
            string shipMethod;
            string mode = string.Empty;
            List<string> options = new List<string>();

            // Loads every stored account for the Purolator_C carrier; the list is also kept in the
            // field that GetShipFromAddress checks.
            lstAccounts = apiAccountRepository.GetAll(Common.Enums.Carriers.Purolator_C.ToString());
            //check if any Purolator API accounts. if nothing is available, skip process.
            if (lstAccounts.Count == 0)
            {
                // Returns before any web call, so the caller gets an empty response instead of an
                // exception.
                return purResponse;
            }
            else
            {
                // With exactly one account, the account-index formula is not evaluated.
                if (lstAccounts.Count == 1)
                {
                    apiAccount = lstAccounts[0];
                }
                else
                {
                    // The configured formula is evaluated against the request and must yield an
                    // integer, zero-based index into the account list.
                    string accountIndexString = FormulaHelper.GetStringResult(Config.Carrier.Purolator.PurolatorU.GeneralSetup.APIOptions.AccountIndex, shipRequest);
                    int accountIndex;
                    // Text that is not an integer ends processing with the empty response; this
                    // happens before the try block, so nothing is logged.
                    if (!int.TryParse(accountIndexString, out accountIndex))
                    {
                        return purResponse;
                    }
                    else
                    {
                        // An index outside 0 to Count-1 throws ArgumentOutOfRangeException here,
                        // outside the logging catch below.
                        apiAccount = lstAccounts[accountIndex];
                    }

                }
                // Mode decides between the Live and Sandbox proxy types for the whole request; any
                // value other than "Live" selects Sandbox.
                mode = apiAccount.Mode;
            }
            try
            {
                // Returns "LTL" or one of the parcel service codes, or an empty string when the
                // service name matches none of them.
                shipMethod = ShipMethod(shipRequest);

                // Declared dynamic because Live and Sandbox proxies are separate generated types
                // with matching member names; members are resolved at run time, so a misspelled
                // member only fails when it runs.
                dynamic service;
                dynamic client;
                dynamic shipToAddress;
                dynamic shipFromAddress;
                dynamic packages;
                dynamic customInfo;
                dynamic target;

               
                if (shipMethod == "LTL")
                {
                    PurolatorService.Sandbox.LTLPalletRequest request = new PurolatorService.Sandbox.LTLPalletRequest();
                    request.PalletNumber = "LSA5281";
                }

                // When the carrier does not provide declared value, the amount stays 0.
                if (shipRequest.ShipmentInformation.IsCarrierDv)
                    declaredAmountValue = (decimal)shipRequest.ShipmentInformation.DvAmount;

                // The mode string must match exactly, including case, for the Live endpoint and
                // types to be used.
                if (mode == PurolatorMode.Live.ToString())
                {
                    client = new PurolatorService.Live.CredentialInfo();
                    shipToAddress = new PurolatorService.Live.Address();
                    shipFromAddress = new PurolatorService.Live.Address();
                    if (shipMethod == "LTL")
                    {
                        // Create a LTLOrderRequest object
                        service = new PurolatorService.Live.LTLOrderRequest();
                        packages = new List<PurolatorService.Live.RequestPackage>();
                        customInfo = new List<PurolatorService.Live.RequestItem>();
                    }
                    else
                    {
                        // Create a OrderRequest object
                        service = new PurolatorService.Live.OrderRequestV3();
                        packages = new List<PurolatorService.Live.RequestPackageV3>();
                        customInfo = new List<PurolatorService.Live.RequestItemV3>();
                    }
                    // The string names the client endpoint configuration that the generated SOAP
                    // client loads.
                    target = new PurolatorService.Live.ShippingServicesV3SoapClient("ShippingServicesV3Soap_Live");
                }
                else
                {
                    client = new PurolatorService.Sandbox.CredentialInfo();
                    shipToAddress = new PurolatorService.Sandbox.Address();
                    shipFromAddress = new PurolatorService.Sandbox.Address();
                    if (shipMethod == "LTL")
                    {
                        // Create a LTLOrderRequest object
                        service = new PurolatorService.Sandbox.LTLOrderRequest();
                        packages = new List<PurolatorService.Sandbox.RequestPackage>();
                        customInfo = new List<PurolatorService.Sandbox.RequestItem>();
                    }
                    else
                    {
                        // Create a OrderRequest object
                        service = new PurolatorService.Sandbox.OrderRequestV3();
                        packages = new List<PurolatorService.Sandbox.RequestPackageV3>();
                        customInfo = new List<PurolatorService.Sandbox.RequestItemV3>();
                    }
                    target = new PurolatorService.Sandbox.ShippingServicesV3SoapClient("ShippingServicesV3Soap_Sandbox");
                }

                // Account Information
                client.UserName = apiAccount.UserId;
                client.Password = apiAccount.Password;
                if (shipMethod == "LTL")
                    client.ClientID = apiAccount.Custom2;
                else
                    client.ClientID = apiAccount.Custom1;

                // Ship To Address Information
                shipToAddress = GetShipToAddress(shipRequest);
                // Ship From Address Information
                shipFromAddress = GetShipFromAddress(shipRequest);
                // Package & item Info 
                packages = GetPackages(shipRequest, shipMethod);
                System.DateTime shipDate;
                // Convert.ToDateTime parses the stored value; a missing date falls back to the
                // current local time.
                if (shipRequest.ShipmentInformation.ShipDate != null)
                    shipDate = Convert.ToDateTime(shipRequest.ShipmentInformation.ShipDate);
                else
                    shipDate = System.DateTime.Now;
                // Special Service Info
                bool insureShipment = FormulaHelper.GetBooleanResult(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.InsureShipmentIf, shipRequest);
                bool billThirdParty = FormulaHelper.GetBooleanResult(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.BillThirdPartyIf, shipRequest);
                bool billCollect = FormulaHelper.GetBooleanResult(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.BillCollectIf, shipRequest);
                bool billSender = FormulaHelper.GetBooleanResult(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.BillSenderIf, shipRequest);
                bool signatureRequired = FormulaHelper.GetBooleanResult(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.SignatureRequiredIf, shipRequest);
                // Each advance-notification flag adds its own service code, and exactly one
                // signature code is always added. For example, ship and delivery notification
                // without a signature give NOTIFYCONSIGNEE, DELIVERYNOTIFICATION, OSNR.
                if (shipRequest.ASN.IsShipNotify1)
                    options.Add("NOTIFYCONSIGNEE");
                if (shipRequest.ASN.IsDeliveryNotify1)
                    options.Add("DELIVERYNOTIFICATION");
                if (shipRequest.ASN.IsExceptionNotify1)
                    options.Add("EXCEPTIONNOTIFICATION");
                if (signatureRequired)
                {
                    options.Add("SignatureRequired");
                }
                else
                {
                    options.Add("OSNR");
                }
                customInfo = GetCustomInfo(shipRequest, shipMethod);

                // Collect is checked first, so it wins when both formulas are true. When neither
                // is true, BillingOption is left at the proxy's default.
                if (billCollect)
                {
                    service.BillingOption = "Collect";
                }
                else if (billThirdParty)
                {
                    service.BillingOption = "3rdParty";
                    // The third-party billing address is filled from the ship-to fields of the
                    // request; see GetBillingAccountAddress.
                    service.BillingAccountAddress = GetBillingAccountAddress(shipRequest);
                }
                // The billing account formula is evaluated whatever billing option was chosen.
                string billingAccount = FormulaHelper.GetStringResult(Config.Carrier.Purolator.PurolatorU.SpecialServices.General.BillingAccount, shipRequest);
                service.BillingAccount = billingAccount;
                service.Credentials = client;
                service.ShipToAddress = shipToAddress;
                service.ShipFromAddress = shipFromAddress;
                // The list built by GetPackages becomes an array of the element type the service
                // object expects.
                service.Packages = packages.ToArray();

                // Leading zeros are dropped from the order ID, then AID and TID are appended after
                // a slash. For example, order "000123" gives "123/" followed by AID and TID.
                // GetPackages builds its package IDs from the same text.
                string orderId = shipRequest.ParentOrder.OrderId.TrimStart('0') + "/" + Config.License.CustomerPC.AID + Config.DefaultSettings.TID;
                service.OrderNumber = orderId;
                service.ShipMethod = shipMethod;
                // Use this code if printing your own labels
                service.LabelType = "NONE";

                // Shipment Date
                service.ShipDate = shipDate;
                // Sent as 0 unless the carrier-declared-value flag copied an amount above.
                service.DeclaredValue = declaredAmountValue;
                service.Currency = string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.CurrencyCode) ? "" : shipRequest.ShipmentInformation.CurrencyCode.Trim();
                service.SpecialServices = options.ToArray();
                // With the fixed flag set, Reference1 is sent as literal text; otherwise it is
                // treated as a formula and evaluated against the request. Ref2, the PO number and
                // the note follow the same rule.
                if (Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedReference1)
                {
                    service.Ref1 = Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference1;
                }
                else
                {
                    service.Ref1 = FormulaHelper.GetStringResult(Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference1, shipRequest);
                }

                if (Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedReference2)
                {
                    service.Ref2 = Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference2;
                }
                else
                {
                    service.Ref2 = FormulaHelper.GetStringResult(Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Reference2, shipRequest);
                }

                // PO number, note and Ref3 to Ref5 are set only on the V3 order type, not on the
                // LTL order.
                if (shipMethod != "LTL")
                {
                    if (Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedPurchaseOrder)
                    {
                        service.PONumber = Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.PurchaseOrder;
                    }
                    else
                    {
                        service.PONumber = FormulaHelper.GetStringResult(Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.PurchaseOrder, shipRequest);
                    }

                    if (Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.IsFixedNotes)
                    {
                        service.Note = Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Notes;
                    }
                    else
                    {
                        service.Note = FormulaHelper.GetStringResult(Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields.Notes, shipRequest);
                    }
                    service.Ref3 = "";
                    service.Ref4 = "";
                    service.Ref5 = "";
                }
                // An empty list gives an empty Items array, for example when no goods line has a
                // currency code.
                service.Items = customInfo.ToArray();

                string myTarget = "";
                // The password is blanked only while the request is serialized, so the logged XML
                // does not carry it. It is restored below, before the call that needs it.
                client.Password = "";
                // Serialization needs the concrete proxy type, which again follows from mode and
                // method.
                if (mode == PurolatorMode.Live.ToString())
                {
                    if (shipMethod == "LTL")
                    {
                        myTarget = Utils.SerializeObject(service, typeof(PurolatorService.Live.LTLOrderRequest));
                    }
                    else
                    {
                        myTarget = Utils.SerializeObject(service, typeof(PurolatorService.Live.OrderRequestV3));
                    }
                }
                else
                {
                    if (shipMethod == "LTL")
                    {
                        myTarget = Utils.SerializeObject(service, typeof(PurolatorService.Sandbox.LTLOrderRequest));
                    }
                    else
                    {
                        myTarget = Utils.SerializeObject(service, typeof(PurolatorService.Sandbox.OrderRequestV3));
                    }
                }
                client.Password = apiAccount.Password;
                LogHelper.LogMessage("New Purolator request: \n" + myTarget, "", "Process");

                // Create a shipment
                dynamic orderResponse;
                // On any failure the channel is aborted rather than closed, and the exception goes
                // on to the outer catch, which logs it.
                try
                {
                    orderResponse = shipMethod == "LTL"
                        ? target.AddLTLOrder(service)
                        : target.AddOrder(service);
                }
                catch
                {
                    target.Abort();
                    throw;
                }
                target.Close();

                // Only the first returned package ID is kept, even when several parcels were sent.
                if (orderResponse.Packages != null && orderResponse.Packages.Length > 0)
                {
                    purResponse.PackageId = orderResponse.Packages[0].PackageID;
                }


                // The numeric status is passed back to the caller unchanged.
                purResponse.Status = orderResponse.Status;

                string shipStatus = "";
                // Status 2 means failed, 0 success and 1 warning; any other value adds no prefix.
                if (orderResponse.Status == 2)
                    shipStatus += "Failed.\n";
                else if (orderResponse.Status == 0)
                    shipStatus += "Success.\n";
                else if (orderResponse.Status == 1)
                {
                    shipStatus += "Warning.\n";
                }
                // Message is set only when the reply carries a message list. In that case it holds
                // the status word and one message per line, for example "Warning.\nAddress
                // corrected.\n".
                if (orderResponse.Messages != null)
                {
                    foreach (var msg in orderResponse.Messages)
                    {
                        shipStatus += (string)(msg.Message + "\n");
                    }
                    purResponse.Message = shipStatus;
                }
                LogHelper.LogMessage("Purolator web-service status: " + shipStatus, "", "Process");

            }
            catch (Exception exp)
            {
                // Message and stack trace are logged before the exception is rethrown to the
                // caller.
                LogHelper.LogMessage(exp.Message + exp.StackTrace, "", "Process");
                throw exp;
            }
            // When the service answers, the response carries its status, plus any first package ID
            // and messages.
            return purResponse;
        }

        /// <summary>
        /// Sets the shipTo address xml tags.
        /// </summary>
        /// <param name="shipRequest">The Ship Request details.</param>
        /// <returns>ShipToAddress object.</returns>
        private dynamic GetShipToAddress(ShipRequest shipRequest)
        {
            // Throws NullReferenceException when ShipTo is null; inside Process that is caught,
            // logged and rethrown.
            ShipTo shipTo = shipRequest.ShipTo;
            string countryName = "";
            // The name is trimmed and upper-cased first because FixCountry only matches exact
            // upper-case spellings.
            if (!string.IsNullOrWhiteSpace(shipTo.CountryName))
                countryName = FixCountry(shipTo.CountryName.Trim().ToUpper());


            // Ship To Address Information
            dynamic shipToAddress;

            // Reads the mode from the apiAccount field, so Process must have chosen the account
            // before this is called.
            if (apiAccount.Mode == PurolatorMode.Live.ToString())
                shipToAddress = new PurolatorService.Live.Address();
            else
                shipToAddress = new PurolatorService.Sandbox.Address();

            // Each field is trimmed, and null or whitespace becomes "", so no null strings are
            // sent.
            shipToAddress.Name = string.IsNullOrWhiteSpace(shipTo.Attention) ? "" : shipTo.Attention.Trim();
            shipToAddress.Company = string.IsNullOrWhiteSpace(shipTo.Company) ? "" : shipTo.Company.Trim();
            shipToAddress.Add1 = string.IsNullOrWhiteSpace(shipTo.Address1) ? "" : shipTo.Address1.Trim();
            shipToAddress.Add2 = string.IsNullOrWhiteSpace(shipTo.Address2) ? "" : shipTo.Address2.Trim();
            shipToAddress.City = string.IsNullOrWhiteSpace(shipTo.City) ? "" : shipTo.City.Trim();
            shipToAddress.StateProv = string.IsNullOrWhiteSpace(shipTo.StateProvinceCounty) ? "" : shipTo.StateProvinceCounty.Trim();
            shipToAddress.PostalCode = string.IsNullOrWhiteSpace(shipTo.PostalCode) ? "" : shipTo.PostalCode.Trim();
            shipToAddress.Country = countryName;
            shipToAddress.Phone = string.IsNullOrWhiteSpace(shipTo.Telephone) ? "" : shipTo.Telephone.Trim();
            // The email is set only when notification is on and the first address contains "@";
            // otherwise Email keeps the proxy's default.
            if (shipRequest.ASN.IsNotify && !string.IsNullOrWhiteSpace(shipRequest.ASN.EmailAddress1) && shipRequest.ASN.EmailAddress1.Contains("@"))
                shipToAddress.Email = shipRequest.ASN.EmailAddress1.Trim();
            return shipToAddress;
        }

        /// <summary>
        /// Sets the BillingAccountAddress xml tags.
        /// </summary>
        /// <param name="shipRequest">The Ship Request details.</param>
        /// <returns>BillingAccountAddress object.</returns>
        private dynamic GetBillingAccountAddress(ShipRequest shipRequest)
        {
            // Takes its data from the ship-to party of the request, not from a separate billing
            // record.
            ShipTo shipTo = shipRequest.ShipTo;
            string countryName = "";
            if (!string.IsNullOrWhiteSpace(shipTo.CountryName))
                countryName = FixCountry(shipTo.CountryName.Trim().ToUpper());

            dynamic shipToAddress;

            // Ship To Address Information
            if (apiAccount.Mode == PurolatorMode.Live.ToString())
                shipToAddress = new PurolatorService.Live.Address();                
            else 
                shipToAddress = new PurolatorService.Sandbox.Address();

            // Unlike the ship-to address, Add2 is not copied here.
            shipToAddress.Name = string.IsNullOrWhiteSpace(shipTo.Attention) ? "" : shipTo.Attention.Trim();
            shipToAddress.Company = string.IsNullOrWhiteSpace(shipTo.Company) ? "" : shipTo.Company.Trim();
            shipToAddress.Add1 = string.IsNullOrWhiteSpace(shipTo.Address1) ? "" : shipTo.Address1.Trim();
            shipToAddress.City = string.IsNullOrWhiteSpace(shipTo.City) ? "" : shipTo.City.Trim();
            shipToAddress.StateProv = string.IsNullOrWhiteSpace(shipTo.StateProvinceCounty) ? "" : shipTo.StateProvinceCounty.Trim();            
            shipToAddress.PostalCode = string.IsNullOrWhiteSpace(shipTo.PostalCode) ? "" : shipTo.PostalCode.Trim();
            shipToAddress.Country = countryName;
            shipToAddress.Phone = string.IsNullOrWhiteSpace(shipTo.Telephone) ? "" : shipTo.Telephone.Trim();
            // Whenever notification is on, Email is set, even to "" when no address is given, and
            // without the "@" check used for the ship-to address.
            if (shipRequest.ASN.IsNotify)
                shipToAddress.Email = string.IsNullOrWhiteSpace(shipRequest.ASN.EmailAddress1) ? "" : shipRequest.ASN.EmailAddress1.Trim();

            return shipToAddress;
        }

        /// <summary>
        /// Sets the shipfrom address xml tags.
        /// </summary>
        /// <param name="shipRequest">The Ship Request details.</param>
        /// <returns>ShipFromAddress object.</returns>
        private dynamic GetShipFromAddress(ShipRequest shipRequest)
        {
            // Starts as a Sandbox address and is replaced by a Live one when the account mode is
            // Live.
            dynamic shipFromAddress = new PurolatorService.Sandbox.Address();
            FromAddressRepository fromAddressRepository = new FromAddressRepository();
            List<FromAddress> lstFromAddress = new List<FromAddress>();
            FromAddress fromAddress = new FromAddress();
            // Compares against the account chosen in Process, so this must run after account
            // selection.
            if (apiAccount.Mode == PurolatorMode.Live.ToString())
                shipFromAddress = new PurolatorService.Live.Address();

            //check if any Purolator API accounts. if nothing is available, skip process.
            if (lstAccounts.Count == 0)
            {
                // The empty address is returned when there are no accounts or when cross-border
                // consolidation is off; only consolidation fills in the sender.
                return shipFromAddress;
            }
            else
            {
                if (!Config.SystemSetup.IsCrossBorderConsolidation)
                {
                    return shipFromAddress;
                }
                else
                {
                    // From-addresses are matched to accounts by position: the same index picks the
                    // account in Process and the from-address here.
                    lstFromAddress = fromAddressRepository.GetAllFromAddress();
                    if (lstAccounts.Count == 1)
                    {
                        // With one account, the first stored from-address is used; an empty
                        // from-address list throws ArgumentOutOfRangeException here.
                        fromAddress = lstFromAddress[0];
                    }
                    else
                    {
                        // Evaluates the same account-index formula as Process, so both lists are
                        // read at the same position.
                        string accountIndexString = FormulaHelper.GetStringResult(Config.Carrier.Purolator.PurolatorU.GeneralSetup.APIOptions.AccountIndex, shipRequest);
                        int accountIndex;
                        if (!int.TryParse(accountIndexString, out accountIndex))
                        {
                            return shipFromAddress;
                        }
                        else
                        {
                            // Throws when the index is outside the from-address list, even if it
                            // was valid for the account list.
                            fromAddress = lstFromAddress[accountIndex];
                        }
                    }
                }

                string countryName = "";

                // FixCountry runs only on a non-blank country, so a missing country is sent as "".
                if (!string.IsNullOrWhiteSpace(fromAddress.CountryName))
                {
                    countryName = FixCountry(fromAddress.CountryName.Trim().ToUpper());
                }

                // Trims each field and sends "" for null or whitespace, as the ship-to mapping
                // does.
                shipFromAddress.Name = string.IsNullOrWhiteSpace(fromAddress.Contact) ? "" : fromAddress.Contact.Trim();
                shipFromAddress.Company = string.IsNullOrWhiteSpace(fromAddress.CompanyName) ? "" : fromAddress.CompanyName.Trim();
                shipFromAddress.Add1 = string.IsNullOrWhiteSpace(fromAddress.Address1) ? "" : fromAddress.Address1.Trim();
                shipFromAddress.Add2 = string.IsNullOrWhiteSpace(fromAddress.Address2) ? "" : fromAddress.Address2.Trim();
                shipFromAddress.City = string.IsNullOrWhiteSpace(fromAddress.City) ? "" : fromAddress.City.Trim();
                shipFromAddress.StateProv = string.IsNullOrWhiteSpace(fromAddress.State) ? "" : fromAddress.State.Trim();
                shipFromAddress.PostalCode = string.IsNullOrWhiteSpace(fromAddress.PostalCode) ? "" : fromAddress.PostalCode.Trim();
                shipFromAddress.Country = countryName;
                shipFromAddress.Email = string.IsNullOrWhiteSpace(fromAddress.Email) ? "" : fromAddress.Email.Trim();
                shipFromAddress.Phone = string.IsNullOrWhiteSpace(fromAddress.Phone) ? "" : fromAddress.Phone.Trim();

                return shipFromAddress;
            }
        }

        /// <summary>
        /// Sets the package xml tags.
        /// </summary>
        /// <param name="shipRequest">The Ship Request details.</param>
        /// <returns>Package object</returns>
        private dynamic GetPackages(ShipRequest shipRequest, string serviceName)
        {
            // The list's element type must match the order type chosen in Process, LTL
            // RequestPackage or V3 RequestPackageV3, in the same mode.
            dynamic packages;

            if (apiAccount.Mode == PurolatorMode.Live.ToString())
            {
                if (serviceName == "LTL")
                    packages = new List<PurolatorService.Live.RequestPackage>();
                else
                    packages = new List<PurolatorService.Live.RequestPackageV3>();

            }
            else
            {
                if (serviceName == "LTL")
                    packages = new List<PurolatorService.Sandbox.RequestPackage>();
                else
                    packages = new List<PurolatorService.Sandbox.RequestPackageV3>();
            }
            // A null or non-positive parcel count gives an empty package list.
            if (shipRequest.NumberOfParcels != null)
            {
                // Numbers parcels from 1, so three parcels get IDs ending "-1", "-2" and "-3"
                // after the order text used as the order number.
                for (int i = 1; i <= shipRequest.NumberOfParcels; i++)
                {
                    // Create a PackageInfo object
                    dynamic package;

                    // The mode and method checks are repeated for each package, so every element
                    // matches the list's type.
                    if (apiAccount.Mode == PurolatorMode.Live.ToString())
                    {
                        if (serviceName == "LTL")
                            package = new PurolatorService.Live.RequestPackage();
                        else
                            package = new PurolatorService.Live.RequestPackageV3();

                    }
                    else
                    {
                        if (serviceName == "LTL")
                            package = new PurolatorService.Sandbox.RequestPackage();
                        else
                            package = new PurolatorService.Sandbox.RequestPackageV3();
                    }


                    // Package should be unique. Can't use same PackageID on multiple packages
                    package.PackageID = shipRequest.ParentOrder.OrderId.TrimStart('0') + "/" + Config.License.CustomerPC.AID + Config.DefaultSettings.TID + "-" + i.ToString();
                    package.WeightUOM = "LB";
                    package.Weight = 0.01M;
                    // Every package has weight 0.01 LB; no weight is read from the request.
                    packages.Add(package);
                }
            }

            // Process turns this list into the Packages array.
            return packages;
        }

        /// <summary>
        /// Sets the custom info xml tags.
        /// </summary>
        /// <param name="shipRequest">The Ship Request details.</param>
        /// <returns>Custom Info object</returns>
        private dynamic GetCustomInfo(ShipRequest shipRequest, string serviceName)
        {
            // Element types follow the same mode and method choice as GetPackages.
            dynamic items;

            if (apiAccount.Mode == PurolatorMode.Live.ToString())
            {
                if (serviceName == "LTL")
                    items = new List<PurolatorService.Live.RequestItem>();
                else
                    items = new List<PurolatorService.Live.RequestItemV3>();

            }
            else
            {
                if (serviceName == "LTL")
                    items = new List<PurolatorService.Sandbox.RequestItem>();
                else
                    items = new List<PurolatorService.Sandbox.RequestItemV3>();
            }

            // Lines without a currency code are skipped, so they never reach the customs item
            // list.
            foreach (var item in shipRequest.InternationalGoods)
            {
                if (string.IsNullOrWhiteSpace(item.InvoiceEEICN22CurrencyCode))
                    continue;
                dynamic customItem;
                if (apiAccount.Mode == PurolatorMode.Live.ToString())
                {
                    if (serviceName == "LTL")
                        customItem = new PurolatorService.Live.RequestItem();
                    else
                        customItem = new PurolatorService.Live.RequestItemV3();

                }
                else
                {
                    if (serviceName == "LTL")
                        customItem = new PurolatorService.Sandbox.RequestItem();
                    else
                        customItem = new PurolatorService.Sandbox.RequestItemV3();
                }
                // Each customs field is trimmed, and null or whitespace becomes "".
                customItem.SKU = string.IsNullOrWhiteSpace(item.PartNumber) ? "" : item.PartNumber.Trim();
                customItem.CustomsDesc = string.IsNullOrWhiteSpace(item.DescOfGood) ? "" : item.DescOfGood.Trim();
                // Quantity is rounded down to a whole number while TotalValue uses the full unit
                // count. For example, 2.7 units at 10.00 give Quantity 2 and TotalValue 27.00.
                customItem.Quantity = Convert.ToInt32(Math.Floor(Convert.ToDecimal(item.InvoiceCN22Units)));
                // A missing unit price counts as 0, giving a total value of 0.
                customItem.TotalValue = (decimal)item.InvoiceEEICN22UnitPrice.GetValueOrDefault() * Convert.ToDecimal(item.InvoiceCN22Units);
                customItem.Currency = string.IsNullOrWhiteSpace(item.InvoiceEEICN22CurrencyCode) ? "" : item.InvoiceEEICN22CurrencyCode.Trim();
                customItem.CountryOfOrigin = string.IsNullOrWhiteSpace(item.InvNAFTACOCN22CountryOrigin) ? "" : item.InvNAFTACOCN22CountryOrigin.Trim();
                customItem.HSCode = string.IsNullOrWhiteSpace(item.InvNAFTACN22TariffCode) ? "" : item.InvNAFTACN22TariffCode.Trim();
                items.Add(customItem);
            }
            // Process sends these as the order's Items array.
            return items;
        }

        /// <summary>
        /// Determines the country code needed based on a generic country name.
        /// </summary>
        /// <param name="s">The original generic country name.</param>
        /// <returns>The country code needed.</returns>
        private string FixCountry(string s)
        {
            // Callers pass trimmed, upper-cased names. Only exact matches are recognised, and
            // every other value, blank included, becomes "US", so "GERMANY" and "UNITED STATES"
            // both give "US".
            string fedexCode = s;
            if (s == "CANADA" || s == "CA")
            {
                fedexCode = "CA";
            }
            else if (s == "MEXICO" || s == "MX")
            {
                fedexCode = "MX";
            }
            else
            {
                fedexCode = "US";
            }
            return fedexCode;
        }

        /// <summary>
        /// Determines the ship method from the service name.
        /// </summary>
        /// <param name="shipRequest">The Ship Request details.</param>
        /// <returns>The ship method.</returns>
        private string ShipMethod(ShipRequest shipRequest)
        {
            // The checks run in order and the first substring found wins, so "Express Ground"
            // gives "GROUND". A name matching none of them gives "", which then takes the non-LTL
            // path in Process.
            string shipMethod = string.Empty;
            ShipmentInformation my = shipRequest.ShipmentInformation;
            // A null ServiceName throws NullReferenceException here; Process calls this inside its
            // try, so the error is logged and rethrown.
            if (my.ServiceName.ToUpper().Contains("GROUND"))
                shipMethod = "GROUND";
            else if (my.ServiceName.ToUpper().Contains("EXPRESS"))
                shipMethod = "EXPRESS";
            else if (my.ServiceName.ToUpper().Contains("FASTEST"))
                shipMethod = "FASTEST";
            else if (my.ServiceName.ToUpper().Contains("MOST ECONOMICAL"))
                shipMethod = "MOST ECONOMICAL";
            else if (my.ServiceName.ToUpper().Contains("LTL"))
                shipMethod = "LTL";

            // Process compares this value against "LTL" to choose the order type and sends it as
            // the ship method.
            return shipMethod;
        }
    }
}

/*
 * Builds one load request from a shipment request and posts it to the Banyan web service.
 * CreateShipment stores the shipment and then runs the Load* steps in a fixed order, each inside
 * its own try/catch. Each step reads the shipment, the carrier configuration and formula results,
 * and fills part of the shared loadRequest field. A failed step is logged and the rest still run,
 * so a partly filled request can still be sent. After the steps, the request is logged without its
 * credentials and passed to the pre-request action formula, which may cancel it; otherwise it is
 * posted and the parsed response is returned.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Objects;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Library.Shippers.Banyan.Api.Models;
using EvlaVia.Library.Shippers.Banyan.Api.Enums;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace EvlaVia.Library.Shippers.Banyan
{
    internal class BanyanWriter
    {
        /// <summary>
        /// Shipment being converted. The Load* methods read it, and CreateShipment replaces this
        /// placeholder before any of them runs.
        /// </summary>
        private ShipRequest shipRequest = new ShipRequest();

        /// <summary>
        /// Credentials copied into the request by LoadBasicData; they are kept out of the logged
        /// JSON.
        /// </summary>
        public readonly AuthenticationData authenticationData;

        /// <summary>
        /// Request built up across the Load* steps. It is created once per writer, and Products and
        /// RateServices are appended to, so a second CreateShipment call on the same instance keeps
        /// the entries from the first call.
        /// </summary>
        FullLoadRequest loadRequest = new FullLoadRequest();

        internal BanyanWriter(AuthenticationData authenticationData)
        {
            this.authenticationData = authenticationData;
        }

        /// <summary>
        /// Returns the service response, or null when the pre-request action formula sets
        /// IsCancelled, in which case ErrorMessage explains why. Steps run in this order: basic
        /// data (including credentials), billing, shipper, consignee, packages, rate service, then
        /// delivery accessorials.
        /// </summary>
        internal FullLoadResponse CreateShipment(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;

            LogHelper.LogMessage("---------Compose Banyan Request Starts Here----------");

            // Each step has its own catch so one bad setting or missing value only leaves that
            // section at its defaults. For example, an unknown pay term leaves BillTo unset, but
            // shipper and consignee data are still filled.
            try
            {
                LoadBasicData();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Basic Data" + Environment.NewLine + ex.ToString());
            }
            try
            {
                LoadBillingData();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Load Billing Data" + Environment.NewLine + ex.ToString());
            }
            try
            {
                LoadShipperData();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Load Shipper Data" + Environment.NewLine + ex.ToString());
            }
            try
            {
                LoadConsigneeData();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Load Consignee Data" + Environment.NewLine + ex.ToString());
            }
            try
            {
                LoadPackageData();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Load Package Data" + Environment.NewLine + ex.ToString());
            }
            try
            {
                LoadShipmentData();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Load Shipment Data" + Environment.NewLine + ex.ToString());
            }
            try
            {
                LoadDeliveryAccessorials();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Load Delivery Accessorials" + Environment.NewLine + ex.ToString());
            }
            LogHelper.LogMessage("---------Compose Banyan Request Ends Here----------");

            // An explicit BanyanUrl app setting takes precedence; otherwise the host is built from
            // the configured API mode.
            var url = ConfigurationManager.AppSettings["BanyanUrl"] ?? string.Format("https://ws.{0}.banyantechnology.com", Config.Carrier.Banyan.GeneralSetup.APIOptions.Mode);
            // The credentials are detached only while serializing for the log, so the logged JSON
            // has no username or password. They are restored right after, because the posted
            // request needs them.
            var authData = loadRequest.AuthenticationData;
            loadRequest.AuthenticationData = null;
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(loadRequest);
            loadRequest.AuthenticationData = authData;
            LogHelper.LogMessage("---------Banyan Request Json Starts Here----------");
            LogHelper.LogMessage(json);
            LogHelper.LogMessage("---------Banyan Request Json Ends Here----------");
            // The built request is exposed on the shipment so the PreCarrierApiRequest formula can
            // inspect or change it before it is sent.
            shipRequest.CarrierApiRequestModel = loadRequest;
            ActionFormulaHelper.Execute(ActionFormulaType.PreCarrierApiRequest, shipRequest);

            // The check comes after the formula runs, because the formula is what can set
            // IsCancelled.
            if (shipRequest.IsCancelled == true)
            {
                shipRequest.ErrorMessage = "Shipment is being canceled";
                return null;
            }

            // .Result blocks until the POST to the PendingImport endpoint completes, so the caller
            // gets the response synchronously.
            return ApiClient.PostJson<FullLoadRequest, FullLoadResponse>(url, "services/api/rest/PendingImport", loadRequest, "", Carriers.Banyan.ToString()).Result;
        }

        /// <summary>
        /// Each accessorial is decided by a configured boolean formula evaluated against the
        /// shipment and is sent as the string "true" or "false" rather than as a bool. Only
        /// LimitedAccessType is a free string formula result.
        /// </summary>
        private void LoadDeliveryAccessorials()
        {
            var TradeShowDeliveryResult = FormulaHelper.GetBooleanResult(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.TradeShowDeliveryIf, shipRequest);
            if (TradeShowDeliveryResult)
            {
                loadRequest.ConsigneeAccessorials.TradeShowDelivery = "true";
            }
            else
            {
                loadRequest.ConsigneeAccessorials.TradeShowDelivery = "false";
            }
            var InsideDeliveryResult = FormulaHelper.GetBooleanResult(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.InsideDeliveryIf, shipRequest);
            if (InsideDeliveryResult)
            {
                loadRequest.ConsigneeAccessorials.InsideDelivery = "true";
            }
            else
            {
                loadRequest.ConsigneeAccessorials.InsideDelivery = "false";
            }
            var SortSegregateResult = FormulaHelper.GetBooleanResult(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.SortSegregateIf, shipRequest);
            if (SortSegregateResult)
            {
                loadRequest.ConsigneeAccessorials.SortSegregate = "true";
            }
            else
            {
                loadRequest.ConsigneeAccessorials.SortSegregate = "false";
            }
            var AppointmentRequiredResult = FormulaHelper.GetBooleanResult(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.AppointmentRequiredIf, shipRequest);
            if (AppointmentRequiredResult)
            {
                loadRequest.ConsigneeAccessorials.AppointmentRequired = "true";
            }
            else
            {
                loadRequest.ConsigneeAccessorials.AppointmentRequired = "false";
            }
            // Residential, pallet-jack, liftgate and NYC metro flags come from the second
            // configuration group.
            var ResidentialDeliveryResult = FormulaHelper.GetBooleanResult(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.ResidentialDeliveryIf, shipRequest);
            if (ResidentialDeliveryResult)
            {
                loadRequest.ConsigneeAccessorials.ResidentialDelivery = "true";
            }
            else
            {
                loadRequest.ConsigneeAccessorials.ResidentialDelivery = "false";
            }
            var PalletJackRequiredResult = FormulaHelper.GetBooleanResult(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.PalletJackRequiredIf, shipRequest);
            if (PalletJackRequiredResult)
            {
                loadRequest.ConsigneeAccessorials.PalletJack = "true";
            }
            else
            {
                loadRequest.ConsigneeAccessorials.PalletJack = "false";
            }
            var LiftgateDeliveryResult = FormulaHelper.GetBooleanResult(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.LiftgateDeliveryIf, shipRequest);
            if (LiftgateDeliveryResult)
            {
                loadRequest.ConsigneeAccessorials.LiftgateDelivery = "true";
            }
            else
            {
                loadRequest.ConsigneeAccessorials.LiftgateDelivery = "false";
            }
            var NYCMetroResult = FormulaHelper.GetBooleanResult(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.NYCMetroIf, shipRequest);
            if (NYCMetroResult)
            {
                loadRequest.ConsigneeAccessorials.NYCMetro = "true";
            }
            else
            {
                loadRequest.ConsigneeAccessorials.NYCMetro = "false";
            }

            // Taken straight from the string formula with no fallback, so an empty result is sent
            // as is.
            loadRequest.ConsigneeAccessorials.LimitedAccessType = FormulaHelper.GetStringResult(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials3.LimitedAccessType, shipRequest);
        }

        /// <summary>
        /// Sets the credentials and the reference numbers. Each reference starts from the
        /// shipment's own value and can be replaced by configuration, either as fixed text or as a
        /// formula.
        /// </summary>
        private void LoadBasicData()
        {
            // This is the only place the credentials enter the request; if this step fails, the
            // request goes out without them.
            loadRequest.AuthenticationData = authenticationData;
            loadRequest.Loadinfo.LoadID = "";
            loadRequest.Loadinfo.CustomerPO = shipRequest.ShipmentInformation.MultiPoNumber1;
            loadRequest.Loadinfo.InvoiceID = shipRequest.ShipmentInformation.MultiOrderId;
            loadRequest.Loadinfo.BillingID = shipRequest.ShipmentInformation.GLCode;

            // Fixed mode wins only when its text is not blank. For example, with IsFixedCustomerPO
            // set and CustomerPO "", the PO stays MultiPoNumber1.
            if (Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedCustomerPO && !string.IsNullOrWhiteSpace(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.CustomerPO))
            {
                loadRequest.Loadinfo.CustomerPO = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.CustomerPO;
            }
            else if (!Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedCustomerPO)
            {
                // In formula mode the setting is evaluated as a formula, and only a non-empty
                // result replaces the shipment's PO.
                string result = FormulaHelper.GetStringResult(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.CustomerPO, shipRequest);
                if (result != string.Empty)
                {
                    loadRequest.Loadinfo.CustomerPO = result;
                }
            }

            // Follows the same rules as CustomerPO: fixed text if not blank, otherwise a non-empty
            // formula result, otherwise MultiOrderId.
            if (Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedInvoiceID && !string.IsNullOrWhiteSpace(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.InvoiceID))
            {
                loadRequest.Loadinfo.InvoiceID = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.InvoiceID;
            }
            else if (!Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedInvoiceID)
            {
                string result = FormulaHelper.GetStringResult(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.InvoiceID, shipRequest);
                if (result != string.Empty)
                {
                    loadRequest.Loadinfo.InvoiceID = result;
                }
            }
        }

        /// <summary>
        /// Maps the shipment's freight pay-term code to the bill-to party. Empty, "SHP" and "CB"
        /// are prepaid to the default bill-to; "TP" bills a third party collect; "REC" bills the
        /// consignee collect. Any other code, including null (which matches no case, not even ""),
        /// throws, and CreateShipment logs the exception.
        /// </summary>
        private void LoadBillingData()
        {
            var payType = shipRequest.ShipmentInformation.CarrierFreightPayTerms;
            switch (payType)
            {
                // Prepaid leaves ShipType and the address at their defaults and relies on the
                // service's default bill-to.
                case "":
                case "SHP":
                case "CB":
                    {
                        loadRequest.BillTo.PayType = (int)PayTypes.Prepaid;
                        loadRequest.BillTo.UseDefaultBillTo = true;
                    }
                    break;
                // Third-party billing uses the third-party company and address from the shipment,
                // with the ship-to telephone as the contact phone.
                case "TP":
                    loadRequest.BillTo.ShipType = (int)ShipTypes.ThirdParty;
                    loadRequest.BillTo.PayType = (int)PayTypes.Collect;
                    loadRequest.BillTo.UseDefaultBillTo = false;
                    loadRequest.BillTo.ContactInfo.Phone = shipRequest.ShipTo.Telephone;

                    loadRequest.BillTo.Name = shipRequest.ShipmentInformation.ThirdPartyCompany;
                    loadRequest.BillTo.AddressInfo.LocationName = shipRequest.ShipmentInformation.ThirdPartyCompany;
                    loadRequest.BillTo.AddressInfo.Address1 = shipRequest.ShipmentInformation.ThirdPartyAddress1;
                    loadRequest.BillTo.AddressInfo.Address2 = shipRequest.ShipmentInformation.ThirdPartyAddress2;
                    loadRequest.BillTo.AddressInfo.City = shipRequest.ShipmentInformation.ThirdPartyCity;
                    loadRequest.BillTo.AddressInfo.State = shipRequest.ShipmentInformation.ThirdPartyState;
                    loadRequest.BillTo.AddressInfo.Zipcode = shipRequest.ShipmentInformation.ThirdPartyPostalCode;
                    loadRequest.BillTo.AddressInfo.CountryCode = shipRequest.ShipmentInformation.ThirdPartyCountry;
                    // ZIP trimming is done only when the third-party country is exactly "USA";
                    // other spellings such as "US" keep the full code.
                    if (loadRequest.BillTo.AddressInfo.CountryCode == "USA")
                    {
                        loadRequest.BillTo.AddressInfo.Zipcode = FixZipCode(loadRequest.BillTo.AddressInfo.Zipcode);
                    }

                    loadRequest.BillTo.ContactInfo.Email = FormulaHelper.GetStringResult(Config.Carrier.Banyan.SpecialService.FreightPaymentTerms.ContactEmail, shipRequest);

                    break;

                // Consignee billing reuses the ship-to company and address.
                case "REC":
                    loadRequest.BillTo.ShipType = (int)ShipTypes.Consignee;
                    loadRequest.BillTo.PayType = (int)PayTypes.Collect;
                    loadRequest.BillTo.UseDefaultBillTo = false;
                    loadRequest.BillTo.Name = shipRequest.ShipTo.Company;
                    loadRequest.BillTo.AddressInfo.LocationName = shipRequest.ShipTo.Company;
                    loadRequest.BillTo.AddressInfo.Address1 = shipRequest.ShipTo.Address1;
                    loadRequest.BillTo.AddressInfo.Address2 = shipRequest.ShipTo.Address2;
                    loadRequest.BillTo.AddressInfo.City = shipRequest.ShipTo.City;
                    loadRequest.BillTo.AddressInfo.State = shipRequest.ShipTo.StateProvinceCounty;
                    loadRequest.BillTo.AddressInfo.Zipcode = shipRequest.ShipTo.PostalCode;

                    var countryCode = shipRequest.ShipTo.CountryName.ToUpper();
                    // The bill-to country is fixed to "USA" here, so the ZIP below is always cut
                    // to five characters. CountryName is still upper-cased, so a null ship-to
                    // country throws.
                    loadRequest.BillTo.AddressInfo.CountryCode = "USA";
                    if (loadRequest.BillTo.AddressInfo.CountryCode == "USA")
                    {
                        loadRequest.BillTo.AddressInfo.Zipcode = FixZipCode(loadRequest.BillTo.AddressInfo.Zipcode);
                    }
                    loadRequest.BillTo.ContactInfo.Email = FormulaHelper.GetStringResult(Config.Carrier.Banyan.SpecialService.FreightPaymentTerms.ContactEmail, shipRequest);
                    break;

                // Unrecognised codes throw; CreateShipment catches this and logs "Load Billing
                // Data".
                default:
                    throw new Exception("Unknown PayType: " + payType);
            }

            // Runs after every branch: a blank phone, as in the prepaid and REC cases, falls back
            // to the ship-from telephone.
            if (string.IsNullOrWhiteSpace(loadRequest.BillTo.ContactInfo.Phone))
            {
                loadRequest.BillTo.ContactInfo.Phone = shipRequest.ShipFrom.Telephone;
            }
            // The email fallback to the ship-from address applies only to third-party billing.
            if (string.IsNullOrWhiteSpace(loadRequest.BillTo.ContactInfo.Email) && payType == "TP")
            {
                loadRequest.BillTo.ContactInfo.Email = shipRequest.ShipFrom.Email;
            }
        }

        /// <summary>
        /// Copies the ship-from party into the shipper section and takes dock hours and the pickup
        /// note from configuration.
        /// </summary>
        private void LoadShipperData()
        {
            loadRequest.Shipper.ContactInfo.ContactName = shipRequest.ShipFrom.Attention;
            loadRequest.Shipper.LocationName = shipRequest.ShipFrom.Company;
            loadRequest.Shipper.AddressInfo.LocationName = shipRequest.ShipFrom.Company;
            loadRequest.Shipper.ContactInfo.Phone = shipRequest.ShipFrom.Telephone;
            loadRequest.Shipper.ContactInfo.PhoneExt = shipRequest.ShipFrom.Ext;
            loadRequest.Shipper.CompanyName = shipRequest.ShipFrom.Company;
            loadRequest.Shipper.AddressInfo.Address1 = shipRequest.ShipFrom.Address1;
            loadRequest.Shipper.AddressInfo.Address2 = shipRequest.ShipFrom.Address2;
            loadRequest.Shipper.AddressInfo.City = shipRequest.ShipFrom.City;
            loadRequest.Shipper.AddressInfo.State = shipRequest.ShipFrom.StateProvinceCounty;
            loadRequest.Shipper.AddressInfo.Zipcode = shipRequest.ShipFrom.PostalCode;
            loadRequest.Shipper.ContactInfo.Email = shipRequest.ShipFrom.Email;
            // The country name is passed through unchanged, unlike the consignee, whose country is
            // upper-cased.
            loadRequest.Shipper.AddressInfo.CountryCode = shipRequest.ShipFrom.CountryName;
            DateTime _dt;
            _dt = new DateTime();


            // TryParse uses the current culture. A blank or unparseable setting leaves the dock
            // time at its default, and _dt is reused for all three times.
            if (DateTime.TryParse(Config.Carrier.Banyan.GeneralSetup.Dock.PickUpTime, out _dt))
            {
                loadRequest.Shipper.Dock.ShipmentDateTime = _dt;
            }
            if (DateTime.TryParse(Config.Carrier.Banyan.GeneralSetup.Dock.OpeningTime, out _dt))
            {
                loadRequest.Shipper.Dock.OpenTime = _dt;
            }
            if (DateTime.TryParse(Config.Carrier.Banyan.GeneralSetup.Dock.ClosingTime, out _dt))
            {
                loadRequest.Shipper.Dock.CloseTime = _dt;
            }

            loadRequest.Shipper.Dock.Name = Config.Carrier.Banyan.GeneralSetup.Dock.Name;
            // Fixed mode sends the configured text as is; otherwise the same setting is evaluated
            // as a formula against the shipment.
            if (Config.Carrier.Banyan.GeneralSetup.Instructions.IsFixedPickUp)
            {
                loadRequest.Shipper.Dock.Note = Config.Carrier.Banyan.GeneralSetup.Instructions.PickUp;
            }
            else
            {
                loadRequest.Shipper.Dock.Note = FormulaHelper.GetStringResult(Config.Carrier.Banyan.GeneralSetup.Instructions.PickUp, shipRequest);
            }
        }

        /// <summary>
        /// Copies the ship-to party into the consignee section and fills in fallbacks for a missing
        /// phone and contact name.
        /// </summary>
        private void LoadConsigneeData()
        {
            // ToUpper makes the "USA" check below case-insensitive, so "usa" also gets its ZIP
            // trimmed; a null CountryName throws here.
            var countryCode = shipRequest.ShipTo.CountryName.ToUpper();

            loadRequest.Consignee.ContactInfo.ContactName = shipRequest.ShipTo.Attention;
            loadRequest.Consignee.AddressInfo.LocationName = shipRequest.ShipTo.Company;
            loadRequest.Consignee.LocationName = shipRequest.ShipTo.Company;
            loadRequest.Consignee.CompanyName = shipRequest.ShipTo.Company;
            loadRequest.Consignee.AddressInfo.Address1 = shipRequest.ShipTo.Address1;
            loadRequest.Consignee.AddressInfo.Address2 = shipRequest.ShipTo.Address2;
            loadRequest.Consignee.AddressInfo.City = shipRequest.ShipTo.City;
            loadRequest.Consignee.AddressInfo.State = shipRequest.ShipTo.StateProvinceCounty;
            loadRequest.Consignee.AddressInfo.Zipcode = shipRequest.ShipTo.PostalCode;
            loadRequest.Consignee.AddressInfo.CountryCode = countryCode;
            // The null check is needed because FixZipCode reads Length and would throw on null.
            if ((loadRequest.Consignee.AddressInfo.CountryCode == "USA") && loadRequest.Consignee.AddressInfo.Zipcode != null)
            {
                loadRequest.Consignee.AddressInfo.Zipcode = FixZipCode(loadRequest.Consignee.AddressInfo.Zipcode);
            }
            loadRequest.Consignee.ContactInfo.Phone = shipRequest.ShipTo.Telephone;
            // The contact email is the ERP's first notification address formula, not a ship-to
            // field.
            loadRequest.Consignee.ContactInfo.Email = FormulaHelper.GetStringResult(Config.ERP.OrderOptions.EmailNotifications.EmailAddress1, shipRequest);

            loadRequest.Consignee.Dock.Name = "Receiving Dock";
            if (Config.Carrier.Banyan.GeneralSetup.Instructions.IsFixedDelivery)
            {
                loadRequest.Consignee.Dock.Note = Config.Carrier.Banyan.GeneralSetup.Instructions.Delivery;
            }
            else
            {
                loadRequest.Consignee.Dock.Note = FormulaHelper.GetStringResult(Config.Carrier.Banyan.GeneralSetup.Instructions.Delivery, shipRequest);
            }

            // The fallbacks run after all fields are set. A blank phone takes the ship-from
            // telephone, and a blank contact name becomes "Receiving".
            if (string.IsNullOrWhiteSpace(loadRequest.Consignee.ContactInfo.Phone))
            {
                loadRequest.Consignee.ContactInfo.Phone = shipRequest.ShipFrom.Telephone;
            }
            if (string.IsNullOrWhiteSpace(loadRequest.Consignee.ContactInfo.ContactName))
            {
                loadRequest.Consignee.ContactInfo.ContactName = "Receiving";
            }
        }

        /// <summary>
        /// Multi-line mode sends one product per package cached under "BanyanPackages". When that
        /// key is absent, or multi-line mode is off, a single product is built from configuration.
        /// </summary>
        private void LoadPackageData()
        {
            bool isMultiItemPackage = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsMultiLine;
            if (isMultiItemPackage)
            {
                // The cached list is filled elsewhere; this method only reads it.
                var banyanPackages = Config.EvlaViaCache.GetKey("BanyanPackages");
                if (banyanPackages != null)
                {
                    // If the cached value is not a List<BanyanPackage>, "as" gives null and the
                    // foreach throws, which CreateShipment logs. In that case no single-package
                    // fallback is added.
                    var banyanPackageList = banyanPackages.Value as List<BanyanPackage>;

                    foreach (var package in banyanPackageList)
                    {
                        AddProductData(package);
                    }
                    return;
                }
            }
            // Reached when multi-line mode is off or the cache key is missing.
            AddProductData(CreateSinglePackage());
        }

        /// <summary>
        /// Builds one package with quantity 1 from configuration settings and the order weight.
        /// </summary>
        private BanyanPackage CreateSinglePackage()
        {
            BanyanPackage banyanPackage = new BanyanPackage();
            banyanPackage.Qunatity = 1;

            if (!string.IsNullOrWhiteSpace(Config.Carrier.Banyan.GeneralSetup.APIOptions.PackageType))
            {
                // Enum.Parse matches the configured name against PackageTypes and throws if it is
                // not a member; the enum's integer value is sent as text.
                var packageType = (PackageTypes)Enum.Parse(typeof(PackageTypes), Config.Carrier.Banyan.GeneralSetup.APIOptions.PackageType);
                banyanPackage.PackageType = Convert.ToInt32(packageType).ToString();
            }

            if (Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription)
            {
                banyanPackage.Description = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.GoodsDescription;
                
            }
            else
            {
                banyanPackage.Description = FormulaHelper.GetStringResult(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.GoodsDescription, shipRequest);
            }
            banyanPackage.NMFC = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.NMFCSubClass;

            // The freight class is turned into an enum member name by adding "c" and dropping the
            // dot: "77.5" becomes "c775" and "100" becomes "c100".
            string fClass = Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.FreightClass;
            if (!string.IsNullOrWhiteSpace(fClass))
            {
                fClass = "c" + fClass.Replace(".", "");
            }
            // An empty FreightClass is not prefixed, so Enum.Parse throws. The whole package step
            // then fails and no product is added.
            var classVal = (FreightClasses)Enum.Parse(typeof(FreightClasses), fClass);
            banyanPackage.FreightClass = Convert.ToInt32(classVal).ToString();

            // Convert.ToInt32 produces a whole number. Any result of 1 or less, including 0, is
            // sent as "1", so a 0.4 weight becomes "1".
            var weight = Convert.ToInt32(shipRequest.ShipmentWeight);
            if (weight <= 1.0)
            {
                banyanPackage.Weight = "1";
            }
            else
            {
                banyanPackage.Weight = weight.ToString();
            }
            // When the order weight is not to be used, every single package is sent as weight "1",
            // overriding the value above.
            if (Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsUseOrderWeight == false)
            {
                banyanPackage.Weight = "1";
            }

            // Each dimension is set only if its setting parses as an integer; for example "12.5"
            // fails and that dimension is left unset.
            if (!string.IsNullOrWhiteSpace(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Length) && int.TryParse(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Length, out int length))
            {
                banyanPackage.Length = length.ToString();
            }

            if (!string.IsNullOrWhiteSpace(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Width) && int.TryParse(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Width, out int width))
            {
                banyanPackage.Width = width.ToString();
            }

            if (!string.IsNullOrWhiteSpace(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Height) && int.TryParse(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.Height, out int height))
            {
                banyanPackage.Height = height.ToString();
            }

            return banyanPackage;
        }

        /// <summary>
        /// Copies a package into a new Product and appends it to the request, so calling this once
        /// per package gives one product line each.
        /// </summary>
        private void AddProductData(BanyanPackage banyanPackage)
        {
            var weight = Convert.ToInt32(shipRequest.ShipmentWeight);
            Product product = new Product();
            product.Quantity = banyanPackage.Qunatity;
            product.PackageType = banyanPackage.PackageType;
            product.Description = banyanPackage.Description;
            product.NMFC = banyanPackage.NMFC;
            product.Class = banyanPackage.FreightClass;
            product.Weight = banyanPackage.Weight;
            product.Length = banyanPackage.Length;
            product.Width = banyanPackage.Width;
            product.Height = banyanPackage.Height;
            loadRequest.Products.Add(product);
        }

        /// <summary>
        /// Builds the single rate-service entry: service, equipment and package codes from
        /// configuration, the parcel count, extra pallet weight and the handling instructions.
        /// </summary>
        private void LoadShipmentData()
        {
            RateService rateService = new RateService();
            int palletWeight = 0;

            if (!string.IsNullOrWhiteSpace(Config.Carrier.Banyan.GeneralSetup.APIOptions.ServiceCode))
            {
                // As with PackageType, a configured name not in ServiceCodes (or EquipmentTypes
                // below) throws and skips the rest of this step.
                var serviceCode = (ServiceCodes)Enum.Parse(typeof(ServiceCodes), Config.Carrier.Banyan.GeneralSetup.APIOptions.ServiceCode);
                rateService.ServiceCode = Convert.ToInt32(serviceCode).ToString();
            }

            if (!string.IsNullOrWhiteSpace(Config.Carrier.Banyan.GeneralSetup.APIOptions.EquipmentType))
            {
                var equipmentType = (EquipmentTypes)Enum.Parse(typeof(EquipmentTypes), Config.Carrier.Banyan.GeneralSetup.APIOptions.EquipmentType);
                rateService.EquipmentType = Convert.ToInt32(equipmentType).ToString();
            }

            if (!string.IsNullOrWhiteSpace(Config.Carrier.Banyan.GeneralSetup.APIOptions.PackageType))
            {
                var packageType = (PackageTypes)Enum.Parse(typeof(PackageTypes), Config.Carrier.Banyan.GeneralSetup.APIOptions.PackageType);
                rateService.PackageType = Convert.ToInt32(packageType).ToString();
            }

            // ShippingQty stays unset when the shipment has no parcel count.
            if (shipRequest.NumberOfParcels != null)
            {
                rateService.ShippingQty = shipRequest.NumberOfParcels.Value.ToString();
            }

            palletWeight = 0;
            // A null setting also passes this check, but TryParse then returns false and leaves
            // palletWeight at 0. Any unparseable text gives 0 the same way.
            if (Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.PalletWeight != string.Empty)
            {
                int.TryParse(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.PalletWeight, out palletWeight);
            }
            // Multiplies the parcel count by the per-pallet weight, then divides by the number of
            // pounds in a kilogram. For example, 3 parcels × 40 = 120, and 120 / 2.20462262185 ≈
            // 54.43. The product is integer math before the division.
            rateService.AdditionalWeight = Convert.ToString(shipRequest.Parcels.Count * palletWeight / 2.20462262185);

            if (Config.Carrier.Banyan.GeneralSetup.Instructions.IsFixedHandling)
            {
                rateService.SpecialInstructions = Config.Carrier.Banyan.GeneralSetup.Instructions.Handling;
            }
            else
            {
                rateService.SpecialInstructions = FormulaHelper.GetStringResult(Config.Carrier.Banyan.GeneralSetup.Instructions.Handling, shipRequest);
            }

            // Only one rate service is added per call.
            loadRequest.RateServices.Add(rateService);
        }

        /// <summary>
        /// Maps a country to a three-letter code: "CANADA" or "CA" become "CAN", "MEXICO" or "MX"
        /// become "MEX", and everything else, including null and "US", becomes "USA". The
        /// comparison is case-sensitive.
        /// </summary>
        private static string FixCountry(string s)
        {
            var result = s;
            if (s == "CANADA" || s == "CA")
            {
                result = "CAN";
            }
            else if (s == "MEXICO" || s == "MX")
            {
                result = "MEX";
            }
            else
            {
                result = "USA";
            }

            return result;
        }

        /// <summary>
        /// Keeps the first five characters, turning "12345-6789" into "12345"; shorter codes are
        /// returned unchanged. The argument must not be null, because Length is read first.
        /// </summary>
        private string FixZipCode(string zipCode)
        {
            var result = zipCode;
            if (zipCode.Length >= 5)
            {
                result = zipCode.Substring(0, 5);
            }

            return result;
        }
    }
}

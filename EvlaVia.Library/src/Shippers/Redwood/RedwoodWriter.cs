/*
 * Builds a Redwood shipping order for one ShipRequest and posts it to the Redwood API.
 * CreateShipment stores the request and fills the redwood object with references, pickup and drop
 * stops, billing and items. It then runs the before-sending action formula and stops if the
 * request is cancelled. Otherwise it serializes the object to XML, logs it, and sends it as form
 * fields with the configured API key and process id, returning the service response. Items are
 * built by one of three strategies picked from the Redwood shipment options, and CreateItem
 * supplies the defaults every item starts from.
 */
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Cache;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;
using EvlaVia.Library;
using EvlaVia.Library.Shippers;
using EvlaVia.Library.Shippers.Redwood;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using EvlaViaDynaChangeRules.Models;
using EvlaVia.Expressions;
using EvlaVia.Common.Models.Redwood;

namespace EvlaVia.Library.Shippers.Redwood
{
	public class RedwoodWriter
	{
		/// <summary>
		/// The document built by this writer. References and stops are appended to it, so a second
		/// CreateShipment on the same instance adds to the earlier ones, while Items is replaced
		/// each time.
		/// </summary>
		private Common.Models.Redwood.RedwoodXml redwood = new Common.Models.Redwood.RedwoodXml();
		/// <summary>
		/// Set by CreateShipment; every loading and helper method reads it, so none of them can run
		/// before that call.
		/// </summary>
		ShipRequest shipRequest;
		/// <summary>
		/// Keeps line-item records from being inserted more than once per writer; they are inserted
		/// on the first CreateItem call made while line-item display is enabled.
		/// </summary>
		private bool isLTLDetailsInserted;

        /// <summary>
        /// Returns a failed response with a cancel message if the action formula leaves the request
        /// cancelled; otherwise returns whatever the HTTP helper produced for the post.
        /// </summary>
        internal ServiceResponse CreateShipment(ShipRequest shipRequest)
		{
            ServiceResponse response = new ServiceResponse();
            this.shipRequest = shipRequest;
			// Filled first, so the object attached as CarrierApiRequestModel and the one
			// serialized later are the complete document.
			LoadShipmentRequest();
			shipRequest.CarrierApiRequestModel = redwood;
			ActionFormulaHelper.Execute(ActionFormulaType.BeforeSendingShipmentRedwood, shipRequest);
			// A cancelled request returns before anything is serialized, logged or posted.
			if (shipRequest.IsCancelled)
			{
				response.Message = "Shipment is being canceled";
				response.IsSucceeded = false;
				return response;
			}

            string xml = "";
            // Serializes the same redwood instance that was attached to the request, after the
            // formula has run.
            XmlSerializer serializer = new XmlSerializer(typeof(RedwoodXml));
			using (var sw = new Helpers.Utf8StringWriter())
			{
				using (XmlWriter writer = XmlWriter.Create(sw))
				{
                    serializer.Serialize(writer, redwood);
                    xml = sw.ToString();
                }
			}

            // The request XML is logged under a name built from the request Id; for example, Id 42
            // gives RedwoodRequest-42.xml.
            LogHelper.LogRedwoodRequest("RedwoodRequest-" + shipRequest.Id.ToString() + ".xml", xml);

            HttpClient httpClient = new HttpClient();
            httpClient.Options.MediaType = "application/x-www-form-urlencoded";
            httpClient.Options.Headers.Add("x-api-key", Config.Carrier.Redwood.GeneralSetup.APIOptions.APIKey);

            // Redwood receives two form fields: process_id from configuration, and payload holding
            // the whole XML document.
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("process_id", Config.Carrier.Redwood.GeneralSetup.APIOptions.ProcessId);
            data.Add("payload",xml);
            response = httpClient.PostUrlEncodedParms(RedwoodUrlHelper.Url, "run/execute_process", data);

            LogHelper.LogRedwoodResponse(response.Message.ToString());
            return response;
        }

        /// <summary>
        /// LoadPackageData runs last, so item creation, which may write line-item records through
        /// CreateItem, happens after the references, stops and billing are in place.
        /// </summary>
        private void LoadShipmentRequest()
        {
            LoadBasicData();
            LoadStopsData();
            LoadBillingData();
            LoadPackageData();
        }

        private void LoadBasicData()
        {
            // Marks the order as a new one; the delivery number reference is the parent order's
            // OrderId.
            redwood.ShippingOrderRequest.Action = "add";
            redwood.ShippingOrderRequest.References.PrimaryReference.Type = "Delivery Number";
            redwood.ShippingOrderRequest.References.PrimaryReference.Text = shipRequest.ParentOrder.OrderId;

            // Seven typed references follow in a fixed order: PO Number comes from GetPONumber,
            // CompanyId from the shipment's Reference5, and PCId and SiteId from the license's
            // customer PC.
            redwood.ShippingOrderRequest.References.Reference.Add(new Reference() { type = "PO Number", Text = GetPONumber()});
            redwood.ShippingOrderRequest.References.Reference.Add(new Reference() { type = "Company", Text = shipRequest.ShipFrom.Company });
            redwood.ShippingOrderRequest.References.Reference.Add(new Reference() { type = "Sales Order", Text = shipRequest.ParentOrder.SalesOrder });
            redwood.ShippingOrderRequest.References.Reference.Add(new Reference() { type = "PCId", Text = Config.License.CustomerPC.Id.ToString() });
            redwood.ShippingOrderRequest.References.Reference.Add(new Reference() { type = "SiteId", Text = Config.License.CustomerPC.CustomerSiteId.ToString() });
            redwood.ShippingOrderRequest.References.Reference.Add(new Reference() { type = "CompanyId", Text = shipRequest.ShipmentInformation.Reference5});
            redwood.ShippingOrderRequest.References.Reference.Add(new Reference() { type = "Branch", Text = shipRequest.ParentOrder.Branch });
        }

        private void LoadStopsData()
        {
            SLShipFrom shipFrom = shipRequest.ShipFrom;
            ShipTo shipTo = shipRequest.ShipTo;

            // The pickup stop is built from the ship-from address and added before the drop stop;
            // the country fields carry country names, not ISO codes.
            Pickup pickup = new Pickup();
            pickup.LocationCode = shipRequest.SLCShipmentInformation.SiteId.ToString();
            pickup.LocationCode = shipRequest.SLCShipmentInformation.Warehouse;
            // Every pickup stop is flagged as non-residential.
            pickup.ResidentialIndicator = false;
            pickup.Name = shipFrom.Attention;
            pickup.Address1 = shipFrom.Address1;
            pickup.Address2 = shipFrom.Address2;
            pickup.City = shipFrom.City;
            pickup.State = shipFrom.StateProvinceCounty;
            pickup.PostalCode = shipFrom.PostalCode;
            pickup.Country = shipFrom.CountryName;
            pickup.ContactInformation.Name = shipFrom.Company;
            pickup.ContactInformation.Phone = shipFrom.Telephone;
            pickup.ContactInformation.Email = shipFrom.Email;
            redwood.ShippingOrderRequest.Stops.Add(pickup);

            // The drop stop is keyed by the ship-to Id and typed as a customer location; its Name
            // and its contact name both take the company.
            Drop drop = new Drop();
            drop.LocationCode = shipTo.Id.ToString();
            drop.LocationType = "Customer";
            drop.Name = shipTo.Company;
            drop.Address1 = shipTo.Address1;
            drop.Address2 = shipTo.Address2;
            drop.City = shipTo.City;
            drop.State = shipTo.StateProvinceCounty;
            drop.PostalCode = shipTo.PostalCode;
            drop.Country = shipTo.CountryName;
            drop.ContactInformation.Name = shipTo.Company;
            drop.ContactInformation.Phone = shipTo.Telephone;
            redwood.ShippingOrderRequest.Stops.Add(drop);
        }

        private void LoadBillingData()
        {
            ShipmentInformation shipmentInformation = shipRequest.ShipmentInformation;

            // Payment terms come from CarrierFreightPayTerms, and the bill-to address is filled
            // from the third-party fields for every shipment, not just for third-party billed
            // ones.
            redwood.ShippingOrderRequest.Billing.PaymentTerms = shipmentInformation.CarrierFreightPayTerms;
            redwood.ShippingOrderRequest.Billing.BillToAddress.LocationType = "Billing";
            redwood.ShippingOrderRequest.Billing.BillToAddress.Name = shipmentInformation.ThirdPartyCompany;
            redwood.ShippingOrderRequest.Billing.BillToAddress.Address1 = shipmentInformation.ThirdPartyAddress1;
            redwood.ShippingOrderRequest.Billing.BillToAddress.City = shipmentInformation.ThirdPartyCity;
            redwood.ShippingOrderRequest.Billing.BillToAddress.State = shipmentInformation.ThirdPartyState;
            redwood.ShippingOrderRequest.Billing.BillToAddress.PostalCode = shipmentInformation.ThirdPartyPostalCode;
            redwood.ShippingOrderRequest.Billing.BillToAddress.Country = shipmentInformation.ThirdPartyCountry;
            redwood.ShippingOrderRequest.Billing.BillToAddress.ContactInformation.Phone = shipmentInformation.ThirdPartyPhone;
        }

        /// <summary>
        /// Chooses how items are built. Without multi-order consolidation there is one item per
        /// order; with it, ClassNotAssignedByLineItem gives one item for the whole shipment and
        /// ConsolidateByClass gives one item per commodity line. Any other LTLCommodities value
        /// leaves Items as an empty list.
        /// </summary>
        private void LoadPackageData()
		{
            List<Item> items = new List<Item>();
            if (!Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsConsolidateMultiOrder)
            {
               DoNotConsolidateMultiOrder(items);
            }
            else if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.LTLCommodities == SwanLeapCommodities.ClassNotAssignedByLineItem.ToString())
            {
                DoNotConsolidateByClass(items);
            }
            else if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.LTLCommodities == SwanLeapCommodities.ConsolidateByClass.ToString())
            {
                ConsolidateByClass(items);
            }
            redwood.ShippingOrderRequest.Items = items;           
        }

        /// <summary>
        /// Builds one item per order, each starting from CreateItem's defaults.
        /// </summary>
        private void DoNotConsolidateMultiOrder(List<Item> items)
        {
            foreach (var order in shipRequest.Orders)
            {
                var item = CreateItem();
                // With alternate weight on, the weight is OrderCustom3 read as a whole number; if
                // it does not parse, the item keeps the default weight of 1, and no pallet weight
                // is added on this path.
                if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsUseAlternateWeight)
                {
                    
                    if (int.TryParse(order.OrderCustom3, out int weight))
                    {
                        item.Weight.Value = weight;
                    }
                }
                else
                {
                    // Otherwise the order weight is used when enabled and present, and pallet
                    // weight is added to the first item only, since items.Count is zero just for
                    // the first order. For example, 3 parcels and a PalletWeight of "40" add 120
                    // to the first item and nothing to the rest.
                    if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsUseOrderWeight && order.OrderWeight != null)
                    {
                        item.Weight.Value = Convert.ToInt32(order.OrderWeight);
                        int palletWeight = 0;
                        // A PalletWeight that does not parse leaves palletWeight at 0.
                        if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.PalletWeight != string.Empty)
                        {
                            int.TryParse(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.PalletWeight, out palletWeight);

                        }
                        item.Weight.Value += items.Count == 0 ? shipRequest.Parcels.Count * palletWeight : 0;
                    }
                }

                // OrderCustom1 overrides the quantity when it holds a valid integer, and
                // OrderCustom2 overrides the description when it is not blank.
                if (int.TryParse(order.OrderCustom1, out int quantity))
                {
                    item.Quantity.Value = quantity;
                }

                if (!string.IsNullOrWhiteSpace(order.OrderCustom2))
                {
                    item.Description = order.OrderCustom2;
                }

                // The freight class formula is evaluated once per order, against the request.
                item.FreightClass = FormulaHelper.GetStringResult(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.FreightClass, shipRequest);

                items.Add(item);
            }
        }

        /// <summary>
        /// Builds a single item for the whole shipment.
        /// </summary>
        private void DoNotConsolidateByClass(List<Item> items)
        {
            Item item = CreateItem();
            // When alternate weight is on and a rounded shipment weight exists, that weight is
            // converted to a whole number and no pallet weight is added. Otherwise the shipment
            // weight replaces the default of 1 only when order weight is enabled, and pallet
            // weight is added once per parcel. For example, a ShipmentWeight of 500, 2 parcels and
            // a PalletWeight of "50" give 600; with order weight off, the same case gives 1 + 100
            // = 101.
            if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsUseAlternateWeight && shipRequest.ShipmentInformation.ShipRoundedWeight != null)
            {
                item.Weight.Value = Convert.ToInt32(shipRequest.ShipmentInformation.ShipRoundedWeight.Value);
            }
            else
            {
                if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsUseOrderWeight)
                {
                    item.Weight.Value = Convert.ToInt32(shipRequest.ShipmentWeight);
                }
                int palletWeight = 0;
                if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.PalletWeight != string.Empty)
                {
                    int.TryParse(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.PalletWeight, out palletWeight);

                }
                item.Weight.Value += shipRequest.Parcels.Count * palletWeight;
            }
            item.FreightClass = FormulaHelper.GetStringResult(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.FreightClass, shipRequest);
            items.Add(item);
        }

        /// <summary>
        /// Builds one item per commodity order line across all orders, with the pallet total added
        /// to the first item.
        /// </summary>
        private void ConsolidateByClass(List<Item> items)
        {
            decimal qty = GetOrderQuantity();
            decimal palletWeight;
            palletWeight = default(decimal);

            // The pallet total is read from the cache key TotalPalletsWeight and is 0 when the key
            // is absent.
            EvlaViaCacheKeyValue valuePallet = Config.EvlaViaCache.GetKey("TotalPalletsWeight");
            if (valuePallet != null)
            {
                palletWeight = Convert.ToDecimal(valuePallet.Value);
            }

            foreach (Order order in shipRequest.Orders)
            {
                foreach(var detail in order.OrderDetails)
                {
                    if (!detail.IsCommodity)
                    {
                        continue;
                    }
                    string valueNmfcClass = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.ConsolidationClass;
                    double itemWeight = 0.0;
                    double shipQty = 0.0;
                    // An unparseable weight or quantity stays at 0, which makes that line's weight
                    // 0.
                    double.TryParse(detail.ItemWeight, out itemWeight);
                    double.TryParse(detail.ShipQty, out shipQty);
                    // Registers the current detail on the request under "OrderDetail" before this
                    // line's formulas are evaluated.
                    shipRequest.AddObjectAtCurrentIteration("OrderDetail", detail);
                    string nmfcClassCode = FormulaHelper.GetStringResult(valueNmfcClass, shipRequest);

                    string bolDescriptionOverride = string.Empty;
                    EvlaViaCacheKeyValue valueBool = Config.EvlaViaCache.GetKey("bol_description");
                    if (valueBool != null)
                    {
                        bolDescriptionOverride = valueBool.Value.ToString();
                    }

                    Item item = CreateItem();

                    item.FreightClass = FormulaHelper.GetStringResult(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.FreightClass, shipRequest);

                    string valueNMFC = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.NMFCSubClass;
                    item.NmfcCode = FormulaHelper.GetStringResult(valueNMFC, shipRequest);
                    // The weight is reset from CreateItem's default of 1 to 0 and stays 0 unless
                    // order weight is enabled. The item is added before its weight is set; because
                    // the list holds the same object, the later values still reach it.
                    item.Weight.Value = 0;
                    items.Add(item);
                    if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsUseOrderWeight)
                    {
                        // Line weight is unit weight times shipped quantity; for example, an
                        // ItemWeight of "12.5" and a ShipQty of "4" give 50, and the quantity
                        // becomes 4.
                        item.Weight.Value = Convert.ToInt32(item.Weight.Value + (itemWeight * shipQty));
                        item.Quantity.Value = Convert.ToInt32(shipQty);
                    }
                   
                }
            }
            // Guards the case where no line was a commodity, leaving no item to carry the pallet
            // weight.
            if (items.Count > 0)
            {
                items[0].Weight.Value += Convert.ToInt32(palletWeight);
            }
        }

        /// <summary>
        /// Creates an item with the defaults shared by all strategies: the configured description,
        /// a quantity from NumberOfParcels (1 when null), a weight of 1 LBS, and dimensions in
        /// inches.
        /// </summary>
        private Item CreateItem()
        {
            Item item = new Item();
            string packageType = "pallet";
            if (Config.Carrier.Redwood.GeneralSetup.APIOptions.PackageType != string.Empty)
            {
                packageType = Config.Carrier.Redwood.GeneralSetup.APIOptions.PackageType.ToLower();
            }

            // A fixed description is used verbatim; otherwise GoodsDescription is evaluated as a
            // formula against the request.
            if (Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription)
            {
                item.Description = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.GoodsDescription;
            }
            else
            {
                item.Description = FormulaHelper.GetStringResult(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.GoodsDescription, shipRequest);
            }

            item.Quantity.Value = shipRequest.ShipmentInformation.NumberOfParcels ?? 1;
            item.Quantity.Uom = "PCS";

            
            // Each dimension is added only if its setting parses as a whole number, in the order
            // height, length, width; a missing or non-numeric setting leaves that dimension out.
            if (int.TryParse(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.Height, out int height))
            {
                item.Dimensions.Dimension.Add(new Dimension() {Type = "Height", Value = height, Uom = "IN" });
            }
            if (int.TryParse(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.Length, out int length))
            {
                item.Dimensions.Dimension.Add(new Dimension() {Type = "Length", Value = length, Uom = "IN" });
            }
            if (int.TryParse(Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.Width, out int width))
            {
                item.Dimensions.Dimension.Add(new Dimension() { Type = "Width", Value = width, Uom = "IN" });
            }
            item.Weight.Value = 1;
            item.Weight.Uom = "LBS";

            // The first item created while line-item display is on triggers the insert of
            // line-item records; the flag keeps later items from inserting them again.
            if (Config.Carrier.Redwood.GeneralSetup.APIOptions.IsDisplayLineItems && !isLTLDetailsInserted)
            {
                LoadGoodsInformationList(item);
                isLTLDetailsInserted = true;
            }
            
            return item;
        }

        /// <summary>
        /// Collects one LTLDetail, tagged with the request Id, for each order line that is a
        /// commodity with a shipped quantity of at least 1, and inserts them all in one repository
        /// call.
        /// </summary>
        private void LoadGoodsInformationList(Item item)
        {
            List<LTLDetail> ltlDetails = new List<LTLDetail>();
            List<Item> items = new List<Item>();
            foreach (Order order in shipRequest.Orders)
            {
                foreach (var detail in order.OrderDetails)
                {
                    var ltlDetail = new LTLDetail();

                    ltlDetail.ShipRequest_Id = shipRequest.Id;
                    
                    Item item2 = new Item();
                
                    decimal quantityShipped;
                    quantityShipped = default(decimal);
                    // Lines whose ShipQty does not parse or is below 1, such as "0.5", are
                    // skipped.
                    if (!decimal.TryParse(detail.ShipQty, out quantityShipped))
                    {
                        continue;

                    }
                    if (quantityShipped < 1)
                    {
                        continue;
                    }

                    if (!detail.IsCommodity)
                    {
                        continue;
                    }

                    ltlDetails.Add(ltlDetail);
                }
            }
            // The insert runs even when no line qualified, in which case it receives an empty
            // list.
            LTLDetailRepository rep = new LTLDetailRepository();
            rep.Insert(ltlDetails);
        }

        /// <summary>
        /// Adds a single empty handling unit to the document.
        /// </summary>
        private void LoadHandlingUnits()
        {
            HandlingUnit handling = new HandlingUnit();
            redwood.ShippingOrderRequest.HandlingUnits.Add(handling);
        }

        /// <summary>
        /// Uses CustomerPO as it stands when marked fixed and otherwise evaluates it as a formula;
        /// a blank result falls back to the parent order's PoNumber1.
        /// </summary>
        private string GetPONumber()
        {
            string poNumber = Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.CustomerPO;
            if (!Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsFixedCustomerPO)
            {
                poNumber = FormulaHelper.GetStringResult(poNumber, shipRequest);
            }

            if (string.IsNullOrWhiteSpace(poNumber))
            {
                poNumber = shipRequest.ParentOrder.PoNumber1;
            }
            return poNumber;
        }

        /// <summary>
        /// Sums ShipQty over every line of every order, counting a value that does not parse as 0;
        /// for example, "2", "abc" and "3.5" give 5.5.
        /// </summary>
        private decimal GetOrderQuantity()
        {

            decimal qty;
            qty = default(decimal);
            foreach (Order order in shipRequest.Orders)
            {
                foreach(var detail in order.OrderDetails)
                {
                    decimal detailQty;
                    detailQty = default(decimal);
                    decimal.TryParse(detail.ShipQty, out detailQty);
                    qty += detailQty;
                }   
            }
            return qty;
        }

    }
}

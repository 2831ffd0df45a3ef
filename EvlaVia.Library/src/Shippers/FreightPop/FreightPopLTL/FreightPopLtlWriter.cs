/*
 * Builds one LTL order-import request from a ship request and posts it to the remote shipping API.
 * CreateShipment stores the request and runs the Load* steps, which fill the shared
 * importOrderRequest field in place: basic data, shipper, items, consignee and accessorials. It
 * then asks the shipment endpoint whether the order id has already shipped, and picks the order
 * number from that answer. Next it attaches the one-element import list to the ship request and
 * runs the before-completion action formula, which can cancel the request. Item building follows
 * configuration: one item per order, one item for the whole shipment, or one item per commodity
 * line, each starting from CreateItem's defaults. The fields keep their values across calls, so
 * Items grows through AddRange and isLTLDetailsInserted stays true after its first use.
 */
using Newtonsoft.Json;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.FreightPop;
using EvlaVia.Common.Models.FreightPop.GetShipment;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Library.Shippers.FreightPop.FreightPopLTL
{
    internal class FreightPopLTLWriter
    {
        /// <summary>
        /// Request body filled in place by every Load* method and sent as the only element of the
        /// import list.
        /// </summary>
        private ImportOrder importOrderRequest = new ImportOrder();
        /// <summary>
        /// Assigned first thing in CreateShipment; every loader reads it, so none of them may run
        /// before that assignment.
        /// </summary>
        private ShipRequest shipRequest;
        private ShipRequestRepository shipRequestRepository = new ShipRequestRepository();
        /// <summary>
        /// Limits the writing of commodity detail rows to once per writer, although CreateItem runs
        /// once per order or per commodity line.
        /// </summary>
        private bool isLTLDetailsInserted;

        /// <summary>
        /// Returns null when an action formula cancels the request, a code-300 response when both
        /// candidate order numbers have already shipped, and otherwise the result of the import
        /// POST.
        /// </summary>
        internal ShipmentResponse CreateShipment(ShipRequest shipRequest, string token)
        {
            this.shipRequest = shipRequest;
            // Loading comes before the lookup; no loader reads OrderNumber, which is set only by
            // the code below.
            LoadShipmentRequest();

            var importOrders = new List<ImportOrder>();

            // When this lookup fails or returns anything other than 200, the else branch uses the
            // plain order id with no further check.
            var resultGetShipment = ApiClient.GetJson<GetShipmentResponse>(FreightPopLTLUrlHelper.Url, $"shipment/getShipment/V3?id={shipRequest.ParentOrder.OrderId}&type={"4"}", token, false, false);
            if (resultGetShipment != null && resultGetShipment.Code == 200)
            {
                importOrderRequest.OrderNumber = shipRequest.ParentOrder.OrderId;
                var data = new List<Data>();
                foreach (var item in resultGetShipment.Data)
                {
                    // Any entry whose JSON text contains "Error" anywhere is skipped; the others
                    // are deserialized with Json.NET into Data.
                    if (item.ToString().Contains("Error"))
                    {
                        continue;
                    }
                    var shipData = JsonConvert.DeserializeObject<Data>(item.ToString());
                    data.Add(shipData);
                }

                // Only the first parsed entry decides. For example, if order "A100" is already
                // shipped, the new number becomes "A100_" plus six digits for the local month, day
                // and year.
                if (data.FirstOrDefault() != null && data.FirstOrDefault().Status == "Shipped")
                {
                    // Uses local time here, while the ship-date fallback in LoadBasicData uses
                    // UTC.
                    importOrderRequest.OrderNumber = shipRequest.ParentOrder.OrderId + "_" + $"{DateTime.Now:MMddyy}";

                    // A second lookup with the suffixed number. A retry on the same day after that
                    // one has shipped stops with code 300, while a retry on a later day gets a
                    // fresh suffix and goes ahead.
                    resultGetShipment = ApiClient.GetJson<GetShipmentResponse>(FreightPopLTLUrlHelper.Url, $"shipment/getShipment/V3?id={importOrderRequest.OrderNumber}&type={"4"}", token, false, false);
                    if (resultGetShipment != null && resultGetShipment.Code == 200)
                    {
                        data = new List<Data>();
                        foreach (var item in resultGetShipment.Data)
                        {
                            if (item.ToString().Contains("Error"))
                            {
                                continue;
                            }
                            var shipData = JsonConvert.DeserializeObject<Data>(item.ToString());
                            data.Add(shipData);
                        }

                        if (data.FirstOrDefault() != null && data.FirstOrDefault().Status == "Shipped")
                        {
                            return new ShipmentResponse()
                            {
                                Code = 300,
                                Message = $"Order # {importOrderRequest.OrderNumber} has been already created."
                            };
                        }
                    }
                }
            }
            else
            {
                importOrderRequest.OrderNumber = shipRequest.ParentOrder.OrderId;
            }

            // The import list always holds exactly this one request.
            importOrders.Add(importOrderRequest);
            // The list is placed on the ship request before the action formula runs, so the
            // formula can see and change the body that gets posted.
            shipRequest.CarrierApiRequestModel = importOrders;
            ActionFormulaHelper.Execute(ActionFormulaType.BeforeCompletingShipRequest, shipRequest, null);

            // Cancelled requests are never posted; callers must handle the null return.
            if (shipRequest.IsCancelled) return null;

            // Blocks on the task's Result until the POST completes.
            return ApiClient.PostFreightPOPJson<List<ImportOrder>, ShipmentResponse>(FreightPopLTLUrlHelper.Url, "order/importOrder/V3", importOrders, token).Result;
        }

        private void LoadShipmentRequest()
        {
            LoadBasicData();
            LoadShipperAddress();
            LoadPackageData();
            LoadConsigneeAddress();
            LoadAdditionalDetails();
        }

        private void LoadBasicData()
        {
            // For the "Rate Shop" service, no carrier is set on the request. Any other service
            // name must hold an underscore. For example, "ABC_Standard" gives the carrier name
            // "ABC" and the service name "Standard".
            if (shipRequest.CarrierService.ServiceName != "Rate Shop")
            {
                importOrderRequest.Carrier = new Common.Models.FreightPop.Carrier();
                // ServiceCode and ApiServiceId must be integer strings; Convert.ToInt32 throws a
                // FormatException on other text and returns 0 for null.
                importOrderRequest.Carrier.Id = Convert.ToInt32(shipRequest.ShipmentInformation.ServiceCode);
                var serviceNameList = shipRequest.CarrierService.ServiceName.Split('_');
                importOrderRequest.Carrier.Name = serviceNameList[0];
                importOrderRequest.Carrier.Service.Id = Convert.ToInt32(shipRequest.CarrierService.ApiServiceId);
                importOrderRequest.Carrier.Service.Name = serviceNameList[1];
            }

            // An empty or unparseable ship date falls back to the current UTC time.
            if (DateTime.TryParse(shipRequest.ShipmentInformation.ShipDate, out DateTime res))
            {
                importOrderRequest.ShipDate = res;
            }
            else
            {
                importOrderRequest.ShipDate = DateTime.UtcNow;
            }

            importOrderRequest.IncludeReturnLabel = false;
            // Blank or whitespace references are sent as empty strings, never as null.
            importOrderRequest.Reference1 = string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.Reference1) ? "" : shipRequest.ShipmentInformation.Reference1;
            importOrderRequest.Reference2 = string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.Reference2) ? "" : shipRequest.ShipmentInformation.Reference2;
            importOrderRequest.Reference3 = string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.Reference3) ? "" : shipRequest.ShipmentInformation.Reference3;
            importOrderRequest.Reference4 = string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.Reference4) ? "" : shipRequest.ShipmentInformation.Reference4;
            importOrderRequest.Reference5 = string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.Reference5) ? "" : shipRequest.ShipmentInformation.Reference5;

            // A non-blank GL code takes precedence over the configured Reference6 formula.
            if (!string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.GLCode))
            {
                importOrderRequest.Reference6 = shipRequest.ShipmentInformation.GLCode;
            }
            else
            {
                importOrderRequest.Reference6 = FormulaHelper.GetStringResult(Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference6, shipRequest);
            }

            // A null pay-terms value gives 0, and non-numeric text throws. Terms other than 1 and
            // 3 leave ThirdPartyAccountInfo unset.
            importOrderRequest.PaymentTerm = Convert.ToInt32(shipRequest.ShipmentInformation.CarrierFreightPayTerms);

            // The append-then-TrimEnd pattern yields either an empty string or the single trimmed
            // first ASN address; LoadConsigneeAddress builds the consignee email the same way.
            var aSN = shipRequest.ASN;
            var email = "";
            if (!string.IsNullOrWhiteSpace(aSN.EmailAddress1)) email += aSN.EmailAddress1.Trim() + ",";
            email = email.TrimEnd(',');

            // Term 1 takes the billing party from the ship-to address and the ASN email.
            if (importOrderRequest.PaymentTerm == 1)
            {
                importOrderRequest.ThirdPartyAccountInfo = new Common.Models.FreightPop.ThirdPartyAccountInfo();
                var param = importOrderRequest.ThirdPartyAccountInfo;
                var shipTo = shipRequest.ShipTo;
                param.AccountNumber = shipTo.CustomerNumber;
                param.Address = shipTo.Address1;
                param.City = shipTo.City;
                param.Country = shipTo.CountryCodeIso;
                param.Email = email;
                param.Name = shipTo.Company;
                param.Phone = shipTo.Telephone;
                param.State = shipTo.StateProvinceCounty;
                param.Zip = shipTo.PostalCode;

                // An invalid or empty email is replaced by a fixed fallback address.
                if (!Utils.IsEmailValid(param.Email))
                {
                    param.Email = "test@test.com";
                }
            }
            else if (importOrderRequest.PaymentTerm == 3)
            {
                importOrderRequest.ThirdPartyAccountInfo = new Common.Models.FreightPop.ThirdPartyAccountInfo();
                var param = importOrderRequest.ThirdPartyAccountInfo;
                var shipmentInformation = shipRequest.ShipmentInformation;
                param.AccountNumber = shipmentInformation.FreightPayAccount;
                param.Address = shipmentInformation.ThirdPartyAddress1;
                param.City = shipmentInformation.ThirdPartyCity;
                param.Country = shipmentInformation.ThirdPartyCountry;
                param.Name = shipmentInformation.ThirdPartyCompany;
                param.Phone = shipmentInformation.ThirdPartyPhone;
                param.State = shipmentInformation.ThirdPartyState;
                param.Zip = shipmentInformation.ThirdPartyPostalCode;

                // A missing phone falls back to the ship-from phone, and a missing country falls
                // back to "US".
                if (string.IsNullOrWhiteSpace(param.Phone))
                {
                    param.Phone = shipRequest.ShipFrom.Telephone;
                }
                if (string.IsNullOrWhiteSpace(param.Country))
                {
                    param.Country = "US";
                }
                if (!Utils.IsEmailValid(param.Email))
                {
                    param.Email = "test@test.com";
                }
                // Runs after the blank-country fallback. Only the exact spellings "United States"
                // and "USA" are mapped to "US"; any other value passes through unchanged.
                if(param.Country == "United States" || param.Country == "USA")
                {
                    param.Country = "US";
                }
            }
        }

        private void LoadPackageData()
        {
            var items = new List<Item>();

            // Without multi-order consolidation, each order gets its own item. Otherwise the
            // LTLCommodities setting decides, and a value that matches neither enum name adds no
            // items.
            if (!Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsConsolidateMultiOrder)
            {
                DoNotConsolidateMultiOrder(items);
            }
            else if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.LTLCommodities == SwanLeapCommodities.ClassNotAssignedByLineItem.ToString())
            {
                DoNotConsolidateByClass(items);
            }
            else if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.LTLCommodities == SwanLeapCommodities.ConsolidateByClass.ToString())
            {
                ConsolidateByClass(items);
            }
            // Appends to whatever Items already holds rather than replacing it.
            importOrderRequest.Items.AddRange(items);
        }

        /// <summary>
        /// Produces one item per order. The weight comes from OrderCustom3 when alternate weight is
        /// on, or else from the order weight plus pallet weight per parcel. If neither applies, or
        /// OrderCustom3 does not parse, the item keeps CreateItem's placeholder weight of 1.
        /// </summary>
        private void DoNotConsolidateMultiOrder(List<Item> items)
        {
            foreach (var order in shipRequest.Orders)
            {
                var item = CreateItem();

                if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsUseAlternateWeight)
                {
                    if (double.TryParse(order.OrderCustom3, out double result))
                    {
                        item.Weight = result;
                    }
                }
                else if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsUseOrderWeight && order.OrderWeight.HasValue)
                {
                    item.Weight = Convert.ToDouble(order.OrderWeight);
                    // An empty or non-numeric PalletWeight leaves palletWeight at 0.
                    int.TryParse(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.PalletWeight, out int palletWeight);
                    // For example, an order weight of 480.4 with PalletWeight "40" and 2 parcels
                    // gives 480.4 + 80 = 560.4, which rounds to 560.
                    item.Weight += shipRequest.Parcels.Count * palletWeight;
                }
                // Math.Round rounds ties to even by default, so 560.5 becomes 560.
                item.Weight = Math.Round(item.Weight, 0);

                // OrderCustom1 replaces the parcel-count quantity only when it is an integer, and
                // OrderCustom2 replaces the description only when it is not blank.
                if (int.TryParse(order.OrderCustom1, out int quantity))
                {
                    item.Quantity = quantity;
                }
                if (!string.IsNullOrWhiteSpace(order.OrderCustom2))
                {
                    item.Description = order.OrderCustom2;
                }

                var freightClass = FormulaHelper.GetNullableDoubleResult(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.FreightClass, shipRequest, null);

                // A null class result leaves the item's freight class at its default.
                if (freightClass.HasValue)
                {
                    item.FreightClass = freightClass.Value;
                }

                if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsIncludeInnerCases)
                {
                    CreateInnerPieces(order, item);
                }

                items.Add(item);
            }
        }

        /// <summary>
        /// Produces one item for the whole shipment. Pallet weight is added even when order weight
        /// is off, on top of the placeholder 1. For example, with PalletWeight "50" and 3 parcels
        /// the weight is 1 + 150 = 151. Unlike the per-order path, this weight is not rounded.
        /// </summary>
        private void DoNotConsolidateByClass(List<Item> items)
        {
            var item = CreateItem();
            // A rounded weight is used only when alternate weight is on and the value is present;
            // pallet weight is not added on this path.
            if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsUseAlternateWeight && shipRequest.ShipmentInformation.ShipRoundedWeight != null)
            {
                item.Weight = shipRequest.ShipmentInformation.ShipRoundedWeight.Value;
            }
            else
            {
                if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsUseOrderWeight)
                {
                    item.Weight = Convert.ToDouble(shipRequest.ShipmentWeight);
                }
                int palletWeight = 0;
                // A null PalletWeight passes this check, but TryParse then fails and the value
                // stays 0.
                if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.PalletWeight != string.Empty)
                {
                    int.TryParse(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.PalletWeight, out palletWeight);
                }
                item.Weight += shipRequest.Parcels.Count * palletWeight;
            }
            var freightClass = FormulaHelper.GetNullableDoubleResult(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.FreightClass, shipRequest, null);

            if (freightClass.HasValue)
            {
                item.FreightClass = freightClass.Value;
            }

            items.Add(item);
        }

        /// <summary>
        /// Builds an item with the shared configured defaults. Callers overwrite or add to its
        /// weight, quantity and class.
        /// </summary>
        private Item CreateItem()
        {
            var item = new Item();

            var type = "pallet";
            if (Config.Carrier.FreightPop.GeneralSetup.APIOptions.PackageType != string.Empty)
            {
                type = Config.Carrier.FreightPop.GeneralSetup.APIOptions.PackageType.ToLower();
            }

            item.Unit = 2;

            if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription)
            {
                item.Description = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.GoodsDescription;
            }
            else
            {
                // When the description is not fixed, GoodsDescription is evaluated as a formula
                // against the ship request.
                item.Description = FormulaHelper.GetStringResult(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.GoodsDescription, shipRequest);
            }
            // Falls back to one piece when the parcel count is null.
            item.Quantity = shipRequest.ShipmentInformation.NumberOfParcels ?? 1;

            // A dimension that does not parse is left at the Item default.
            if (double.TryParse(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.Height, out double result))
            {
                item.Height = result;
            }

            if (double.TryParse(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.Length, out result))
            {
                item.Length = result;
            }

            if (double.TryParse(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.Width, out result))
            {
                item.Width = result;
            }

            // Placeholder weight that each caller replaces or adds to.
            item.Weight = 1;
            // The configured type is lower-cased before lookup; an empty or unknown type maps to
            // the pallet code.
            item.PackageType = GetPackageType(Config.Carrier.FreightPop.GeneralSetup.APIOptions.PackageType.ToLower());

            // Only the first item created while line display is on triggers the write of commodity
            // detail rows.
            if (Config.Carrier.FreightPop.GeneralSetup.APIOptions.IsDisplayLineItems && !isLTLDetailsInserted)
            {
                LoadGoodsInformationList(item);
                isLTLDetailsInserted = true;
            }

            return item;
        }

        /// <summary>
        /// The item always receives a new empty InnerPieces list, even when OrderCustom4 is blank,
        /// not an integer, or not positive. Only a positive integer adds a single box piece with
        /// that quantity.
        /// </summary>
        private void CreateInnerPieces(Order order, Item item)
        {
            item.InnerPieces = new List<InnerPieces>();
            var innerPiece = new InnerPieces();

            int quantity = 0;
            if (string.IsNullOrWhiteSpace(order.OrderCustom4) || !int.TryParse(order.OrderCustom4, out quantity))
            {
                return;
            }
            else
            {
                if (quantity <= 0)
                {
                    return;
                }

                innerPiece.PackageType = 2; // Box
                innerPiece.Quantity = quantity;

                item.InnerPieces.Add(innerPiece);
            }
        }

        /// <summary>
        /// Writes one LTLDetail row, carrying the ship request id, for each order line whose
        /// ShipQty parses to at least 1 and that is marked as a commodity. Insert is called even
        /// when no line qualifies.
        /// </summary>
        private void LoadGoodsInformationList(Item item)
        {
            var lTLDetails = new List<LTLDetail>();
            var goodsInformationList = new List<Item>();

            foreach (var order in shipRequest.Orders)
            {
                foreach (var line in order.OrderDetails)
                {
                    var lTLDetail = new LTLDetail();
                    lTLDetail.ShipRequest_Id = shipRequest.Id;

                    var goodsInformation = new Item();
                    decimal quantity = 0;
                    // For example, "abc" fails to parse and "0.5" parses but is below 1; both
                    // lines are skipped.
                    if (!decimal.TryParse(line.ShipQty, out quantity))
                    {
                        continue;
                    }
                    else
                    {
                        if (quantity < 1)
                        {
                            continue;
                        }
                        if (!line.IsCommodity)
                        {
                            continue;
                        }
                        lTLDetails.Add(lTLDetail);
                    }
                }
            }

            var lTLDetailRepository = new LTLDetailRepository();
            lTLDetailRepository.Insert(lTLDetails);
        }

        /// <summary>
        /// Produces one item per commodity line. The pallet weight read from the cache is added
        /// once, to the first item only. For example, lines of 10 x 3 and 2.5 x 4 with order weight
        /// on and a pallet weight of 45 give items of 75 and 10.
        /// </summary>
        private void ConsolidateByClass(List<Item> items)
        {
            var orderQuantity = GetOrderQuantity();

            var palletWeight = 0M;
            var pWeightKey = Config.EvlaViaCache.GetKey("TotalPalletsWeight");

            // When the cache has no "TotalPalletsWeight" key, the pallet weight stays 0.
            if (pWeightKey != null)
            {
                palletWeight = Convert.ToDecimal(pWeightKey.Value);
            }

            foreach (var order in shipRequest.Orders)
            {
                foreach (var line in order.OrderDetails)
                {
                    if (!line.IsCommodity)
                    {
                        continue;
                    }

                    var nmfc = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.ConsolidationClass;

                    double weight = 0;
                    double quantity = 0;
                    // A weight or quantity that does not parse counts as 0, giving that line's
                    // item a weight of 0.
                    double.TryParse(line.ItemWeight, out weight);
                    double.TryParse(line.ShipQty, out quantity);

                    // Sets this line as the current "OrderDetail" before CreateItem and the
                    // freight-class formula run, so formulas evaluated for this item can refer to
                    // the line.
                    shipRequest.AddObjectAtCurrentIteration("OrderDetail", line, EvlaViaEntityType.EvlaVia);

                    var nmfcDescription = FormulaHelper.GetStringResult(nmfc, shipRequest);

                    var desc = string.Empty;
                    var bolDescription = Config.EvlaViaCache.GetKey("bol_description");
                    if (bolDescription != null)
                    {
                        desc = bolDescription.Value.ToString();
                    }

                    var item = CreateItem();
                    var freightClass = FormulaHelper.GetNullableDoubleResult(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.FreightClass, shipRequest, null);

                    if (freightClass.HasValue)
                    {
                        item.FreightClass = freightClass.Value;
                    }

                    var subNmfc = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.NMFCSubClass;
                    // Resets CreateItem's placeholder of 1. With order weight off, the item
                    // therefore weighs 0 and keeps the parcel-count quantity.
                    item.Weight = 0;
                    items.Add(item);

                    if (Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsUseOrderWeight)
                    {
                        item.Weight = Math.Round(item.Weight + (weight * quantity), 0);
                        // Convert.ToInt32 on a double rounds ties to even, so a quantity of 2.5
                        // becomes 2.
                        item.Quantity = Convert.ToInt32(quantity);
                    }
                }
            }
            // If no line is a commodity, the list stays empty and the pallet weight is dropped.
            if (items.Count > 0)
            {
                items[0].Weight += Convert.ToDouble(palletWeight);
            }
        }

        /// <summary>
        /// Sums ShipQty over every line of every order, including non-commodity lines; a value that
        /// does not parse adds 0.
        /// </summary>
        private decimal GetOrderQuantity()
        {
            var totalQuantity = 0M;
            foreach (var order in shipRequest.Orders)
            {
                foreach (var line in order.OrderDetails)
                {
                    var lineQuantity = 0M;
                    decimal.TryParse(line.ShipQty, out lineQuantity);
                    totalQuantity += lineQuantity;
                }
            }

            return totalQuantity;
        }

        /// <summary>
        /// Matches only exact lower-case names, so "truckload 26 ft" needs that exact spacing. Any
        /// unmatched or empty name falls to the default, which equals the "pallet" code.
        /// </summary>
        private int GetPackageType(string type)
        {
            var packageType = 12;
            switch (type)
            {
                case "barrel":
                    packageType = 1;
                    break;
                case "box":
                    packageType = 2;
                    break;
                case "bundle":
                    packageType = 3;
                    break;
                case "container":
                    packageType = 4;
                    break;
                case "crate":
                    packageType = 5;
                    break;
                case "dhl express envelope":
                    packageType = 6;
                    break;
                case "fedex envelope":
                    packageType = 7;
                    break;
                case "fedex parcel":
                    packageType = 8;
                    break;
                case "flatbed":
                    packageType = 9;
                    break;
                case "intermodal":
                    packageType = 10;
                    break;
                case "pail":
                    packageType = 11;
                    break;
                case "pallet":
                    packageType = 12;
                    break;
                case "truckload":
                    packageType = 13;
                    break;
                case "ups envelope":
                    packageType = 14;
                    break;
                case "ups parcel":
                    packageType = 15;
                    break;
                case "truckload 26 ft":
                    packageType = 16;
                    break;
                default:
                    break;
            }

            return packageType;
        }

        /// <summary>
        /// Copies the ship-from address into the shipper block. CompanyId comes from a configured
        /// formula unless the GL code overrides it.
        /// </summary>
        private void LoadShipperAddress()
        {
            var shipFrom = shipRequest.ShipFrom;
            var shipperAddress = importOrderRequest.ShipperAddress;

            shipperAddress.AttentionTo = shipFrom.Attention;
            shipperAddress.City = shipFrom.City;
            shipperAddress.Company = shipFrom.Company;
            shipperAddress.Country = shipFrom.CountryCodeIso;
            // A null email stays null; otherwise surrounding spaces are removed.
            shipperAddress.Email = shipFrom.Email?.Trim();
            shipperAddress.State = shipFrom.StateProvinceCounty;
            shipperAddress.Phone = shipFrom.Telephone;
            shipperAddress.Street1 = shipFrom.Address1;
            shipperAddress.Street2 = shipFrom.Address2;
            shipperAddress.Zip = shipFrom.PostalCode;
            shipperAddress.CompanyId = FormulaHelper.GetStringResult(Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.CompanyId, shipRequest);

            var glCode = shipRequest.ShipmentInformation.GLCode;
            // Splits on every hyphen. For example, "Shipper-123" sets CompanyId to "123",
            // "Shipper-12-34" gives only "12", and "Consignee-9" keeps the formula result.
            var glCodeList = (glCode ?? string.Empty).Split('-');
            if (glCodeList.Length > 1)
            {
                if (glCodeList[0] == "Shipper")
                {
                    shipperAddress.CompanyId = glCodeList[1];
                }
            }

            // Only the exact text "United States" is mapped to "US" here; "USA" is not.
            if (shipperAddress.Country == "United States")
            {
                shipperAddress.Country = "US";
            }
        }

        /// <summary>
        /// Fills the consignee block from the ship-to address and the first ASN email. CompanyId is
        /// set only when the GL code starts with the "Consignee" segment, and is otherwise left
        /// untouched.
        /// </summary>
        private void LoadConsigneeAddress()
        {
            var aSN = shipRequest.ASN;
            var email = "";
            if (!string.IsNullOrWhiteSpace(aSN.EmailAddress1)) email += aSN.EmailAddress1.Trim() + ",";
            email = email.TrimEnd(',');

            var shipTo = shipRequest.ShipTo;
            var consigneeAddress = importOrderRequest.ConsigneeAddress;

            consigneeAddress.AttentionTo = shipTo.Attention;
            consigneeAddress.City = shipTo.City;
            consigneeAddress.Company = shipTo.Company;
            consigneeAddress.Country = shipTo.CountryCodeIso;
            consigneeAddress.Email = email;
            consigneeAddress.State = shipTo.StateProvinceCounty;
            consigneeAddress.Phone = shipTo.Telephone;
            consigneeAddress.Street1 = shipTo.Address1;
            consigneeAddress.Street2 = shipTo.Address2;
            consigneeAddress.Zip = shipTo.PostalCode;

            var glCode = shipRequest.ShipmentInformation.GLCode;
            var glCodeList = (glCode ?? string.Empty).Split('-');
            if (glCodeList.Length > 1)
            {
                if (glCodeList[0] == "Consignee")
                {
                    consigneeAddress.CompanyId = glCodeList[1];
                }
            }

            if (consigneeAddress.Country == "United States")
            {
                consigneeAddress.Country = "US";
            }
        }

        /// <summary>
        /// Adds one product detail per order whose OrderCustom4 is a positive integer, numbering
        /// PackageId only over those orders. For example, orders with "3", "" and "2" get ids "1"
        /// and "2".
        /// </summary>
        private void LoadProductDetails()
        {
            var packageId = 1;
            foreach (var order in shipRequest.Orders)
            {
                int quantity = 0;
                if (string.IsNullOrWhiteSpace(order.OrderCustom4) || !int.TryParse(order.OrderCustom4, out quantity))
                {
                    continue;
                }
                else
                {
                    if (quantity <= 0)
                    {
                        continue;
                    }

                    var product = new ProductDetail();
                    product.OrderNumber = order.OrderId;
                    product.PackageId = packageId.ToString();

                    importOrderRequest.ProductDetails.Add(product);
                    packageId += 1;
                }
            }
        }

        /// <summary>
        /// Starts a fresh accessorial list on each call. Each true condition formula adds its fixed
        /// code, in the order the checks run.
        /// </summary>
        private void LoadAdditionalDetails()
        {
            var additionalDetails = importOrderRequest.AdditionalDetails;
            additionalDetails.Accessorials = new List<int>();

            var appointmentRequired = FormulaHelper.GetBooleanResult(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.AppointmentRequiredIf, shipRequest);
            if (appointmentRequired)
            {
                additionalDetails.Accessorials.Add(1);
            }

            var isExhibition = FormulaHelper.GetBooleanResult(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.ExhibitionSitesDeliveryIf, shipRequest);
            if (isExhibition)
            {
                additionalDetails.Accessorials.Add(2);
            }

            var isInside = FormulaHelper.GetBooleanResult(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.InsideDeliveryIf, shipRequest);
            if (isInside)
            {
                additionalDetails.Accessorials.Add(3);
            }

            var isLiftgate = FormulaHelper.GetBooleanResult(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.LiftgateDeliveryIf, shipRequest);
            if (isLiftgate)
            {
                additionalDetails.Accessorials.Add(4);
            }

            var isSortSegregate = FormulaHelper.GetBooleanResult(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.SortSegregateIf, shipRequest);
            if (isSortSegregate)
            {
                additionalDetails.Accessorials.Add(5);
            }

            var isFreezable = FormulaHelper.GetBooleanResult(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.FreezableIf, shipRequest);
            if (isFreezable)
            {
                additionalDetails.Accessorials.Add(6);
            }

            var isLimitedAccess = FormulaHelper.GetBooleanResult(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.LimitedAccessDeliveryIf, shipRequest);
            if (isLimitedAccess)
            {
                additionalDetails.Accessorials.Add(9);
            }

            var isResidential = FormulaHelper.GetBooleanResult(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.ResidentialDeliveryIf, shipRequest);
            if (isResidential)
            {
                additionalDetails.Accessorials.Add(15);
            }

            // Delivery instructions are copied unchanged, including null.
            additionalDetails.SpecialInstructions = shipRequest.ShipmentInformation.SpecialInstructionsForDelivery;
        }

        /// <summary>
        /// Returns the configured PO, evaluated as a formula unless marked fixed. A blank result
        /// falls back to the parent order's PoNumber1.
        /// </summary>
        private string GetPONumber()
        {
            var result = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.CustomerPO;
            if (!Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions.IsFixedCustomerPO)
            {
                result = FormulaHelper.GetStringResult(result, shipRequest);
            }

            if (string.IsNullOrWhiteSpace(result))
            {
                result = shipRequest.ParentOrder.PoNumber1;
            }

            return result;
        }
    }
}

/*
 * Turns a ShipRequest into a SwanLeap create-shipment request and posts it. The constructor builds
 * the envelope from the API key. CreateShipment stores the ship request in a field, adds the
 * writer's single ShipmentRequest to the envelope, and fills it in the order basic data, origin,
 * destination, bill-to, packages. It then posts the envelope to the shipment create endpoint.
 * Every Load step and GetPONumber read the stored shipRequest, so they only work after
 * CreateShipment has set it.
 */
using EvlaVia.Common.Models.SwanLeap;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Library.Shippers.SwanLeap;
using System;
using System.Collections.Generic;
using System.Linq;


namespace EvlaVia.Library.Shippers.SwanLeapParcel
{
    class SwanLeapParcelWriter
    {
        /// <summary>
        /// Set by CreateShipment and read by every Load method and by GetPONumber.
        /// </summary>
        private ShipRequest shipRequest;
        private readonly CreateShipmentRequest createShipmentRequest;

        /// <summary>
        /// Created once per writer, and each CreateShipment call adds this same instance to the
        /// envelope.
        /// </summary>
        private ShipmentRequest shipmentRequest = new ShipmentRequest();
        ShipRequestRepository shipRequestRepository = new ShipRequestRepository();

        internal SwanLeapParcelWriter(string apiKey)
        {
           createShipmentRequest= new CreateShipmentRequest(apiKey);
        }

        internal CreateShipmentResponse CreateShipment(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;
            createShipmentRequest.shipment_request.Add( shipmentRequest);
            LoadShipmentRequest(shipmentRequest);
            // The base URL depends on the configured API mode. The response is returned as
            // CreateShipmentResponse with no further checks here.
            return ApiClient.PostSwanLeapJson<CreateShipmentRequest, CreateShipmentResponse>(SwanLeapParcelUrlHelper.Url, "api/v5/shipment/create", createShipmentRequest);
        }

        private void LoadShipmentRequest( ShipmentRequest shipmentRequest)
        {
            LoadBasicData(shipmentRequest);
            LoadOrigin(shipmentRequest);
            LoadDestination(shipmentRequest);
            LoadBillTo(shipmentRequest);
            LoadPackageInformation(shipmentRequest);
        }

        private void LoadBasicData(ShipmentRequest shipmentRequest)
        {
            // Looks up existing carrier ship requests through the repository, so this step needs
            // database access.
            shipmentRequest.pick_ticket_number = SwanLeapUtil.GetUniquePickTicketNumber(shipRequest);

            var customerPO = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.CustomerPO;
            if (!Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsFixedCustomerPO)
            {
                customerPO = FormulaHelper.GetStringResult(customerPO, shipRequest);
            }
            if( string.IsNullOrWhiteSpace(customerPO))
            {
                customerPO = shipRequest.ParentOrder.PoNumber1;
            }
            shipmentRequest.freight_charge_terms = shipRequest.ShipmentInformation.CarrierFreightPayTerms;
            // The configured equipment type is sent in lower case.
            shipmentRequest.equipment_type = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.EquipmentType.ToLower();
         
            // The delivery instructions are sent twice, as both special_instructions and
            // shipping_notes.
            shipmentRequest.special_instructions = shipRequest.ShipmentInformation.SpecialInstructionsForDelivery;
            shipmentRequest.shipping_notes = shipRequest.ShipmentInformation.SpecialInstructionsForDelivery;
        }

        private void LoadOrigin(ShipmentRequest shipmentRequest)
        {
            var shipFrom = shipRequest.ShipFrom;
            var origin = shipmentRequest.origin;

            origin.company = shipFrom.Company;
            origin.name = shipFrom.Attention;
            origin.street1 = shipFrom.Address1;
            origin.street2 = shipFrom.Address2;
            origin.street3 = shipFrom.Address3;
            origin.city = shipFrom.City;
            origin.state = shipFrom.StateProvinceCounty;
            origin.zip = shipFrom.PostalCode;
            origin.country = shipFrom.CountryCodeIso;
            origin.phone = shipFrom.Telephone;
            origin.email = shipFrom.Email;
            // The origin is always sent as a commercial address; its collapse flag takes the
            // IsExpandOrigin setting as is.
            origin.address_type = "commercial";
            origin.collapse = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsExpandOrigin;
            
        }

        private void LoadDestination(ShipmentRequest shipmentRequest)
        {
            var shipTo = shipRequest.ShipTo;
            var destination = shipmentRequest.destination;

            destination.company = shipTo.Company;
            destination.name = shipTo.Attention;
            destination.street1 = shipTo.Address1;
            destination.street2 = shipTo.Address2;
            destination.street3 = shipTo.Address3;
            destination.city = shipTo.City;
            destination.state = shipTo.StateProvinceCounty;
            destination.zip = shipTo.PostalCode;
            destination.country = shipTo.CountryCodeIso;
            destination.phone = shipTo.Telephone;            
            // A blank destination address type defaults to "commercial". Unlike the origin, no
            // email is copied.
            destination.address_type = string.IsNullOrWhiteSpace(shipTo.AddressType) ? "commercial" : shipTo.AddressType;
            destination.collapse = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsExpandDestination;
        }

        private void LoadBillTo(ShipmentRequest shipmentRequest)
        {
            var shipmentInformation = shipRequest.ShipmentInformation;
            var billTo = shipmentRequest.bill_to;
            // The bill-to block is always filled from the third-party fields, whatever the freight
            // terms.
            billTo.company = shipmentInformation.ThirdPartyCompany;
            billTo.street1 = shipmentInformation.ThirdPartyAddress1;
            billTo.street2 = shipmentInformation.ThirdPartyAddress2;
            billTo.city = shipmentInformation.ThirdPartyCity;
            billTo.state = shipmentInformation.ThirdPartyState;
            billTo.zip = shipmentInformation.ThirdPartyPostalCode;
            billTo.country = shipmentInformation.ThirdPartyCountry;
            billTo.phone = shipmentInformation.ThirdPartyPhone;
        }
        
        /// <summary>
        /// Groups parcels with the same actual weight, length, width and height into one commodity
        /// line and counts them in freight_package_qty. A missing weight or dimension counts as 0.
        /// Example: three 10 lb 12x12x12 parcels and one 5 lb parcel give two lines, with
        /// quantities 3 and 1.
        /// </summary>
        private void LoadPackageInformation(ShipmentRequest shipmentRequest)
        {
            List<CommodityInformation> commodityInformations = new List<CommodityInformation>();
            // Holds the single-parcel weight each line was created with. total_weight grows as
            // parcels join the line, and it is not filled at all when order weight is off, so it
            // cannot be used for matching.
            Dictionary<CommodityInformation, double> parcelWeights = new Dictionary<CommodityInformation, double>();

            foreach (Parcel parcel in shipRequest.Parcels)
            {
                double parcelWeight = parcel.ParActualWeight.GetValueOrDefault(); 
                decimal parcelHeight = parcel.Height.HasValue ? Convert.ToDecimal(parcel.Height.Value) : 0;
                decimal parcelWidth = parcel.Width.HasValue ? Convert.ToDecimal(parcel.Width.Value) : 0;
                decimal parcelLength = parcel.Length.HasValue ? Convert.ToDecimal(parcel.Length.Value) : 0;
               
                // A linear search over the lines built so far. parcelWeights[p] always exists
                // because each line is added to both collections together.
                var commodityInformation = commodityInformations.FirstOrDefault(p => parcelWeights[p] == parcelWeight && p.package_width == parcelWidth && p.package_height == parcelHeight && p.package_length == parcelLength);
                if (commodityInformation == null)
                {
                    commodityInformation = new CommodityInformation();
                    commodityInformation.freight_package_type = "Cases";
                    commodityInformation.handling_unit_type = "Cases";
                    commodityInformation.package_length = parcelLength;
                    commodityInformation.package_height = parcelHeight;
                    commodityInformation.package_width = parcelWidth;
                    if (Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsUseOrderWeight)
                    {
                        // total_weight starts from its default on a new line. When
                        // IsUseOrderWeight is false it is never set, and lines carry no weight.
                        commodityInformation.total_weight = commodityInformation.total_weight + parcelWeight;
                    }
                    commodityInformation.freight_package_qty = 1;
                    commodityInformation.handling_units = 1;
                    commodityInformation.reference_value_1 = parcel.Reference1;
                    commodityInformation.reference_value_2 = parcel.Reference2;
                    commodityInformation.po_number = GetPONumber();
                    // Leading zeros are stripped from the sales order, so "000123" becomes "123"
                    // and an all-zero value becomes empty.
                    commodityInformation.so_number = shipRequest.ParentOrder.SalesOrder.TrimStart("0".ToCharArray());
                    commodityInformations.Add(commodityInformation);
                    parcelWeights[commodityInformation] = parcelWeight;
                }
                else
                {
                    commodityInformation.freight_package_qty += 1;
                    if (Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsUseOrderWeight)
                    {
                        commodityInformation.total_weight = commodityInformation.total_weight + parcelWeight;
                    }
                }
            }

            shipmentRequest.commodity_information = commodityInformations;
        }

        /// <summary>
        /// Adds a goods entry to the given package for each commodity order line, across all
        /// orders, and saves a matching LTLDetail row for each entry. The rows are inserted in one
        /// call after the loop, even when the list is empty.
        /// </summary>
        private void LoadGoodsInformationList( CommodityInformation packageInformation)
        {
            var ltlDetails=new List<LTLDetail>();
            var goodsInformationList = new List<GoodsInformation>();
            foreach (var order in shipRequest.Orders)
            {
                foreach (var orderDetail in order.OrderDetails)
                {
                    var ltlDetail = new LTLDetail();
                    ltlDetail.ShipRequest_Id = shipRequest.Id;
                    var goodsInformation = new GoodsInformation();
                    // A line is skipped when ShipQty does not parse, is below 1 (so "0.5" is
                    // skipped), or is not a commodity. Its already-created LTLDetail is then
                    // discarded.
                    if (!decimal.TryParse(orderDetail.ShipQty, out var shipQty))
                    {
                        continue;
                    }
                    if (shipQty < 1)
                    {
                        continue;
                    }

                    if (!orderDetail.IsCommodity)
                    {
                        continue;
                    }
                    PopulateGoodsInformationAndLTLDetail(goodsInformation,ltlDetail, orderDetail, order);
                    packageInformation.goods_information.Add(goodsInformation);
                    ltlDetails.Add(ltlDetail);
                }
            }
            var ltlDetailRepository = new LTLDetailRepository();
            ltlDetailRepository.Insert(ltlDetails);
        }

        /// <summary>
        /// Copies each order-line value into both the persisted LTLDetail and the outgoing goods
        /// entry, then adds international data when the request is international.
        /// </summary>
        private void PopulateGoodsInformationAndLTLDetail(GoodsInformation goodsInformation, LTLDetail ltlDetail, OrderDetail orderDetail, Order order)
        {
            ltlDetail.OrderId = order.OrderId;
            ltlDetail.InitLineNumber = orderDetail.InitLineNumber;
            ltlDetail.PartNumber = orderDetail.PartNumber;
            goodsInformation.item_id = orderDetail.PartNumber;
            ltlDetail.ProductClass = orderDetail.ItemShipClass.HasValue ? orderDetail.ItemShipClass.Value.ToString() : "";
            goodsInformation.item_category = orderDetail.ItemShipClass.HasValue ? orderDetail.ItemShipClass.Value.ToString() : "";
            ltlDetail.PartDesc = orderDetail.PartDesc;
            goodsInformation.item_description = string.IsNullOrWhiteSpace( orderDetail.PartDesc ) ? "": orderDetail.PartDesc.Trim();
            ltlDetail.OrderQty = orderDetail.OrderQty;
            goodsInformation.item_order_qty = orderDetail.OrderQty;
            ltlDetail.ShipQty = orderDetail.ShipQty;
            goodsInformation.item_shipped_qty = orderDetail.ShipQty;
            // The freight class and NMFC come from carrier configuration for every item, not from
            // the order line.
            ltlDetail.ShipClass = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.FreightClass; 
            goodsInformation.item_freight_class = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.FreightClass;
            ltlDetail.ShipNMFC = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.NMFCSubClass;
            goodsInformation.item_nmfc = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.NMFCSubClass;

            ltlDetail.IsHazardous = orderDetail.IsHazardous;
            goodsInformation.item_is_hazmat = orderDetail.IsHazardous;
            ltlDetail.HazardousUOM = orderDetail.HazardousUom;
            ltlDetail.HazardousCode = orderDetail.HazardousCode;
            ltlDetail.HazardousType = orderDetail.HazardousType;
            ltlDetail.IsORMD = orderDetail.IsHazMatOrmd;
            ltlDetail.HazmatCustom1 = orderDetail.HazmatCustom1;
            ltlDetail.HazmatCustom2 = orderDetail.HazmatCustom2;

            ltlDetail.ItemDiscPrice = orderDetail.ItemDiscPrice;
            goodsInformation.item_unit_value = orderDetail.ItemDiscPrice.HasValue ? orderDetail.ItemDiscPrice.Value.ToString() : "";
            ltlDetail.ItemUOM = orderDetail.ItemUom;
            goodsInformation.item_unit_of_measure = orderDetail.ItemUom;
            ltlDetail.ItemWeight = orderDetail.ItemWeight;
            // The item weight is rounded to three decimals, and a result of 0 or an unparseable
            // value is sent as "1". So "2.34567" becomes "2.346" and "0.0004" becomes "1".
            if (decimal.TryParse(orderDetail.ItemWeight, out var temp3))
            {
                temp3 = decimal.Round(temp3, 3);
                if (temp3 == 0)
                {
                    temp3 = 1;
                }
                goodsInformation.item_unit1_weight = temp3.ToString();
            }
            else
            {
                goodsInformation.item_unit1_weight = "1";
            }

            goodsInformation.item_po_number = GetPONumber();
            goodsInformation.item_so_number = shipRequest.ParentOrder.SalesOrder.TrimStart("0".ToCharArray());

            // Domestic requests stop here. International ones also need an international good with
            // the same OrderId and InitLineNumber; if none exists, the goods entry is left without
            // international data.
            if (!shipRequest.IsInternational)
            {
                return;
            }
            var internationalGood = shipRequest.InternationalGoods.FirstOrDefault(p => p.OrderId == order.OrderId && p.InitLineNumber==orderDetail.InitLineNumber);
            if( internationalGood==null)
            { 
                    return;
            }
            goodsInformation.item_country_of_manufacture = internationalGood.InvNAFTACOCN22CountryOrigin;
            goodsInformation.item_harmonized_code = internationalGood.InvNAFTACN22TariffCode;
            goodsInformation.item_customs_value = order.OrderId;
            goodsInformation.international = new International();
            var international = goodsInformation.international;
            // Missing nullable values become empty strings. Present values use their default
            // ToString format, which is culture-dependent for the dates.
            international.InvoiceEEICN22UnitPrice = internationalGood.InvoiceEEICN22UnitPrice.HasValue ? internationalGood.InvoiceEEICN22UnitPrice.Value.ToString() : "" ;
            international.InvoiceNetWeight = internationalGood.InvoiceNetWeight.HasValue ? internationalGood.InvoiceNetWeight.Value.ToString() : "" ;
            international.EEICOGrossWeight = internationalGood.EEICOGrossWeight.HasValue ? internationalGood.EEICOGrossWeight.Value.ToString() : "" ;
            international.EEILicenseExpirationDate = internationalGood.EEILicenseExpirationDate.HasValue ? internationalGood.EEILicenseExpirationDate.Value.ToString() : "" ;
            internationalGood.IsDDTCMilitaryEquipment = internationalGood.IsDDTCMilitaryEquipment;
            internationalGood.IsDDTCEligiblePartyCertif = internationalGood.IsDDTCEligiblePartyCertif;
            internationalGood.DDTCQuantity = internationalGood.DDTCQuantity;

            international.IsNAFTAPrintGoodOnNAFTA = internationalGood.IsNAFTAPrintGoodOnNAFTA;
            international.IsSLIPrintGoodonSLI = internationalGood.IsSLIPrintGoodonSLI;
        }

        /// <summary>
        /// A fixed customer PO is used as written; otherwise the configured text is evaluated as a
        /// formula against the ship request. A blank result falls back to the parent order's
        /// PoNumber1. The value is recomputed on every call, once per commodity line and once per
        /// goods entry.
        /// </summary>
        private string GetPONumber()
        {
            var customerPO = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.CustomerPO;
            if (!Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsFixedCustomerPO)
            {
                customerPO = FormulaHelper.GetStringResult(customerPO, shipRequest);
            }
            if (string.IsNullOrWhiteSpace(customerPO))
            {
                customerPO = shipRequest.ParentOrder.PoNumber1;
            }
            return customerPO;
        }

    }
}

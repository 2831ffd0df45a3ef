using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Transformers.Inbound.FedEx;
using EvlaVia.Prinetra.Library.API.Models;
using EvlaVia.Stubs.Carriers.FedEx;
using EvlaVia.Stubs.P21Cloud;
using EvlaVia.Tests.Configuration;
using Newtonsoft.Json.Linq;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.UI
{
    [Collection("Carrier hosts")]
    public class InternationalGoodsTests
    {
        // A two-line P21Cloud pick ticket to Toronto, Canada, international from the US ship-from, shipped by the FedEx API: each line is a good
        // under the pick ticket's order id, with the country of origin of the International page, and the goods are saved in
        // EvlaViaDB with the request. The loaded order's value is the lines' total.
        [Fact]
        public void AnInternationalPickTicketShipsItsLinesAsGoods()
        {
            InHostsDomain(() =>
            {
                var fedex = new FedExStub("key", "secret");
                using (StartAt(fedex, "FedEx_BaseUrlDemo"))
                using (var p21 = new P21CloudStub("api", "pw"))
                {
                    p21.Start();
                    ShippingManagerTests.SetUpPickTicket(p21, new CarrierService { Carrier = "FedEx", ServiceName = "FedEx Ground", ServiceCode = "92", ApiServiceId = "FEDEX_GROUND" },
                        "shipRequest.ShipTo.PostalCode = shipRequest.ParentOrder.ShipPostalCode; shipRequest.Parcels.ForEach(p => p.ParActualWeight = 3); result = \"\";");
                    ShippingManagerCarrierTests.SetUpFedExAccount();
                    ShippingManagerCarrierTests.AddPrimaryShipFrom();
                    new CountryCodeRepository().Insert(new CountryCode { CountryName = "Canada", CountryCodeISO = "CA" });
                    p21.AddRow("evmetec_view_oe_pick_ticket", new { company_id = "ACME", pick_ticket_no = 7201, order_no = "7200", carrier_id = 77, location_id = 10, delete_flag = "N", pick_and_hold = "N" });
                    p21.AddRow("evmetec_view_oe_pick_ticket_detail", new { pick_ticket_no = 7201, line_number = 1, oe_line_no = 1, inv_mast_uid = 41, print_quantity = 100m, unit_of_measure = "EA" });
                    p21.AddRow("evmetec_view_oe_pick_ticket_detail", new { pick_ticket_no = 7201, line_number = 2, oe_line_no = 2, inv_mast_uid = 42, print_quantity = 200m, unit_of_measure = "EA" });
                    p21.AddRow("evmetec_view_inv_mast", new { inv_mast_uid = 41, item_id = "HB-1220", item_desc = "Hinge bracket", weight = 0.02m });
                    p21.AddRow("evmetec_view_inv_mast", new { inv_mast_uid = 42, item_id = "WN-1200", item_desc = "Wing nut", weight = 0.01m });
                    p21.Resources["api/inventory/parts/HB-1220"] = JObject.FromObject(new InvMasterEntity { ItemId = "HB-1220" });
                    p21.Resources["api/inventory/parts/WN-1200"] = JObject.FromObject(new InvMasterEntity { ItemId = "WN-1200" });
                    p21.Resources["api/sales/orders/7200"] = JObject.FromObject(new OrderHeader
                    {
                        OrderNo = "7200", CompanyId = "ACME", CustomerId = 123, CurrencyID = "USD", ShipToName = "Maple Hardware", ShipToAddress1 = "200 Front St W",
                        ShipToCity = "Toronto", OeHdrShip2State = "ON", ZipCode = "M5V 2T6", ShipToCountry = "Canada",
                        Lines = new LineItems { list = { new LineItem { LineNo = 1, ItemId = "HB-1220", UnitPrice = 0.85m, UnitQuantity = 100m, ExtendedPrice = 85m }, new LineItem { LineNo = 2, ItemId = "WN-1200", UnitPrice = 0.40m, UnitQuantity = 200m, ExtendedPrice = 80m } } }
                    });
                    Config.ERP.International.GoodsDetail.COO = "Static Values.US";

                    var shipRequest = ShippingManagerTests.ShipPickTicket(1, out bool isShipped, "7201");

                    Assert.True(isShipped, shipRequest.ErrorMessage);
                    Assert.Equal(165.00m, shipRequest.ParentOrder.OrderedValue);
                    var goods = shipRequest.InternationalGoods;
                    Assert.Equal(new[] { "HB-1220", "WN-1200" }, goods.Select(g => g.PartNumber));
                    Assert.Equal(new[] { 100m, 200m }, goods.Select(g => decimal.Parse(g.InvoiceCN22Units)));
                    Assert.Equal(new[] { 0.85, 0.40 }, goods.Select(g => g.InvoiceEEICN22UnitPrice.Value));
                    Assert.Equal(165.00m, goods.Sum(g => decimal.Parse(g.InvoiceCN22Units) * (decimal)g.InvoiceEEICN22UnitPrice.Value));
                    Assert.All(goods, g => Assert.Equal(new[] { "US", "7201" }, new[] { g.InvNAFTACOCN22CountryOrigin, g.OrderId }));
                    var saved = new ShipRequestRepository().GetShipRequestByPK(shipRequest.Id).InternationalGoods;
                    Assert.Equal(new[] { "HB-1220", "WN-1200" }, saved.Select(g => g.PartNumber).OrderBy(p => p));
                }
            });
        }
    }

    [Collection("Config")]
    public class InternationalGoodsRuleTests
    {
        // The goods of a two-order request: only commodity lines, each under its own order; a line priced 0 only when the
        // International page includes zero price items; a setting is evaluated for each line, and a blank one keeps the line's
        // own field (the tariff code, the origin the loaders put on the item master or the line).
        [Fact]
        public void GoodsAreTheCommodityLinesOfEachOrderWithTheirPrice()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.ERP.International.GoodsDetail.PartsDescription = "EvlaVia.ShipRequest.OrderDetail.CusPartNumber";
            var shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            shipRequest.IsInternational = true;
            shipRequest.Orders.Add(new Order { OrderId = "SO-1", IsParent = true, OrderDetails = new List<OrderDetail>
            {
                new OrderDetail { InitLineNumber = "1", PartNumber = "A-1", CusPartNumber = "Anchor", ShipQty = "2", ItemPrice = 5m, TariffCode = "7318.15", IsCommodity = true, EvlaViaInvMaster = new EvlaViaInvMaster { CountryOfOrigin = "MX" } },
                new OrderDetail { InitLineNumber = "2", PartNumber = "FREE-1", CusPartNumber = "Catalog", ShipQty = "1", ItemPrice = 0m, IsCommodity = true },
                new OrderDetail { InitLineNumber = "3", PartNumber = "FREIGHT", ShipQty = "1", ItemPrice = 9m }
            } });
            shipRequest.Orders.Add(new Order { OrderId = "SO-2", OrderDetails = new List<OrderDetail>
            {
                new OrderDetail { InitLineNumber = "1", PartNumber = "B-2", CusPartNumber = "Bracket", ShipQty = "4", ItemPrice = 3m, TariffCode = "8302.10", IsCommodity = true, CountryOfOrigin = "CN" }
            } });

            new FedExInternationalGoodTransformer().Transform(shipRequest);

            Assert.Equal(new[] { "SO-1 1 A-1 Anchor 7318.15 MX 5", "SO-2 1 B-2 Bracket 8302.10 CN 3" },
                shipRequest.InternationalGoods.Select(g => $"{g.OrderId} {g.InitLineNumber} {g.PartNumber} {g.DescOfGood} {g.InvNAFTACN22TariffCode} {g.InvNAFTACOCN22CountryOrigin} {g.InvoiceEEICN22UnitPrice}"));

            Config.ERP.International.InternationalSetup.IsIncludeZeroPriceItems = true;
            new FedExInternationalGoodTransformer().Transform(shipRequest);

            Assert.Equal(new[] { "A-1", "FREE-1", "B-2" }, shipRequest.InternationalGoods.Select(g => g.PartNumber));
            Assert.Equal(0, shipRequest.InternationalGoods[1].InvoiceEEICN22UnitPrice);
        }
    }
}

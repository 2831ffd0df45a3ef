using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Services.ERPs.EVMETEC;
using EvlaVia.P21Cloud.Library.API;
using EvlaVia.Prinetra.Library.API.Results;
using EvlaVia.Prinetra.Library.API.Models;
using EvlaVia.Stubs.P21Cloud;
using EvlaVia.Tests.Configuration;
using EvlaViaDynaChangeRules.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EvlaVia.Tests.Erp
{
    [Collection("Config")]
    public class P21CloudTests
    {
        private static P21CloudStub StartCloud()
        {
            var stub = new P21CloudStub("api", "pw");
            stub.Start();
            EvlaViaDbFixture.NewDatabase();
            new ERPDataSourceRepository().Insert(new ERPDataSource { IsPrimary = true, DataSourceType = 1, ApiHost = stub.BaseUrl, ApiUsername = "api", ApiPassword = "pw" });
            Config.ERP.P21Cloud.ApiAuthMode = P21ApiAuthMode.ApiUserLogin;
            P21CloudToken.ClearAccessToken();

            stub.AddRow("evmetec_view_oe_pick_ticket", new { company_id = "ACME", pick_ticket_no = 5001, order_no = "1001", carrier_id = 77, location_id = 10, delete_flag = "N", pick_and_hold = "N", instructions = "Dock 4", invoice_no = (decimal?)null });
            stub.AddRow("evmetec_view_oe_pick_ticket", new { company_id = "ACME", pick_ticket_no = 5002, order_no = "1001", location_id = 10, delete_flag = "Y" });
            stub.AddRow("evmetec_view_oe_pick_ticket_detail", new { pick_ticket_no = 5001, line_number = 1, oe_line_no = 1, inv_mast_uid = 31, print_quantity = 2m, qty_requested = 3, qty_to_pick = 2, unit_of_measure = "EA" });
            stub.AddRow("evmetec_view_oe_pick_ticket_detail", new { pick_ticket_no = 5001, line_number = 2, oe_line_no = 2, inv_mast_uid = 32, print_quantity = 1m, qty_requested = 1m, qty_to_pick = 1m, unit_of_measure = "EA" });
            stub.AddRow("evmetec_view_inv_mast", new { inv_mast_uid = 31, item_id = "BOLT", item_desc = "Bolt", weight = 1.5m });
            stub.AddRow("evmetec_view_inv_mast", new { inv_mast_uid = 32, item_id = "NUT", item_desc = "Nut", weight = 0.25m });
            stub.AddRow("evmetec_view_address", new { id = 77, name = "FAST FREIGHT" });
            stub.Resources["api/sales/orders/1001"] = JObject.FromObject(new OrderHeader
            {
                OrderNo = "1001", CompanyId = "ACME", CustomerId = 123, PoNo = "PO-9", ShipToName = "Ship To Co", ShipToAddress1 = "1 Main Street", ZipCode = "12345",
                Lines = new LineItems { list = { new LineItem { LineNo = 1, UnitPrice = 10m, UnitQuantity = 3m, ExtendedPrice = 10m, TaxItem = "Y" }, new LineItem { LineNo = 2, UnitPrice = 4m, UnitQuantity = 1m, ExtendedPrice = 4m, TaxItem = "N" } } }
            });
            stub.Resources["api/entity/customers/ACME_123"] = JObject.FromObject(new CustomerEntity { CompanyId = "ACME", CustomerId = 123, CustomerName = "Acme Corp" });
            stub.Resources["api/inventory/parts/BOLT"] = JObject.FromObject(new InvMasterEntity { ItemId = "BOLT" });
            stub.Resources["api/inventory/parts/NUT"] = JObject.FromObject(new InvMasterEntity { ItemId = "NUT" });
            return stub;
        }

        [Fact]
        public void PickTicketLoadsFromTheCloudViewsAndResources()
        {
            using (var stub = StartCloud())
            {
                var order = new P21CloudOrderManager().LoadByPickTicket("5001");

                Assert.True(order.IsAllowShipment, order.LoadError);
                Assert.Equal("5001", order.OrderId);
                Assert.Equal("1001", order.SalesOrder);
                Assert.Equal("FAST FREIGHT", order.ShipViaDesc);
                Assert.Equal("Acme Corp", order.Customer.Name);
                Assert.Equal("PO-9", order.PoNumber1);
                Assert.False(order.IsTaxExempt);
                Assert.Equal(new[] { "BOLT", "NUT" }, order.OrderDetails.Select(d => d.PartNumber));
                Assert.Equal("1", order.OrderDetails.First().BackOrderQty);
                Assert.Equal(2 * 10m + 1 * 4m, order.OrdTotalGoodsCharge);
                Assert.Equal(2 * 1.5m + 1 * 0.25m, order.OrderWeight);
            }
        }

        [Fact]
        public void LineChargeIsTheShippedQuantityAtTheUnitPrice_NotTimesTheLineTotal()
        {
            using (var stub = StartCloud())
            {
                stub.Resources["api/sales/orders/1001"]["Lines"]["list"][0]["ExtendedPrice"] = 30m; // 3 ordered at 10
                var order = new P21CloudOrderManager().LoadByPickTicket("5001");
                Assert.Equal(new decimal?[] { 20m, 4m }, order.OrderDetails.Select(d => d.TotalLineCharge));
            }
        }

        [Fact]
        public void DynaChangeQuantityIsShippedOnItsPickTicketLine()
        {
            // what the P21Cloud workstation does when DynaChange sends a pick ticket (StartServices, BeginTransactionFromEVMETEC)
            System.ComponentModel.PropertyChangedEventHandler workstation = (s, e) =>
            {
                Config.ERP.P21Cloud.ChangedLineItems = PickTicketNotify.Instance.P21LineItemList;
                Config.ERP.P21Cloud.IsInitiatedFromEVMETEC = true;
            };
            PickTicketNotify.Instance.PropertyChanged += workstation;
            try
            {
                using (var stub = StartCloud())
                {
                    new DynaChangeService().Send("5001", new List<P21LineItem> { new P21LineItem { PickTicketNumber = "5001", LineId = "2", DBUnitQuanity = "1", UnitQuantity = "3" } });

                    var order = new P21CloudOrderManager().LoadByPickTicket(PickTicketNotify.Instance.PickTicketNumber);

                    Assert.True(order.IsAllowShipment, order.LoadError);
                    Assert.Equal(new[] { 2m, 3m }, order.OrderDetails.Select(d => decimal.Parse(d.ShipQty, System.Globalization.CultureInfo.InvariantCulture)));
                }
            }
            finally
            {
                PickTicketNotify.Instance.PropertyChanged -= workstation;
                Config.ERP.P21Cloud.IsInitiatedFromEVMETEC = false;
                Config.ERP.P21Cloud.ChangedLineItems = null;
            }
        }

        [Fact]
        public void DeletedOrUnknownPickTicketIsNotShipped()
        {
            using (var stub = StartCloud())
            {
                var deleted = new P21CloudOrderManager().LoadByPickTicket("5002");
                Assert.False(deleted.IsAllowShipment);
                Assert.Equal("Order is cancelled/deleted.", deleted.LoadError);

                var unknown = new P21CloudOrderManager().LoadByPickTicket("5999");
                Assert.Equal("Pick Ticket is not found.", unknown.LoadError);

                Assert.Equal("Number Entered is invalid.", new P21CloudOrderManager().LoadByPickTicket("abc").LoadError);
            }
        }

        [Fact]
        public void RefusedTokenIsTheLoadError()
        {
            using (var stub = StartCloud())
            {
                var source = new ERPDataSourceRepository().GetPrimaryApiConnection();
                source.ApiPassword = "wrong";
                new ERPDataSourceRepository().Update(source);

                var order = new P21CloudOrderManager().LoadByPickTicket("5001");
                Assert.False(order.IsAllowShipment);
                Assert.Equal("Invalid user name or password.", order.LoadError);
            }
        }

        [Fact]
        public void PickTicketShipmentIsWrittenBackThroughTheShippingTransaction()
        {
            using (var stub = StartCloud())
            {
                Config.License.ERPName = ERPName.P21Cloud.GetEnumDescription();
                Config.ERP.Prinetra.Mode = PrinetraConfigMode.PickTicket;
                Config.ERP.P21Cloud.OrderOptions.OrderProcessing.ShipmentDataReporting.Type = ShipmentDataReportingType.Instructions.ToString();
                var order = new P21CloudOrderManager().LoadByPickTicket("5001");
                var shipRequest = new ShipRequest();
                shipRequest.Orders.Add(order);
                var shipResult = new ShipResult
                {
                    ShipmentInformation = new ShipmentInformation { MasterTrackingNumber = "1Z999", ErpFreightCharge = 12.5, ShipDate = "2026-12-18", Carrier = "UPS", ServiceName = "Ground" },
                    Parcels = new List<Parcel> { new Parcel { ParActualWeight = 2 }, new Parcel { ParActualWeight = 1.25 } }
                };

                new P21CloudResultsReporter().ReportResults(shipRequest, shipResult).Wait();

                var transaction = stub.Transactions.Single();
                Assert.Equal("Shipping", (string)transaction["Name"]);
                var edits = transaction.SelectTokens("Transactions[0].DataElements[*].Rows[*].Edits[*]").ToDictionary(e => (string)e["Name"], e => (string)e["Value"]);
                Assert.Equal("5001", edits["pick_ticket_no"]);
                Assert.Equal("1Z999", edits["tracking_no"]);
                Assert.Equal("12.5", edits["freight_out"]);
                Assert.Contains("Qty: 2   Weight: 3.25 lb", edits["instructions"]);
                Assert.Contains("Carrier Service: UPS Ground", edits["instructions"]);
            }
        }
    }
}

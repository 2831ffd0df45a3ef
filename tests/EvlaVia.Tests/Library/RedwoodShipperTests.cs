using System.Linq;
using System.Threading;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Shippers.Redwood;
using EvlaVia.Stubs;
using EvlaVia.Stubs.Redwood;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Library
{
    /// <summary>
    /// A Redwood LTL shipment as the shipping manager hands it on (RedwoodShipper through Shipper.Ship): RedwoodWriter runs
    /// Redwood's process with the shipping order, and the shipment is reported; against the Redwood stand-in that the setting
    /// RedwoodUrl (App.config) points at. EvlaViaDB is an SQLite file.
    /// </summary>
    [Collection("Carrier hosts")]
    public class RedwoodShipperTests
    {
        private static StubServer RedwoodStub() => StartAt(new RedwoodStub("redwood-key", "ship-ltl"), "RedwoodUrl");

        // A licensed start's settings with Redwood set up (one item for the shipment, its weight from the order, class 70),
        // and an LTL request of two pallets saved as the workstation saves it.
        private static ShipRequest SavedRedwoodRequest(string apiKey)
        {
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            var redwood = Config.Carrier.Redwood.GeneralSetup;
            redwood.APIOptions.APIKey = apiKey;
            redwood.APIOptions.ProcessId = "ship-ltl";
            redwood.ShipmentOptions.LTLCommodities = SwanLeapCommodities.ClassNotAssignedByLineItem.ToString();
            redwood.ShipmentOptions.IsUseOrderWeight = true;
            redwood.ShipmentOptions.FreightClass = "Static Values.70";
            var shipRequest = ShipRequestOf(850);
            shipRequest.Orders.Add(new Order { OrderId = "D1001", OrderWeight = 850 });
            shipRequest.NumberOfParcels = 2;
            shipRequest.Carrier = EvlaVia.Common.Enums.Carriers.Redwood.ToString();
            new ShipRequestRepository().Insert(shipRequest);
            return shipRequest;
        }

        [Fact]
        public void AnLtlShipmentRunsRedwoodsProcessAndIsReportedProcessed()
        {
            InHostsDomain(() =>
            {
                using (var stub = (RedwoodStub)RedwoodStub())
                {
                    var shipRequest = SavedRedwoodRequest("redwood-key");
                    var shipper = new RedwoodShipper(shipRequest, null, null);

                    Assert.True(shipper.Ship(new AutoResetEvent(false)), shipRequest.ErrorMessage);

                    var order = Assert.Single(stub.Orders).Value;
                    Assert.Equal("D1001", (string)order["DeliveryNumber"]);
                    Assert.Equal("63101", (string)order["DropPostalCode"]);
                    Assert.Equal(850, (double)order["Weight"]);
                    Assert.Equal("70", (string)order["FreightClass"]);
                    Assert.Equal(ShipmentStatus.Processed.ToString(), shipRequest.Status);
                }
            });
        }

        [Fact]
        public void ConsolidatedByClass_EachCommodityLineWeighsItsUnitsByRedwoodsOrderWeightSetting()
        {
            InHostsDomain(() =>
            {
                using (var stub = (RedwoodStub)RedwoodStub())
                {
                    var shipRequest = SavedRedwoodRequest("redwood-key");
                    Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsConsolidateMultiOrder = true;
                    Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.LTLCommodities = SwanLeapCommodities.ConsolidateByClass.ToString();
                    shipRequest.ParentOrder.OrderDetails.Add(new OrderDetail { PartNumber = "P-7", ItemWeight = "100", ShipQty = "3", IsCommodity = true });
                    var shipper = new RedwoodShipper(shipRequest, null, null);

                    Assert.True(shipper.Ship(new AutoResetEvent(false)), shipRequest.ErrorMessage);

                    Assert.Equal(300, (double)Assert.Single(stub.Orders).Value["Weight"]);
                }
            });
        }

        [Fact]
        public void AWrongApiKeyIsRefused_TheShipmentFailsWithRedwoodsAnswer()
        {
            InHostsDomain(() =>
            {
                using (var stub = (RedwoodStub)RedwoodStub())
                {
                    var shipRequest = SavedRedwoodRequest("stale-key");
                    var shipper = new RedwoodShipper(shipRequest, null, null);

                    Assert.False(shipper.Ship(new AutoResetEvent(false)));

                    Assert.Equal("Redwood: {\"message\":\"Forbidden\"}", shipRequest.ErrorMessage);
                    Assert.Empty(stub.Orders);
                    Assert.NotEqual(ShipmentStatus.Processed.ToString(), shipRequest.Status);
                }
            });
        }

        [Fact]
        public void DisplayedLineItemsAreSavedOncePerShipment()
        {
            InHostsDomain(() =>
            {
                using (RedwoodStub())
                {
                    var shipRequest = SavedRedwoodRequest("redwood-key");
                    Config.Carrier.Redwood.GeneralSetup.APIOptions.IsDisplayLineItems = true;
                    Config.Carrier.Redwood.GeneralSetup.ShipmentOptions.IsConsolidateMultiOrder = false;
                    shipRequest.Orders.Add(new Order { OrderId = "D1002", OrderWeight = 150 });
                    foreach (var order in shipRequest.Orders)
                        order.OrderDetails.Add(new OrderDetail { PartNumber = "P-" + order.OrderId, ShipQty = "2", IsCommodity = true });

                    Assert.True(new RedwoodShipper(shipRequest, null, null).Ship(new AutoResetEvent(false)), shipRequest.ErrorMessage);

                    using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                        Assert.Equal(2, context.LTLDetails.Count(d => d.ShipRequest_Id == shipRequest.Id));
                }
            });
        }
    }
}

using System;
using System.Configuration;
using System.Net.Http;
using System.Reflection;
using EvlaVia.Common.Models.SwanLeap;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library.Shippers;
using EvlaVia.Stubs.SwanLeap;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Library
{
    /// <summary>
    /// A SwanLeap LTL shipment against the SwanLeap stand-in that the setting SwanLeapTestUrl (App.config) points at: created by
    /// the shipper's SwanLeapLTLWriter from a saved request and the SwanLeapLTL settings, booked on the booking page the shipper
    /// opens, read back as the shipper's timer reads it, and tracked through ShipmentTracker's SwanLeap tracking link. The
    /// shippers themselves need WPF (a WebView2 window and its timer), which Mono lacks.
    /// </summary>
    [Collection("Carrier hosts")]
    public class SwanLeapTrackingTests
    {
        [Fact]
        public void ABookedLtlShipmentIsTrackedThroughItsProNumber()
        {
            InHostsDomain(() =>
            {
                using (var stub = (SwanLeapStub)StartAt(new SwanLeapStub("swanleap-key"), "SwanLeapTestUrl"))
                {
                    var url = ConfigurationManager.AppSettings["SwanLeapTestUrl"];
                    EvlaViaDbFixture.NewDatabase();
                    EvlaViaAutoMapper.Configure();
                    var swanLeap = Config.Carrier.SwanLeapLTL.GeneralSetup;
                    swanLeap.APIOptions.ApiKey = "swanleap-key";
                    swanLeap.APIOptions.EquipmentType = "LTL";
                    swanLeap.ShipmentOptions.IsUseOrderWeight = true;
                    var shipRequest = ShipRequestOf(900);
                    shipRequest.Orders.Add(new Order { OrderId = "D2001", SalesOrder = "000812", PoNumber1 = "PO-77", OrderWeight = 900 });
                    shipRequest.Carrier = EvlaVia.Common.Enums.Carriers.SwanLeapLTL.ToString();
                    shipRequest.ShipmentInformation.CarrierFreightPayTerms = "PPD";
                    new ShipRequestRepository().Insert(shipRequest);

                    var writer = typeof(Shipper).Assembly.GetType("EvlaVia.Library.Shippers.SwanLeapLTL.SwanLeapLTLWriter");
                    var created = (CreateShipmentResponse)writer.GetMethod("CreateShipment", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Activator.CreateInstance(writer, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { swanLeap.APIOptions.ApiKey }, null), new object[] { shipRequest });
                    Assert.True(created.success, created.error_message);
                    var sent = stub.Shipments[created.shipment_id]["request"];
                    Assert.StartsWith("D2001", (string)sent["pick_ticket_number"]);
                    Assert.Equal("ltl", (string)sent["equipment_type"]);
                    Assert.Equal(900, (double)sent["commodity_information"][0]["total_weight"]);
                    Assert.Equal("PO-77", (string)sent["commodity_information"][0]["po_number"]);

                    // The user books the first rate on the booking page.
                    new HttpClient().PostAsync(created.url, new StringContent("rate=0")).Result.EnsureSuccessStatusCode();
                    var data = ApiClient.PostSwanLeapJson<ShipmentDataRequest, ShipmentDataResponse>(url, "api/v5/shipment/data ", new ShipmentDataRequest("swanleap-key") { shipment_id = created.shipment_id });
                    Assert.Equal("booked", data.shipment_data.shipment_status);

                    var trackingUrl = ShipmentTracker.GetTrackingURL(data.shipment_data.selected_rate.carrier, data.shipment_data.pro_number, "");
                    Assert.StartsWith(url + "/track/", trackingUrl);
                    Assert.Equal("", ShipmentTracker.GetTrackingURL(data.shipment_data.selected_rate.carrier, "000000000", ""));
                }
            });
        }
    }
}

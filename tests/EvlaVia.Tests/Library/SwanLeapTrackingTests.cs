using System.Configuration;
using System.Net.Http;
using EvlaVia.Common.Models.SwanLeap;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Stubs.SwanLeap;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Library
{
    /// <summary>
    /// A SwanLeap LTL shipment against the SwanLeap stand-in that the setting SwanLeapTestUrl (App.config) points at: created with the
    /// request the SwanLeap writer posts, booked on the booking page the shipper opens, read back as the shipper's timer reads it,
    /// and tracked through ShipmentTracker's SwanLeap tracking link. The shippers themselves need WPF (a WebView2 window and its
    /// timer), which Mono lacks.
    /// </summary>
    [Collection("Carrier hosts")]
    public class SwanLeapTrackingTests
    {
        [Fact]
        public void ABookedLtlShipmentIsTrackedThroughItsProNumber()
        {
            InHostsDomain(() =>
            {
                using (StartAt(new SwanLeapStub("swanleap-key"), "SwanLeapTestUrl"))
                {
                    var url = ConfigurationManager.AppSettings["SwanLeapTestUrl"];
                    EvlaViaDbFixture.NewDatabase();
                    Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.ApiKey = "swanleap-key";
                    var create = new CreateShipmentRequest("swanleap-key");
                    var shipment = new ShipmentRequest { pick_ticket_number = "D2001", freight_charge_terms = "PPD", equipment_type = "ltl" };
                    shipment.origin.zip = "53703";
                    shipment.destination.zip = "63101";
                    shipment.commodity_information.Add(new CommodityInformation { freight_package_qty = 2, handling_units = 2, total_weight = 900, package_length = 48, package_width = 40, package_height = 48 });
                    create.shipment_request.Add(shipment);
                    var created = ApiClient.PostSwanLeapJson<CreateShipmentRequest, CreateShipmentResponse>(url, "api/v5/shipment/create", create);
                    Assert.True(created.success, created.error_message);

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

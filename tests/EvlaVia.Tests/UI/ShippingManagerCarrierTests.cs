using System.Linq;
using System.Reflection;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Shippers.SpeeDeePortal;
using EvlaVia.Library.Transformers.Inbound;
using EvlaVia.Stubs.Carriers.FedEx;
using EvlaVia.Stubs.P21Cloud;
using EvlaVia.Tests.Configuration;
using EvlaVia.UI.AppCode.Managers;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.UI
{
    [Collection("Carrier hosts")]
    public class ShippingManagerCarrierTests
    {
        // A 2-box P21Cloud pick ticket shipped by the FedEx API goes from the site's primary From Address; each box is one
        // Parcel row with its tracking number, and the negotiated charge is written back as the pick ticket's freight. With no
        // primary From Address the carrier's refusal is the request's error.
        [Fact]
        public void AnAutomatedFedExShipmentGoesFromTheSitesShipFromAndWritesItsFreightBack()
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
                    SetUpFedExAccount();

                    var refused = ShippingManagerTests.ShipPickTicket(2, out bool isShipped);
                    Assert.False(isShipped);
                    Assert.Contains("SHIPPER.POSTALCODE.INVALID", refused.ErrorMessage);

                    AddPrimaryShipFrom();
                    var shipRequest = ShippingManagerTests.ShipPickTicket(2, out isShipped);

                    Assert.True(isShipped, shipRequest.ErrorMessage);
                    var result = new ShipRequestRepository().GetShipResultByPK(shipRequest.Id);
                    var shipper = fedex.Shipments[result.ShipmentInformation.MasterTrackingNumber]["shipper"]["address"];
                    Assert.Equal(new[] { "53703", "US" }, new[] { (string)shipper["postalCode"], (string)shipper["countryCode"] });
                    Assert.Equal(2, result.Parcels.Select(p => p.TrackingNumber).Distinct().Count(t => t != null));
                    Assert.Equal(2, result.Parcels.Count);
                    var freight = p21.Transactions.SelectMany(t => t.SelectTokens("Transactions[0].DataElements[*].Rows[*].Edits[*]")).Single(e => (string)e["Name"] == "freight_out");
                    Assert.True(result.ShipmentInformation.ShipmentNegotiatedCharge < result.ShipmentInformation.ShipmentPublishedCharge);
                    Assert.Equal(result.ShipmentInformation.ShipmentNegotiatedCharge.ToString(), (string)freight["Value"]);
                }
            });
        }

        // A FedEx shipment on a PC whose site is not in the licence's site list gets the FedEx shipper, not none.
        [Fact]
        public void AFedExShipmentWithNoLicensedSiteGetsTheFedExShipper()
        {
            InHostsDomain(() =>
            {
                EvlaViaDbFixture.NewDatabase();
                EvlaViaAutoMapper.Configure();
                Config.License.HasSwanLeapParcel = false;
                Config.License.HasFreightPOParcel = false;
                Config.License.CustomerSites.Clear();
                var shipRequest = ShipRequestOf(5);
                shipRequest.Carrier = EvlaVia.Common.Enums.Carriers.FedEx.ToString();
                shipRequest.IsAutomatedShipping = true;
                var manager = System.Activator.CreateInstance(typeof(ERPManager).Assembly.GetType("EvlaVia.UI.AppCode.Managers.ShippingManager"), true);
                manager.GetType().GetMethod("InitializeObjectsByCarrier", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, new object[] { shipRequest });

                Assert.IsType<EvlaVia.Library.Shippers.FedEx.FedExApiShipper>(manager.GetType().GetField("shipper").GetValue(manager));
            });
        }

        /// <summary>The site (US) and the FedEx API account ("key"/"secret") of the FedEx stand-in, in demo mode.</summary>
        internal static void SetUpFedExAccount()
        {
            Config.License.CustomerSites.Add(new CustomerSite { CustomerSiteId = Config.License.CustomerPC.CustomerSiteId, SiteName = "Main", CountryCode = "US" });
            var setup = Config.SystemSetup.CarrierOptions.FedEx;
            setup.ApiKey = "key";
            setup.Password = "secret";
            setup.AccountNo = "510087000";
            setup.Mode = "Demo";
        }

        /// <summary>The site's primary From Address, in Madison WI.</summary>
        internal static void AddPrimaryShipFrom()
        {
            new CountryCodeRepository().Insert(new CountryCode { CountryName = "United States", CountryCodeISO = "US" });
            new FromAddressRepository().Insert(new FromAddress { IsPrimary = true, CompanyName = "EvlaVia Warehouse", Address1 = "1 Dock St", City = "Madison", State = "WI", PostalCode = "53703", CountryName = "United States", Phone = "6085550100" });
        }

        // The shipping manager's carrier choice: an order whose ship via is matched to a SpeeDee Portal service is handed to
        // SpeeDeePortalShipper.
        [Fact]
        public void AShipViaMatchedToASpeeDeePortalServiceGoesToTheSpeeDeePortalShipper()
        {
            InHostsDomain(() =>
            {
                EvlaViaDbFixture.NewDatabase();
                EvlaViaAutoMapper.Configure();
                Config.License.HasSwanLeapParcel = false;
                Config.License.HasFreightPOParcel = false;
                using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    var service = new CarrierService { Carrier = EvlaVia.Common.Enums.Carriers.SpeeDeePortal.ToString(), ServiceName = "SpeeDee Ground", ServiceCode = "SDG", PCId = Config.License.CustomerPC.Id };
                    context.CarrierServices.Add(service);
                    context.SaveChanges();
                    context.CarrierMatches.Add(new CarrierMatch { Match = "SPEEDEE PORTAL", CarrierService_Id = service.Id, PCId = Config.License.CustomerPC.Id });
                    context.SaveChanges();
                }
                var shipRequest = ShipRequestOf(5);
                shipRequest.Orders.Add(new Order { OrderId = "SO-3003", ShipViaCode = "SPEEDEE PORTAL" });
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(SQLitePath.In));
                new ShipRequestRepository().Insert(shipRequest);
                // ShippingManager is internal to EvlaVia.UI. Its Ship settles the carrier from the ship via, then picks the carrier's
                // shipper; the portal's window that the shipper opens is a WPF job that does not run here.
                var manager = System.Activator.CreateInstance(typeof(ERPManager).Assembly.GetType("EvlaVia.UI.AppCode.Managers.ShippingManager"), true);
                new CarrierServiceTransformer().Transform(shipRequest);
                manager.GetType().GetMethod("InitializeObjectsByCarrier", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, new object[] { shipRequest });

                Assert.Equal(EvlaVia.Common.Enums.Carriers.SpeeDeePortal.ToString(), shipRequest.Carrier);
                Assert.IsType<SpeeDeePortalShipper>(manager.GetType().GetField("shipper").GetValue(manager));
            });
        }
    }
}

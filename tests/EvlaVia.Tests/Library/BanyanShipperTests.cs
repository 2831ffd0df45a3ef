using System.IO;
using System.Threading;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Shippers.Banyan;
using EvlaVia.Stubs;
using EvlaVia.Stubs.Banyan;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Library
{
    /// <summary>
    /// A Banyan LTL shipment as the shipping manager hands it on (BanyanShipper through Shipper.Ship): BanyanWriter
    /// imports the load, BanyanReader reads its details back into the ship result, which is reported; against the
    /// Banyan stand-in that the setting BanyanUrl (App.config) points at. EvlaViaDB is an SQLite file.
    /// </summary>
    [Collection("Carrier hosts")]
    public class BanyanShipperTests
    {
        private static StubServer BanyanStub() => StartAt(new BanyanStub("shipper", "secret"), "BanyanUrl");

        // A licensed start's settings with Banyan set up, and an LTL request of two pallets, freight collect, saved as the workstation saves it.
        private static ShipRequest SavedBanyanRequest(string password)
        {
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            Directory.CreateDirectory(Path.GetDirectoryName(SQLitePath.In));
            var banyan = Config.Carrier.Banyan.GeneralSetup;
            banyan.APIOptions.UserID = "shipper";
            banyan.APIOptions.Password = password;
            banyan.APIOptions.ServiceCode = "LTL";
            banyan.APIOptions.PackageType = "Pallets";
            banyan.ShipmentOptions.FreightClass = "70";
            banyan.ShipmentOptions.IsUseOrderWeight = true;
            var shipRequest = ShipRequestOf(850);
            shipRequest.Orders.Add(new Order { OrderWeight = 850 });
            shipRequest.NumberOfParcels = 2;
            shipRequest.Carrier = EvlaVia.Common.Enums.Carriers.Banyan.ToString();
            shipRequest.ShipmentInformation.CarrierFreightPayTerms = "REC";
            new ShipRequestRepository().Insert(shipRequest);
            return shipRequest;
        }

        [Fact]
        public void AnLtlShipmentIsImportedIntoBanyan_ItsLoadDetailsAreTheShipResult()
        {
            InHostsDomain(() =>
            {
                using (var stub = (BanyanStub)BanyanStub())
                {
                    var shipRequest = SavedBanyanRequest("secret");
                    var shipper = new BanyanShipper(shipRequest, null, null);

                    Assert.True(shipper.Ship(new AutoResetEvent(false)), shipRequest.ErrorMessage);

                    var load = Assert.Single(stub.Loads).Value;
                    Assert.Equal("63101", (string)load.SelectToken("Consignee.AddressInfo.Zipcode"));
                    Assert.Equal("850", (string)load.SelectToken("Products[0].Weight"));
                    var info = shipper.ShipResult.ShipmentInformation;
                    Assert.Equal((string)load.SelectToken("Loadinfo.LoadID"), info.LoadID);
                    // No PRO number before pick-up: the BOL number is the tracking number.
                    Assert.Equal((string)load.SelectToken("Loadinfo.BOLNumber"), info.MasterTrackingNumber);
                    Assert.Equal(info.BOL, info.MasterTrackingNumber);
                    Assert.Equal("Stand-in Freight Lines", info.Carrier);
                    Assert.Equal("SFLT", info.SCAC);
                    Assert.Equal("BILL FREIGHT COLLECT", info.CarrierFreightPayTerms);
                    Assert.Equal((double)load.SelectToken("Quotes[0].RawPrice.NetPrice"), info.ShipmentNegotiatedCharge);
                    Assert.Equal((double)load.SelectToken("Quotes[0].CustomerPrice.NetPrice"), info.ShipmentAndHandlingNegotiatedCharge);
                    Assert.Equal(850, info.ShipActualWeight);
                    Assert.Equal(2, info.NumberOfParcels);
                    Assert.Equal(ShipmentStatus.Processed.ToString(), shipRequest.Status);
                }
            });
        }

        // The Banyan SOAP service as the close-out asks it for a load's status: it answers ExecuteFunction, and keeps the action asked for.
        private class BanyanSoapStub : StubServer
        {
            public string SoapAction;

            protected override void Handle(System.Net.HttpListenerContext ctx, string body)
            {
                SoapAction = ctx.Request.Headers["SOAPAction"];
                Reply(ctx, 200, "text/xml; charset=utf-8", "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                    + "<ExecuteFunctionResponse xmlns=\"http://www.banyantechnology.com/Services/ConnectivityPlatform/\"><ExecuteFunctionResult>&lt;Banyan/&gt;</ExecuteFunctionResult></ExecuteFunctionResponse>"
                    + "</soap:Body></soap:Envelope>");
            }
        }

        [Fact]
        public void TheSoapClientsExecuteFunctionAsksForTheExecuteFunctionAction()
        {
            using (var stub = new BanyanSoapStub())
            {
                stub.Start();
                var clientType = typeof(BanyanShipper).Assembly.GetType("EvlaVia.Library.Shippers.Banyan.Api.BanyanServiceClient");
                var client = System.Activator.CreateInstance(clientType, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { stub.BaseUrl + "services/ConnectivityPlatform.asmx" }, null);

                Assert.Equal("<Banyan/>", clientType.GetMethod("ExecuteFunction").Invoke(client, new object[] { "<LoadFunctions/>" }));
                Assert.Equal("\"http://www.banyantechnology.com/Services/ConnectivityPlatform/ExecuteFunction\"", stub.SoapAction);
            }
        }

        [Fact]
        public void ALoadBanyanRefusesFailsTheShipmentWithBanyansError()
        {
            InHostsDomain(() =>
            {
                using (var stub = (BanyanStub)BanyanStub())
                {
                    var shipRequest = SavedBanyanRequest("wrong");
                    var shipper = new BanyanShipper(shipRequest, null, null);

                    Assert.False(shipper.Ship(new AutoResetEvent(false)));

                    Assert.Equal("Banyan: Invalid username or password.", shipRequest.ErrorMessage);
                    Assert.Empty(stub.Loads);
                    Assert.Null(shipper.ShipResult);
                    Assert.NotEqual(ShipmentStatus.Processed.ToString(), shipRequest.Status);
                }
            });
        }
    }
}

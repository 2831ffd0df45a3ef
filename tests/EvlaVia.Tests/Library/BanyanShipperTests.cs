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

        private const string BanyanSoapNs = "http://www.banyantechnology.com/Services/ConnectivityPlatform/";

        // The Banyan SOAP service: it answers every call with the given body, and keeps the action and the request asked for.
        private class BanyanSoapStub : StubServer
        {
            private readonly string answer;
            public string SoapAction;
            public string Request;

            public BanyanSoapStub(string answer) { this.answer = answer; }

            protected override void Handle(System.Net.HttpListenerContext ctx, string body)
            {
                SoapAction = ctx.Request.Headers["SOAPAction"];
                Request = body;
                Reply(ctx, 200, "text/xml; charset=utf-8", "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + answer + "</soap:Body></soap:Envelope>");
            }
        }

        private const System.Reflection.BindingFlags AnyMember = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

        // The SOAP client is internal to the library: it and its types are reached by name.
        private static System.Type BanyanApiType(string name) => typeof(BanyanShipper).Assembly.GetType("EvlaVia.Library.Shippers.Banyan.Api." + name);

        private static object Get(object obj, string property) => obj.GetType().GetProperty(property, AnyMember).GetValue(obj);

        private static object New(string type, params object[] propertiesAndValues)
        {
            var obj = System.Activator.CreateInstance(BanyanApiType(type), true);
            for (int i = 0; i < propertiesAndValues.Length; i += 2)
                obj.GetType().GetProperty((string)propertiesAndValues[i], AnyMember).SetValue(obj, propertiesAndValues[i + 1]);
            return obj;
        }

        private static object CallBanyanSoap(StubServer stub, string method, object argument)
        {
            var clientType = BanyanApiType("BanyanServiceClient");
            var client = System.Activator.CreateInstance(clientType, AnyMember, null, new object[] { stub.BaseUrl + "services/ConnectivityPlatform.asmx" }, null);
            return clientType.GetMethod(method, AnyMember).Invoke(client, new[] { argument });
        }

        [Fact]
        public void TheSoapClientsExecuteFunctionAsksForTheExecuteFunctionAction()
        {
            using (var stub = new BanyanSoapStub("<ExecuteFunctionResponse xmlns=\"" + BanyanSoapNs + "\"><ExecuteFunctionResult>&lt;Banyan/&gt;</ExecuteFunctionResult></ExecuteFunctionResponse>"))
            {
                stub.Start();

                Assert.Equal("<Banyan/>", CallBanyanSoap(stub, "ExecuteFunction", "<LoadFunctions/>"));
                Assert.Equal("\"" + BanyanSoapNs + "ExecuteFunction\"", stub.SoapAction);
            }
        }

        [Fact]
        public void ACarrierLoginCheckSendsTheCredentialsAndReadsBanyansAnswer()
        {
            using (var stub = new BanyanSoapStub("<ValidateCarrierLoginResponse xmlns=\"" + BanyanSoapNs + "\"><ValidateCarrierLoginResult><LoginResult>"
                + "<Status>Success</Status><Server>ws1</Server></LoginResult></ValidateCarrierLoginResult></ValidateCarrierLoginResponse>"))
            {
                stub.Start();
                var login = New("CarrierTestLogin", "BanyanCredentials", New("Credentials", "Username", "shipper", "Password", "secret"), "CarrierSCAC", "SFLT");

                var result = Get(CallBanyanSoap(stub, "ValidateCarrierLogin", login), "LoginResult");

                Assert.Contains("<Username>shipper</Username>", stub.Request);
                Assert.Equal("Success", Get(result, "Status"));
            }
        }

        [Fact]
        public void APendingImportSendsTheLoadAndReadsTheImportedLoadBack()
        {
            using (var stub = new BanyanSoapStub("<PendingImportResponse xmlns=\"" + BanyanSoapNs + "\"><PendingImportResult><Load><Loadinfo><LoadID>4711</LoadID>"
                + "<BOLNumber>BOL-1</BOLNumber></Loadinfo></Load><RatingComplete>true</RatingComplete></PendingImportResult></PendingImportResponse>"))
            {
                stub.Start();
                var request = New("FullLoad_Request", "Loadinfo", New("Load", "BOLNumber", "BOL-1"), "AuthenticationData", New("AuthenticationData", "Username", "shipper"));

                var response = CallBanyanSoap(stub, "PendingImport", request);

                Assert.Contains("<BOLNumber>BOL-1</BOLNumber>", stub.Request);
                Assert.Contains("<Username>shipper</Username>", stub.Request);
                Assert.Equal(4711, Get(Get(Get(response, "Load"), "Loadinfo"), "LoadID"));
                Assert.Equal(true, Get(response, "RatingComplete"));
            }
        }

        [Fact]
        public void ALoadRequestSendsItsShipperAsTheShipperElement()
        {
            using (var stub = new BanyanSoapStub("<PendingImportResponse xmlns=\"" + BanyanSoapNs + "\"><PendingImportResult/></PendingImportResponse>"))
            {
                stub.Start();
                var request = New("FullLoad_Request", "BanyanApiShipper", New("BanyanApiShipper", "CompanyName", "Acme Supply"));

                CallBanyanSoap(stub, "PendingImport", request);

                Assert.Contains("<Shipper><CompanyName>Acme Supply</CompanyName></Shipper>", stub.Request);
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

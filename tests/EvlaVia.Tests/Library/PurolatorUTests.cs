using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Formulas.Core;
using EvlaVia.Library.Shippers.Purolator;
using EvlaVia.Stubs.PurolatorU;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Library
{
    // The PurolatorU shipper adds the order to the Purolator web service (its stand-in on the port App.config gives
    // the ShippingServicesV3Soap_Live/_Sandbox endpoints), and once the label is printed the reader gets the order's
    // status back into a ship result, which a post-carrier action formula hands to the test. The WCF clients read
    // their endpoints from App.config: each test runs in its own app domain, as the carrier tests do.
    [Collection("Carrier hosts")]
    public class PurolatorUTests
    {
        private const int Port = 29161;
        private static readonly string PurolatorCarrier = EvlaVia.Common.Enums.Carriers.Purolator_C.ToString();

        private static ShipRequest NewShipRequest(string service, int parcels, string postalCode = "H3B1A1")
        {
            var shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            shipRequest.Carrier = PurolatorCarrier;
            shipRequest.CarrierService = new CarrierService { ServiceName = service };
            shipRequest.ShipmentInformation.ServiceName = service;
            shipRequest.ShipmentInformation.FreightPayTerms = "Prepaid";
            shipRequest.Orders.Add(new Order { OrderId = "000481" });
            shipRequest.ShipTo = new ShipTo { Company = "Customer", Address1 = "5 Rue Main", City = "Montreal", StateProvinceCounty = "QC", PostalCode = postalCode, CountryName = "Canada" };
            shipRequest.NumberOfParcels = parcels;
            for (int i = 0; i < parcels; i++)
            {
                shipRequest.Parcels.Add(new Parcel { ParActualWeight = 3 + i });
            }
            return shipRequest;
        }

        // Mono finds an endpoint's contract by its configuration name, scanning the types of the loaded assemblies in
        // their load order; it stops at an assembly whose types need WPF (EvlaVia.UI), and skips that assembly on the next
        // search. The contracts are looked up until the search has passed them.
        private static void FindContracts()
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    new EvlaVia.Library.PurolatorService.Live.ShippingServicesV3SoapClient("ShippingServicesV3Soap_Live");
                    new EvlaVia.Library.PurolatorService.Sandbox.ShippingServicesV3SoapClient("ShippingServicesV3Soap_Sandbox");
                    return;
                }
                catch (ReflectionTypeLoadException) when (attempt < 10)
                {
                }
            }
        }

        // One API account a mode; only the last has the password the service takes.
        private static void NewDatabase(params string[] modes)
        {
            FindContracts();
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            Config.License.CustomerPC.AID = "A7";
            for (int i = 0; i < modes.Length; i++)
            {
                string password = i == modes.Length - 1 ? "secret" : "expired";
                new ApiAccountRepository().Insert(new ApiAccount { Carrier = PurolatorCarrier, UserId = "user", Password = password, Custom1 = "C-100", Custom2 = "C-LTL", Mode = modes[i] });
            }
        }

        // A post-carrier action formula, compiled as the program does at start (usings without WPF, which Mono lacks),
        // that keeps the ship result the results reporter is given.
        private static void KeepPostCarrierResult()
        {
            FormulaUsings.Save(FormulaUsings.Defaults.Where(p => !p.StartsWith("System.Windows") && !p.StartsWith("EvlaVia.WPF")));
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.Formulas.Add(new Formula { Name = "Kept", FormulaType = "UserDefined", FormulaCategoryType = ActionFormulaType.PostCarrier.ToString(), IsEnabled = true, PCId = Config.License.CustomerPC.Id,
                    FormulaText = "AppDomain.CurrentDomain.SetData(\"shipResult\", shipResult); result = \"\";" });
                context.SaveChanges();
            }
            Config.LoadSettings();
            new EvlaViaCompiler().CompileAndLoadAssembly(Config.FormulaList, Config.EvlaViaClassList);
        }

        // The workstation's "label printed": the reader reports the order's results.
        private static ShipResult LabelPrinted(ShipRequest shipRequest)
        {
            AppDomain.CurrentDomain.SetData("shipResult", null);
            new PurolatorUReader().ReportResults(shipRequest);
            return (ShipResult)AppDomain.CurrentDomain.GetData("shipResult");
        }

        [Fact]
        public void ShippedOrderIsReadBackWithItsTrackingNumbersAndCharges()
        {
            InHostsDomain(() =>
            {
                NewDatabase(PurolatorMode.Live.ToString());
                string tid = Config.DefaultSettings.TID;
                KeepPostCarrierResult();
                using (StartAt(new PurolatorShippingStub("user", "secret", "C-100"), Port))
                {
                    var shipRequest = NewShipRequest("Purolator Ground", 2);
                    Assert.True(new PurolatorUShipper(shipRequest, null).ShipToCarrier(new AutoResetEvent(false)));
                    Assert.Equal(tid, Config.DefaultSettings.TIDInitialised);

                    var result = LabelPrinted(shipRequest);

                    Assert.Equal(ShipmentStatus.Processed.ToString(), shipRequest.Status);
                    Assert.Equal("481/A7" + tid, result.ShipmentInformation.LoadID);
                    Assert.Equal("GROUND", result.ShipmentInformation.ServiceType);
                    Assert.Equal(2, result.ShipmentInformation.NumberOfParcels);
                    Assert.Equal(new double?[] { 3, 4 }, result.Parcels.Select(p => p.ParActualWeight));
                    Assert.Equal(2, result.Parcels.Select(p => p.TrackingNumber).Distinct().Count());
                    Assert.Equal(result.Parcels[0].TrackingNumber, result.ShipmentInformation.MasterTrackingNumber);
                    Assert.Equal(14.25, result.Parcels[1].ParPublishedCharge);
                    Assert.Equal(28.50, result.ShipmentInformation.ShipmentPublishedCharge);
                    Assert.Equal(28.50, result.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge);

                    // Sent collect the freight carries no charge; an order the service does not know gives no result.
                    shipRequest.ShipmentInformation.FreightPayTerms = "Collect";
                    var collect = LabelPrinted(shipRequest);
                    Assert.Equal(0.0, collect.ShipmentInformation.ShipmentPublishedCharge);
                    Assert.Equal(result.ShipmentInformation.MasterTrackingNumber, collect.ShipmentInformation.MasterTrackingNumber);
                    var unknown = NewShipRequest("Purolator Ground", 1);
                    unknown.Orders.First().OrderId = "999";
                    Assert.Null(LabelPrinted(unknown).ShipmentInformation.MasterTrackingNumber);
                }
            });
        }

        [Fact]
        public void AnLtlOrderGoesToTheAccountTheIndexNamesWithItsLtlClientId()
        {
            InHostsDomain(() =>
            {
                NewDatabase(PurolatorMode.Live.ToString(), PurolatorMode.Sandbox.ToString());
                Config.Carrier.Purolator.PurolatorU.GeneralSetup.APIOptions.AccountIndex = "Static Values.1";
                KeepPostCarrierResult();
                using (StartAt(new PurolatorShippingStub("user", "secret", "C-LTL"), Port))
                {
                    var shipRequest = NewShipRequest("Purolator LTL", 1);
                    Assert.True(new PurolatorUShipper(shipRequest, null).ShipToCarrier(new AutoResetEvent(false)));

                    var result = LabelPrinted(shipRequest);

                    Assert.Equal("LTL", result.ShipmentInformation.ServiceType);
                    Assert.Equal(96.00, result.ShipmentInformation.ShipmentPublishedCharge);
                    Assert.NotNull(result.ShipmentInformation.MasterTrackingNumber);
                }
            });
        }

        [Fact]
        public void AnOrderTheServiceRefusesStopsTheShipmentWithItsMessage()
        {
            InHostsDomain(() =>
            {
                NewDatabase(PurolatorMode.Sandbox.ToString());
                string tid = Config.DefaultSettings.TID;
                using (StartAt(new PurolatorShippingStub("user", "secret", "C-100"), Port))
                {
                    var shipRequest = NewShipRequest("Purolator Express", 1, postalCode: "");

                    var error = Assert.Throws<Exception>(() => new PurolatorUShipper(shipRequest, null).ShipToCarrier(new AutoResetEvent(false)));

                    Assert.StartsWith("Failed.", error.Message);
                    Assert.Contains("postal code", error.Message);
                    Assert.Equal(tid, Config.DefaultSettings.TID);
                }
            });
        }

        [Fact]
        public void TheConnectionTestAcceptsTheAccountAndRefusesWrongCredentialsOrNoService()
        {
            InHostsDomain(() =>
            {
                FindContracts();
                EvlaViaAutoMapper.Configure();
                var reader = new PurolatorUReader();
                using (StartAt(new PurolatorShippingStub("user", "secret", "C-100"), Port))
                {
                    Assert.True(reader.IsConnect("user", "secret", "C-100", PurolatorMode.Live));
                    Assert.True(reader.IsConnect("user", "secret", "C-100", PurolatorMode.Sandbox));
                    Assert.False(reader.IsConnect("user", "wrong", "C-100", PurolatorMode.Live));
                }
                Assert.False(reader.IsConnect("user", "secret", "C-100", PurolatorMode.Live));
            });
        }
    }
}

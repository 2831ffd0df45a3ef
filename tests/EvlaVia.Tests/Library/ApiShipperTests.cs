using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using VoidShipment = EvlaVia.Configuration.Entities.Models.VoidShipment;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.CarrierApi.PurolatorC.ShipWebReference;
using EvlaVia.Formulas.Core;
using EvlaVia.Library.Shippers.FedEx;
using EvlaVia.Library.Shippers.Purolator_C;
using EvlaVia.Library.Voiders;
using EvlaVia.Stubs;
using EvlaVia.Stubs.Carriers.FedEx;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Library
{
    /// <summary>
    /// An automated FedEx shipment as the shipping manager hands it on (FedExApiShipper through Shipper.Ship,
    /// ResultsReporter after it) and its void through the Voider, against the FedEx stand-in; EvlaViaDB is an SQLite file.
    /// </summary>
    [Collection("Carrier hosts")]
    public class ApiShipperTests
    {
        private static StubServer FedExStub() => StartAt(new FedExStub("key", "secret"), "FedEx_BaseUrlDemo");

        // A licensed start's settings with the FedEx API set up, and an automated FedEx request of two parcels saved as the workstation saves it.
        private static ShipRequest SavedFedExRequest(string apiServiceId)
        {
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            var fedex = Config.SystemSetup.CarrierOptions.FedEx;
            fedex.ApiKey = "key";
            fedex.Password = "secret";
            fedex.AccountNo = "510087000";
            fedex.Mode = "Demo";
            var shipRequest = ShipRequestOf(5);
            shipRequest.Parcels.Add(new Parcel { ParActualWeight = 7, Length = 12, Width = 10, Height = 8 });
            shipRequest.Carrier = EvlaVia.Common.Enums.Carriers.FedEx.ToString();
            shipRequest.IsAutomatedShipping = true;
            shipRequest.CarrierService = new CarrierService { Carrier = shipRequest.Carrier, ServiceCode = "92", ApiServiceId = apiServiceId };
            shipRequest.ShipmentInformation.ServiceCode = "92";
            new ShipRequestRepository().Insert(shipRequest);
            return shipRequest;
        }

        [Fact]
        public void AnAutomatedFedExShipmentIsLabelledByTheCarrierReportedProcessed_ThenVoidedWithTheCarrier()
        {
            InHostsDomain(() =>
            {
                using (FedExStub())
                {
                    var shipRequest = SavedFedExRequest("FEDEX_GROUND");
                    // A post-carrier action formula, compiled as the program does at start (usings without WPF, which Mono lacks).
                    FormulaUsings.Save(FormulaUsings.Defaults.Where(p => !p.StartsWith("System.Windows") && !p.StartsWith("EvlaVia.WPF")));
                    using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                    {
                        context.Formulas.Add(new Formula { Name = "Posted", FormulaType = "UserDefined", FormulaCategoryType = ActionFormulaType.PostCarrier.ToString(), IsEnabled = true, PCId = Config.License.CustomerPC.Id,
                            FormulaText = "shipResult.ShipmentInformation.Reference3 = \"POSTED \" + shipResult.ShipmentInformation.MasterTrackingNumber; result = \"\";" });
                        context.SaveChanges();
                    }
                    Config.LoadSettings();
                    new EvlaViaCompiler().CompileAndLoadAssembly(Config.FormulaList, Config.EvlaViaClassList);
                    var shipper = new FedExApiShipper(shipRequest) { labelFolder = Path.Combine(Path.GetTempPath(), "evlavia-labels-" + shipRequest.Id + "-" + System.Guid.NewGuid().ToString("N")) };

                    Assert.True(shipper.Ship(new AutoResetEvent(false)), shipRequest.ErrorMessage);

                    var result = shipper.ShipResult;
                    var trackingNumbers = result.Parcels.Select(p => p.TrackingNumber).ToList();
                    Assert.Equal(2, trackingNumbers.Distinct().Count(t => !string.IsNullOrEmpty(t)));
                    Assert.Equal(trackingNumbers[0], result.ShipmentInformation.MasterTrackingNumber);
                    Assert.All(trackingNumbers, t => Assert.StartsWith("^XA", File.ReadAllText(Path.Combine(shipper.labelFolder, t + ".zpl"))));
                    Assert.True(result.ShipmentInformation.ShipmentPublishedCharge > result.ShipmentInformation.ShipmentNegotiatedCharge);
                    Assert.Equal(result.ShipmentInformation.ShipmentPublishedCharge.Value, result.Parcels.Sum(p => p.ParPublishedCharge.Value), 2);
                    Assert.Equal(ShipmentStatus.Processed.ToString(), shipRequest.Status);
                    Assert.Equal("POSTED " + result.ShipmentInformation.MasterTrackingNumber, result.ShipmentInformation.Reference3);

                    var carrierVoid = new CarrierVoidRepository().CreateNewObject(shipRequest, result, shipRequest.Carrier);
                    new Voider().Void(new List<VoidShipment> { new VoidShipment(carrierVoid, shipRequest, result) });

                    var saved = new ShipRequestRepository().GetShipRequestByPK(shipRequest.Id);
                    Assert.True(saved.IsVoid);
                    Assert.Equal(ShipmentStatus.Voided.ToString(), saved.Status);
                }
            });
        }

        [Fact]
        public void AServiceTheCarrierDoesNotKnowFailsTheShipmentWithTheCarriersError()
        {
            InHostsDomain(() =>
            {
                using (FedExStub())
                {
                    // No API service id: the desktop program's service code goes to the API, which refuses it.
                    var shipRequest = SavedFedExRequest(null);
                    var shipper = new FedExApiShipper(shipRequest);

                    Assert.False(shipper.Ship(new AutoResetEvent(false)));

                    Assert.Contains("SERVICE.TYPE.INVALID", shipRequest.ErrorMessage);
                    Assert.Null(shipper.ShipResult);
                    Assert.All(shipRequest.Parcels, p => Assert.Null(p.TrackingNumber));
                    Assert.NotEqual(ShipmentStatus.Processed.ToString(), shipRequest.Status);
                }
            });
        }

        [Fact]
        public void AVoidTheCarrierRefusesLeavesTheShipment_AProgramShipmentIsVoidedWithoutTheCarrier()
        {
            InHostsDomain(() =>
            {
                using (FedExStub())
                {
                    var apiShipment = SavedFedExRequest("FEDEX_GROUND");
                    var unknownLabel = new ShipResult { ShipmentInformation = new ShipmentInformation { MasterTrackingNumber = "799999999999" } };
                    var programShipment = ShipRequestOf(3);
                    programShipment.Carrier = EvlaVia.Common.Enums.Carriers.FedEx.ToString();
                    new ShipRequestRepository().Insert(programShipment);
                    var programResult = new ShipResult { ShipmentInformation = new ShipmentInformation { MasterTrackingNumber = "799999999998" } };

                    new Voider().Void(new List<VoidShipment>
                    {
                        new VoidShipment(new CarrierVoid { TrackingNumber = "799999999999" }, apiShipment, unknownLabel),
                        new VoidShipment(new CarrierVoid { TrackingNumber = "799999999998" }, programShipment, programResult)
                    });

                    Assert.False(new ShipRequestRepository().GetShipRequestByPK(apiShipment.Id).IsVoid);
                    Assert.True(new ShipRequestRepository().GetShipRequestByPK(programShipment.Id).IsVoid);
                    // The log viewer tells the operator the void was cancelled instead of marked void.
                    Assert.True(apiShipment.IsCancelled);
                    Assert.False(programShipment.IsCancelled);
                }
            });
        }

        [Fact]
        public void APurolatorCApiShipmentThatThrowsFails()
        {
            InHostsDomain(() =>
            {
                EvlaViaAutoMapper.Configure();
                var shipRequest = ShipRequestOf(3);
                shipRequest.ShipFrom = null;

                Assert.False(new PurolatorCApiShipper(shipRequest).ShipToCarrier(new AutoResetEvent(false)));
                Assert.StartsWith("PurolatorCApiShipper: ", shipRequest.ErrorMessage);
            });
        }

        [Fact]
        public void APurolatorCApiShipmentBillsTheConfiguredAccount()
        {
            InHostsDomain(() =>
            {
                EvlaViaDbFixture.NewDatabase();
                EvlaViaAutoMapper.Configure();
                Config.Carrier.Purolator.PurolatorC.SpecialService.FreightPaymentTerms.BillingAccount = "1234567";
                var shipRequest = ShipRequestOf(3);
                shipRequest.IsCancelled = true; // as a before-sending formula cancels it, once the request is built

                Assert.False(new PurolatorCApiShipper(shipRequest).ShipToCarrier(new AutoResetEvent(false)));
                Assert.Equal("1234567", ((CreateShipmentRequestContainer)shipRequest.CarrierApiRequestModel).AccountNumber);
            });
        }
    }
}

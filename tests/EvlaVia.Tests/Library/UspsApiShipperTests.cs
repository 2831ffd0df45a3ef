using System.IO;
using System.Linq;
using System.Threading;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Shippers.USPS;
using EvlaVia.Stubs;
using EvlaVia.Stubs.Carriers.USPS;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Library
{
    /// <summary>
    /// An automated USPS shipment through Shipper.Ship and UspsApiShipper against the USPS stand-in: OAuth, the
    /// payment authorization of the set-up role, a label a parcel. The host is the USPS base URL of the setup.
    /// </summary>
    [Collection("Config")]
    public class UspsApiShipperTests
    {
        private static StubServer Stub()
        {
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            var stub = new UspsStub("usps-key", "usps-secret").Start();
            var usps = Config.SystemSetup.CarrierOptions.USPS;
            usps.BaseUrl = stub.BaseUrl;
            usps.UserId = "usps-key";
            usps.Password = "usps-secret";
            usps.Mode = "Demo";
            new UspsRoleRepository().Insert(new UspsRole { RoleName = "PAYER", CRID = "56982563", MID = "904128936", ManifestMID = "904128936", AccountType = "EPS", AccountNumber = "1000405525" });
            return stub;
        }

        // An automated USPS request of a 5 lb and a 7 lb parcel, saved as the workstation saves it.
        private static ShipRequest SavedUspsRequest(string apiServiceId)
        {
            var shipRequest = ShipRequestOf(5);
            shipRequest.Parcels.Add(new Parcel { ParActualWeight = 7, Length = 12, Width = 10, Height = 8 });
            shipRequest.Carrier = EvlaVia.Common.Enums.Carriers.USPS.ToString();
            shipRequest.IsAutomatedShipping = true;
            shipRequest.CarrierService = new CarrierService { Carrier = shipRequest.Carrier, ServiceCode = "GA", ApiServiceId = apiServiceId };
            shipRequest.ShipmentInformation.ServiceCode = "GA";
            new ShipRequestRepository().Insert(shipRequest);
            return shipRequest;
        }

        [Fact]
        public void EachParcelGetsItsOwnLabel_TheShipmentIsChargedTheirPostage()
        {
            using (Stub())
            {
                var shipRequest = SavedUspsRequest("USPS_GROUND_ADVANTAGE");
                var shipper = new UspsApiShipper(shipRequest) { labelFolder = Path.Combine(Path.GetTempPath(), "evlavia-usps-" + System.Guid.NewGuid().ToString("N")) };

                Assert.True(shipper.Ship(new AutoResetEvent(false)), shipRequest.ErrorMessage);

                var result = shipper.ShipResult;
                var trackingNumbers = result.Parcels.Select(p => p.TrackingNumber).ToList();
                Assert.Equal(2, trackingNumbers.Distinct().Count(t => t != null && t.Length == 22));
                Assert.All(trackingNumbers, t => Assert.StartsWith("^XA", File.ReadAllText(Path.Combine(shipper.labelFolder, t + ".zpl"))));
                Assert.True(result.Parcels[1].ParPublishedCharge > result.Parcels[0].ParPublishedCharge);
                Assert.Equal(result.Parcels.Sum(p => p.ParPublishedCharge.Value), result.ShipmentInformation.ShipmentPublishedCharge.Value, 2);
                Assert.Equal(result.ShipmentInformation.ShipmentPublishedCharge, result.ShipmentInformation.ShipmentNegotiatedCharge);
            }
        }

        [Fact]
        public void AMailClassUspsDoesNotKnowFailsTheShipmentWithUspsError()
        {
            using (Stub())
            {
                // No API service id: the desktop program's service code goes to USPS as the mail class.
                var shipRequest = SavedUspsRequest(null);
                var shipper = new UspsApiShipper(shipRequest);

                Assert.False(shipper.Ship(new AutoResetEvent(false)));

                Assert.StartsWith("USPS: ", shipRequest.ErrorMessage);
                Assert.Contains("INVALID_MAIL_CLASS", shipRequest.ErrorMessage);
                Assert.Null(shipper.ShipResult);
                Assert.All(shipRequest.Parcels, p => Assert.Null(p.TrackingNumber));
            }
        }
    }
}

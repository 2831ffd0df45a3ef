using System.IO;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.UI
{
    [Collection("Config")]
    public class LogViewerQueryTests
    {
        // Log viewer detail: a shipment stored as the workstation stores it (Insert, then Update) has its ship-to and shipment fields listed field by field; the edit before a re-ship
        // changes its carrier and service, which the next listing shows.
        [Fact]
        public void AStoredShipmentIsListedAndItsCarrierEdited()
        {
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            var shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            shipRequest.Carrier = "UPS";
            shipRequest.ShipTo.Company = "Acme";
            shipRequest.ShipmentInformation.Carrier = "UPS";
            shipRequest.ShipmentInformation.ServiceName = "Ground";
            Directory.CreateDirectory(Path.GetDirectoryName(SQLitePath.In));
            File.Delete(SQLitePath.In);
            var shipRequests = new ShipRequestRepository();
            shipRequests.Insert(shipRequest);
            shipRequests.Update(shipRequest);
            var repository = new LogViewerRepository();

            Assert.Equal("Acme", repository.LoadShipTo(shipRequest).Single(p => p.FieldName == "Company").ToCarrier);
            Assert.Equal("Ground", repository.LoadShipmentInformations(shipRequest).Single(p => p.FieldName == "ServiceName").ToCarrier);

            repository.UpdateShipmentInformation(shipRequest.Id, "FedEx", "FedEx Ground");

            var fields = repository.LoadShipmentInformations(shipRequest, false);
            Assert.Equal("FedEx", fields.Single(p => p.FieldName == "Carrier").ToCarrier);
            Assert.Equal("FedEx Ground", fields.Single(p => p.FieldName == "ServiceName").ToCarrier);
            Assert.Equal(fields.Select(p => p.FieldName).OrderBy(p => p), fields.Select(p => p.FieldName));
        }
    }
}

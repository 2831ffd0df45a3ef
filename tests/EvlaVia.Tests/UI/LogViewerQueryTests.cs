using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.UI
{
    [Collection("Config")]
    public class LogViewerQueryTests
    {
        // Log viewer detail: a stored shipment has its ship-to and shipment fields listed field by field; the edit before a
        // re-ship changes its carrier and service, which the next listing shows.
        [Fact]
        public void AStoredShipmentIsListedAndItsCarrierEdited()
        {
            EvlaViaDbFixture.NewDatabase();
            var shipRequest = new ShipRequest { Carrier = "UPS" };
            new ShipRequestRepository().Insert(shipRequest);
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.ShipToes.Add(new ShipTo { ShipRequest_Id = shipRequest.Id, Company = "Acme" });
                context.ShipmentInformations.Add(new ShipmentInformation { ShipRequest_Id = shipRequest.Id, Carrier = "UPS", ServiceName = "Ground" });
                context.SaveChanges();
            }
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

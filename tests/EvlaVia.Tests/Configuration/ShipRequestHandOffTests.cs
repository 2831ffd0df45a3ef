using System.IO;
using System.Linq;
using System.Threading;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using Xunit;

namespace EvlaVia.Tests.Configuration
{
    [Collection("Config")]
    public class ShipRequestHandOffTests
    {
        [Fact]
        public void ShipRequestGoesToTheInFileAndTheCarriersResultIsReadFromTheOutFile()
        {
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            // A fresh start: the program's SQLite folder is not there yet.
            if (Directory.Exists(Path.GetDirectoryName(SQLitePath.In))) Directory.Delete(Path.GetDirectoryName(SQLitePath.In), true);

            var shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            shipRequest.Carrier = "UPS";
            shipRequest.ShipTo.Company = "Acme";
            shipRequest.ShipmentInformation.NumberOfParcels = 1;
            shipRequest.Parcels.Add(new Parcel { TrackingNumber = "" });
            var repository = new ShipRequestRepository();
            repository.Insert(shipRequest);
            repository.Update(shipRequest);

            using (var inFile = new ConfigContext_SQLite(SQLitePath.In))
            {
                Assert.Equal("Acme", inFile.ShipToes.Single().Company);
                Assert.Equal(shipRequest.Id, inFile.Parcels.Single().ShipRequest_Id);
                Assert.Equal("UPS", inFile.ShipmentInformations.Single().Carrier);
            }

            using (var outFile = new ConfigContext_SQLite(SQLitePath.Out))
            {
                outFile.ShipmentInformations.Add(new ShipmentInformation_SQLite { ShipRequest_Id = shipRequest.Id, NumberOfParcels = 1, MasterTrackingNumber = "1Z999", ShipmentPublishedCharge = 15.5 });
                outFile.Parcels.Add(new Parcel_SQLite { ShipRequest_Id = shipRequest.Id, TrackingNumber = "1Z999" });
                outFile.ShipToes.Add(new ShipTo_SQLite { ShipRequest_Id = shipRequest.Id, Company = "Acme" });
                outFile.SaveChanges();
            }

            var result = new ShipResultRepository().GetResults(new AutoResetEvent(false));

            Assert.Equal("1Z999", result.ShipmentInformation.MasterTrackingNumber);
            Assert.Equal(15.5, result.ShipmentInformation.ShipmentPublishedCharge);
            Assert.Equal("1Z999", result.Parcels.Single().TrackingNumber);
        }
    }
}

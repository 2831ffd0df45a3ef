using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Library.Transformers.Inbound;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Library
{
    /// <summary>
    /// The carrier and service a ship request gets from its order's ship via, as the shipping manager asks before it
    /// picks the shipper; EvlaViaDB is an SQLite file.
    /// </summary>
    [Collection("Config")]
    public class CarrierServiceTransformerTests
    {
        private static ShipRequest OrderShippedVia(string shipViaCode)
        {
            var shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            shipRequest.Orders.Add(new Order { OrderId = "SO-2002", ShipViaCode = shipViaCode });
            return shipRequest;
        }

        [Fact]
        public void AShipViaWithACarrierMatchGetsItsServiceAndPackage_AnotherIsUnknown()
        {
            EvlaViaDbFixture.NewDatabase();
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var ground = new CarrierService { Carrier = "FedEx", ServiceName = "FedEx Ground", ServiceCode = "92", ApiServiceId = "FEDEX_GROUND", PCId = Config.License.CustomerPC.Id };
                var pak = new Package { PackageName = "FedEx Pak", PCId = Config.License.CustomerPC.Id };
                context.CarrierServices.Add(ground);
                context.Packages.Add(pak);
                context.SaveChanges();
                context.CarrierMatches.Add(new CarrierMatch { Match = "FDXG", CarrierService_Id = ground.Id, Package_Id = pak.Id, IsOffersSatDelivery = true, PCId = Config.License.CustomerPC.Id });
                context.SaveChanges();
            }
            var matched = OrderShippedVia(" fdxg");
            var unmatched = OrderShippedVia("WILL CALL");

            new CarrierServiceTransformer().Transform(matched);
            new CarrierServiceTransformer().Transform(unmatched);

            Assert.Equal("FedEx", matched.Carrier);
            Assert.Equal("FEDEX_GROUND", matched.CarrierService.ApiServiceId);
            Assert.True(matched.CarrierService.IsOffersSatDelivery);
            Assert.Equal("92", matched.ShipmentInformation.ServiceCode);
            Assert.Equal("FedEx Ground", matched.ShipmentInformation.ServiceName);
            Assert.Equal("FedEx Pak", matched.ShipmentInformation.PackagingType);
            Assert.Equal(EvlaVia.Common.Enums.Carriers.Unknown.ToString(), unmatched.Carrier);
        }
    }
}

using System.Reflection;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Shippers.SpeeDeePortal;
using EvlaVia.Library.Transformers.Inbound;
using EvlaVia.Tests.Configuration;
using EvlaVia.UI.AppCode.Managers;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.UI
{
    [Collection("Carrier hosts")]
    public class ShippingManagerCarrierTests
    {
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

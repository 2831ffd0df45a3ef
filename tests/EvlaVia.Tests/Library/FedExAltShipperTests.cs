using System;
using System.IO;
using System.Threading;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Shippers.FedEx_Alt;
using EvlaVia.Stubs.FedExAlt;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Library
{
    [Collection("Config")]
    public class FedExAltShipperTests
    {
        private static ShipRequest Request(string toPostalCode)
        {
            var shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            shipRequest.Carrier = EvlaVia.Common.Enums.Carriers.FedEx.ToString();
            shipRequest.Orders.Add(new Order { OrderId = "SO-" + Guid.NewGuid().ToString("N").Substring(0, 6) });
            shipRequest.ShipFrom.Company = "Evla Works";
            shipRequest.ShipFrom.PostalCode = "10001";
            shipRequest.ShipTo.Company = "Acme North";
            shipRequest.ShipTo.Address1 = "12 Main St";
            shipRequest.ShipTo.City = "Chicago";
            shipRequest.ShipTo.PostalCode = toPostalCode;
            shipRequest.ShipmentInformation.ServiceCode = "92";
            shipRequest.ShipmentInformation.ShipDate = "2026-12-18";
            shipRequest.ShipmentInformation.ShipmentWeightUom = "lbs";
            shipRequest.Parcels.Add(new Parcel { ParActualWeight = 4.5 });
            shipRequest.Parcels.Add(new Parcel { ParActualWeight = 2 });
            return shipRequest;
        }

        private static string Folder(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "fedexalt-" + Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(path);
            return path;
        }

        private static bool Ship(ShipRequest shipRequest, AutoResetEvent cancelShipment, out string outFolder)
        {
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            Directory.CreateDirectory(Path.GetDirectoryName(SQLitePath.In));
            new ShipRequestRepository().Insert(shipRequest);
            string inFolder = Folder("in");
            outFolder = Folder("out");
            Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathIN = inFolder;
            Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathOUT = outFolder;
            using (new FedExShipManagerStub(inFolder, outFolder).Start())
            {
                return new FedExAltShipper(shipRequest, null).Ship(cancelShipment);
            }
        }

        [Fact]
        public void ShipHandsTheInFileOverAndReportsTheOutFilesCharges()
        {
            var shipRequest = Request("60601");

            Assert.True(Ship(shipRequest, new AutoResetEvent(false), out string outFolder));

            Assert.Empty(Directory.GetFiles(outFolder));
            Assert.NotEqual(ShipmentStatus.Cancelled.ToString(), shipRequest.Status);
            Assert.Equal("2026-12-18", shipRequest.ShipmentInformation.ShipDate);
            Assert.Equal("92", shipRequest.ShipmentInformation.ServiceCode);
            Assert.True(shipRequest.ShipmentInformation.ShipmentNegotiatedCharge > 0);
            Assert.True(shipRequest.ShipmentInformation.ShipmentPublishedCharge > shipRequest.ShipmentInformation.ShipmentNegotiatedCharge);
            Assert.Equal("Chicago", shipRequest.ShipTo.City);
        }

        [Fact]
        public void AnAddressWithACommaIsReadBackWhole()
        {
            var shipRequest = Request("60601");
            shipRequest.ShipTo.Address1 = "Dock \"B\", 12 Main St";

            Assert.True(Ship(shipRequest, new AutoResetEvent(false), out _));

            Assert.Equal("Dock 'B', 12 Main St", shipRequest.ShipTo.Address1);
            Assert.Equal("Chicago", shipRequest.ShipTo.City);
        }

        [Fact]
        public void AnErrorInTheOutFileCancelsTheShipment()
        {
            var shipRequest = Request("");

            Ship(shipRequest, new AutoResetEvent(false), out _);

            Assert.True(shipRequest.IsCancelled);
            Assert.Equal(ShipmentStatus.Cancelled.ToString(), shipRequest.Status);
            Assert.Null(shipRequest.ShipmentInformation.ShipmentNegotiatedCharge);
        }

        [Fact]
        public void CancelledWhileWaitingForTheOutFileReportsNothing()
        {
            var shipRequest = Request("60601");

            Assert.False(Ship(shipRequest, new AutoResetEvent(true), out _));

            Assert.Null(shipRequest.ShipmentInformation.ShipmentNegotiatedCharge);
        }

        [Fact]
        public void AnotherOrdersOutFileIsLeftAlone()
        {
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            string outFolder = Folder("out");
            Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathOUT = outFolder;
            string leftover = Path.Combine(outFolder, "SO-OTHER_7.out");
            File.WriteAllText(leftover, "0,\"120\"15,\"Boston\"99,\"\"");
            var cancel = new AutoResetEvent(false);
            using (new Timer(_ => cancel.Set(), null, 3000, Timeout.Infinite))
            {
                Assert.Null(new FedExAltShipper(Request("60601"), null).GetResults(cancel));
            }
            Assert.True(File.Exists(leftover));
        }
    }
}

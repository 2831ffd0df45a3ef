using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Stubs.SytelineCloud;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Results;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Erp
{
    // The helper reads its hosts from appSettings, so these run as the carrier tests do, each in a new app domain.
    [Collection("Carrier hosts")]
    public class SytelineCloudTests
    {
        [Fact]
        public void CredentialsAreCheckedThroughThePasswordGrant()
        {
            InHostsDomain(() =>
            {
                using (var stub = StartAt(new SytelineCloudStub("app", "secret", "user", "pw"), "SytelineCloudSsoHost"))
                {
                    var helper = new SytelineCloudHelper();

                    var token = helper.RequestAccessToken("app", "secret", "user", "pw", "TENANT_PRD");
                    Assert.False(string.IsNullOrEmpty(token.access_token));
                    Assert.Equal(7200, token.expires_in);

                    Assert.False(helper.TestApiCredentials("app", "secret", "user", "wrong", "TENANT_PRD"));
                    Assert.False(helper.TestApiCredentials("app", "other", "user", "pw", "TENANT_PRD"));
                }
            });
        }

        // A shipment of a Syteline Cloud licence in customer-order mode: the results go to the cloud, the freight onto the CO.
        [Fact]
        public void CustomerOrderFreightOfACloudLicenceIsWrittenBackThroughTheCosIdo()
        {
            InHostsDomain(() =>
            {
                using (var stub = (SytelineCloudStub)StartAt(new SytelineCloudStub("app", "secret", "user", "pw"), "SytelineCloudApiHost"))
                {
                    EvlaViaDbFixture.NewDatabase();
                    new ERPDataSourceRepository().Insert(new ERPDataSource { IsPrimary = true, DataSourceType = 1, ApiHost = "app", ApiKey = "secret", ApiUsername = "user", ApiPassword = "pw", ApiPlant = "TENANT_PRD" });
                    EvlaVia.Configuration.Mappers.EvlaViaAutoMapper.Configure();
                    Config.License.ERPName = ERPName.SytelineCloud.GetEnumDescription();
                    Config.ERP.Syteline.Mode = SytelineConfigMode.CO;
                    var shipRequest = new ShipRequest();
                    shipRequest.Orders.Add(new Order { OrderId = "CO0001", ErpFreightCharge = 42.5 });
                    var shipResult = new ShipResult { ShipmentInformation = new ShipmentInformation(), Parcels = new List<Parcel> { new Parcel() } };

                    new EvlaVia.Library.ResultsReporter().ReportERPResults(shipRequest, shipResult);

                    var properties = stub.Changes["SLCos"].Single()["Properties"].ToDictionary(p => (string)p["Name"], p => (string)p["Value"]);
                    Assert.Equal("CO0001", properties["CoNum"]);
                    Assert.Equal("42.5", properties["Freight"]);
                }
            });
        }

        [Fact]
        public void TransferFreightIsWrittenBackThroughTheTransfersIdo()
        {
            InHostsDomain(() =>
            {
                using (var stub = (SytelineCloudStub)StartAt(new SytelineCloudStub("app", "secret", "user", "pw"), "SytelineCloudApiHost"))
                {
                    EvlaViaDbFixture.NewDatabase();
                    new ERPDataSourceRepository().Insert(new ERPDataSource { IsPrimary = true, DataSourceType = 1, ApiHost = "app", ApiKey = "secret", ApiUsername = "user", ApiPassword = "pw", ApiPlant = "TENANT_PRD" });
                    Config.ERP.Syteline.Mode = SytelineConfigMode.TRO;
                    var shipRequest = new ShipRequest();
                    shipRequest.Orders.Add(new Order { OrderId = "TR0001", ErpFreightCharge = 42.5 });
                    var shipResult = new ShipResult
                    {
                        ShipmentInformation = new ShipmentInformation { ShipActualWeight = 7.5 },
                        Parcels = new List<Parcel> { new Parcel(), new Parcel() }
                    };

                    new SytelineCloudResultsReporter().ReportResults(shipRequest, shipResult).Wait();

                    var properties = stub.Changes["SLTransfers"].Single()["Properties"].ToDictionary(p => (string)p["Name"], p => (string)p["Value"]);
                    Assert.Equal("TR0001", properties["TrnNum"]);
                    Assert.Equal("42.5", properties["FreightAmtT"]);
                    Assert.Equal("7.5", properties["Weight"]);
                    Assert.Equal("2", properties["QtyPackages"]);
                }
            });
        }

        // A void passes no ship result; the transfer's freight is still zeroed.
        [Fact]
        public void TransferFreightOfAVoidedShipmentIsZeroedThroughTheTransfersIdo()
        {
            InHostsDomain(() =>
            {
                using (var stub = (SytelineCloudStub)StartAt(new SytelineCloudStub("app", "secret", "user", "pw"), "SytelineCloudApiHost"))
                {
                    EvlaViaDbFixture.NewDatabase();
                    new ERPDataSourceRepository().Insert(new ERPDataSource { IsPrimary = true, DataSourceType = 1, ApiHost = "app", ApiKey = "secret", ApiUsername = "user", ApiPassword = "pw", ApiPlant = "TENANT_PRD" });
                    Config.ERP.Syteline.Mode = SytelineConfigMode.TRO;
                    var shipRequest = new ShipRequest();
                    shipRequest.Orders.Add(new Order { OrderId = "TR0001" });
                    var voidShipment = new EvlaVia.Configuration.Entities.Models.VoidShipment(new CarrierVoid { TrackingNumber = "1Z0001" }, shipRequest, null);

                    // The later co_ship steps read the Syteline database, which these tests do not have.
                    try { new EvlaVia.Syteline.Library.API.SytelineCloudVoider().Void(voidShipment); } catch (Exception) { }

                    var properties = stub.Changes["SLTransfers"].Single()["Properties"].ToDictionary(p => (string)p["Name"], p => (string)p["Value"]);
                    Assert.Equal("TR0001", properties["TrnNum"]);
                    Assert.Equal("0", properties["FreightAmtT"]);
                }
            });
        }

        // Without a note header token the note cannot be linked to the order, so none is inserted.
        [Fact]
        public void NoSpecificNoteIsInsertedWithoutANoteHeaderToken()
        {
            InHostsDomain(() =>
            {
                using (var stub = (SytelineCloudStub)StartAt(new SytelineCloudStub("app", "secret", "user", "pw"), "SytelineCloudApiHost"))
                {
                    EvlaViaDbFixture.NewDatabase();
                    new ERPDataSourceRepository().Insert(new ERPDataSource { IsPrimary = true, DataSourceType = 1, ApiHost = "app", ApiKey = "secret", ApiUsername = "user", ApiPassword = "pw", ApiPlant = "TENANT_PRD" });
                    Config.ERP.Syteline.Mode = SytelineConfigMode.TRO;
                    Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertShipmentDetailsAsOrderNotes = true;
                    var shipRequest = new ShipRequest();
                    shipRequest.Orders.Add(new Order { OrderId = "TR0001", ErpFreightCharge = 42.5 });
                    var shipResult = new ShipResult
                    {
                        ShipmentInformation = new ShipmentInformation { ShipActualWeight = 7.5 },
                        Parcels = new List<Parcel> { new Parcel { TrackingNumber = "1Z0001", ParActualWeight = 7.5 } }
                    };

                    new SytelineCloudResultsReporter().ReportResults(shipRequest, shipResult).Wait();

                    Assert.Single(stub.Changes["SLTransfers"]);
                    Assert.False(stub.Changes.ContainsKey("SpecificNotes"));
                }
            });
        }
    }
}

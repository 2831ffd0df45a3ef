using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Caching;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Common.Models.FreightPop;
using EvlaVia.Library;
using EvlaVia.Library.Shippers;
using EvlaVia.Library.Objects;
using EvlaVia.Stubs.FreightPOP;
using EvlaVia.Tests.Carriers;
using EvlaVia.Tests.Configuration;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EvlaVia.Tests.Library
{
    [Collection("Config")]
    public class SeedTests
    {
        private static Formula NewFormula(string name, string text, bool isSystem) => new Formula
        {
            Name = name, FormulaText = text, IsEvlaVia = isSystem, DataType = "String",
            FormulaType = (isSystem ? FormulaType.Seeded : FormulaType.UserDefined).ToString(),
            FormulaDocuments = new List<FormulaDocument>()
        };

        [Fact]
        public void SeedingAFreshConfigurationLeavesNoSystemFormulaUpdateForTheStart()
        {
            EvlaViaDbFixture.NewDatabase();

            new Seed().StartSeeding(new BackgroundWorker { WorkerReportsProgress = true });

            Assert.False(new Seed().IsSystemFormulaUpdateAvailable());
            Assert.Empty(Config.FormulaList);
        }

        [Fact]
        public void SeedingReplacesTheSystemFormulasOfAnotherVersionAndKeepsTheUsersOwn()
        {
            EvlaViaDbFixture.NewDatabase();
            var repository = new FormulaRepository();
            repository.Insert(NewFormula("OldSample", "result = 1;", true));
            repository.Insert(NewFormula("Mine", "result = 2;", false));
            var seed = new Seed();
            Assert.True(seed.IsSystemFormulaUpdateAvailable());

            seed.StartSeeding(new BackgroundWorker { WorkerReportsProgress = true });

            Assert.False(seed.IsSystemFormulaUpdateAvailable());
            Assert.Equal(new[] { "Mine" }, Config.FormulaList.Select(p => p.Name));
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                Assert.Equal(new[] { "Mine" }, context.Formulas.Select(p => p.Name).ToList());
            }
        }

        // The ERP objects as the ERP connector gives them (ObjectGetter keeps them in its cache): order table "co".
        private static void ErpObjects()
        {
            var co = new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "co", EntityObject = new object() };
            co.EntityProperties.Add(new EntityProperty { EntityName = "co", PropertyName = "cust_num", PropertyType = typeof(string) });
            MemoryCache.Default["EvlaViaEntities"] = new List<EvlaViaEntity> { co };
        }

        [Fact]
        public void FormulasReadTheErpFieldsByTheNamesOfTheErpObjects()
        {
            EvlaViaDbFixture.NewDatabase();
            var formula = NewFormula("Customer", "result = shipRequest.EvalString(\"CO.Cust_Num\") + FormulaHelper.GetStringResult(\"Generic.co.CUST_NUM\", shipRequest) + shipRequest.EvalString(\"co.slsman\");", false);
            formula.FormulaDocuments.Add(new FormulaDocument { DocumentName = "Helpers", DocumentText = "string Customer() => shipRequest.EvalString(\"Co.cust_NUM\");" });
            new FormulaRepository().Insert(formula);
            ErpObjects();
            try
            {
                new FormulaConversion().Convert();
            }
            finally
            {
                new ObjectGetter().ClearCache();
            }

            var converted = Config.FormulaList.Single();
            Assert.Equal("result = shipRequest.EvalString(\"co.cust_num\") + FormulaHelper.GetStringResult(\"Generic.co.cust_num\", shipRequest) + shipRequest.EvalString(\"co.slsman\");", converted.FormulaText);
            Assert.Equal("string Customer() => shipRequest.EvalString(\"co.cust_num\");", converted.FormulaDocuments.Single().DocumentText);
        }
    }

    [Collection("Carrier hosts")]
    public class FreightPopCarrierTests
    {
        private static JObject Carrier(int id, string name, string type, params (int Id, string Name)[] services) => new JObject
        {
            ["Id"] = id, ["Name"] = name, ["CarrierType"] = type,
            ["Services"] = new JArray(services.Select(s => new JObject { ["Id"] = s.Id, ["Name"] = s.Name }))
        };

        private static CarrierService Service(string carrier, string name, string code, string apiId) =>
            new CarrierService { Carrier = carrier, ServiceName = name, ServiceCode = code, ApiServiceId = apiId, ShipmentType = "Parcel" };

        // In a new app domain with this assembly's App.config, as the FreightPOP host is read from appSettings.
        [Fact]
        public void FreightPopCarriersBecomeItsCarrierServicesOnceTheAccountSignsInAndServicesStillOfferedKeepTheirRows() =>
            CarrierTestData.InHostsDomain(SynchronizeFreightPopCarriers);

        private static void SynchronizeFreightPopCarriers()
        {
            EvlaViaDbFixture.NewDatabase();
            var repository = new CarrierServicesRepository();
            repository.InsertCarrierServices(new List<CarrierService>
            {
                Service("FreightPOP", "UPS_Ground (old name)", "11", "101"),
                Service("FreightPOP", "FedEx_Ground", "13", "301"),
                Service("UPS", "Ground", "03", null)
            });
            int groundId = repository.GetByCarrier("FreightPOP").Single(p => p.ApiServiceId == "101").Id;

            using (var stub = new FreightPopStub())
            {
                stub.Carriers.Add(Carrier(11, "UPS", "Parcel", (101, "Ground"), (102, "Next Day Air")));
                stub.Carriers.Add(Carrier(12, "Estes", "Freight", (201, "Standard")));
                CarrierTestData.StartAt(stub, "FreightPopTestUrl");
                Config.Carrier.FreightPop.GeneralSetup.APIOptions.UserName = stub.UserName;
                Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password = "wrong";

                new Seed().SynchronizeFreightPOPCarriers();
                Assert.Equal(2, repository.GetByCarrier("FreightPOP").Count);

                Config.Carrier.FreightPop.GeneralSetup.APIOptions.Password = stub.Password;
                new Seed().SynchronizeFreightPOPCarriers();
            }

            var services = repository.GetByCarrier("FreightPOP");
            Assert.Equal(new[] { "Estes_Standard|12|201|Freight", "UPS_Ground|11|101|Parcel", "UPS_Next Day Air|11|102|Parcel" },
                services.Select(p => $"{p.ServiceName}|{p.ServiceCode}|{p.ApiServiceId}|{p.ShipmentType}"));
            Assert.Equal(groundId, services.Single(p => p.ApiServiceId == "101").Id);
            Assert.Single(repository.GetByCarrier("UPS"));
        }

        // The LTL writer is internal to the library: it is reached by name, with the stand-in answering its calls.
        [Fact]
        public void ConsolidatedByClass_ACommodityLineCountsItsOwnUnits() => CarrierTestData.InHostsDomain(() =>
        {
            EvlaViaDbFixture.NewDatabase();
            var options = Config.Carrier.FreightPop.GeneralSetup.ShipmentOptions;
            options.IsConsolidateMultiOrder = true;
            options.LTLCommodities = SwanLeapCommodities.ConsolidateByClass.ToString();
            options.IsUseOrderWeight = true;
            var shipRequest = CarrierTestData.ShipRequestOf(300);
            shipRequest.Orders.Add(new Order { OrderId = "D3001" });
            shipRequest.ParentOrder.OrderDetails.Add(new OrderDetail { ItemWeight = "100", ShipQty = "3", IsCommodity = true });
            shipRequest.CarrierService = new CarrierService { ServiceName = "Rate Shop" };
            shipRequest.ShipmentInformation.CarrierFreightPayTerms = "3";
            shipRequest.ShipmentInformation.FreightPayAccount = "TP-77";
            shipRequest.ShipmentInformation.ThirdPartyCompany = "Third Co";
            using (var stub = new FreightPopStub())
            {
                CarrierTestData.StartAt(stub, "FreightPopTestUrl");
                var writer = typeof(Shipper).Assembly.GetType("EvlaVia.Library.Shippers.FreightPop.FreightPopLTL.FreightPopLTLWriter");
                writer.GetMethod("CreateShipment", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(System.Activator.CreateInstance(writer, true), new object[] { shipRequest, "token" });
            }

            var importOrder = ((List<ImportOrder>)shipRequest.CarrierApiRequestModel).Single();
            Assert.Equal(3, importOrder.Items.Single().Quantity);
            Assert.Equal("TP-77", importOrder.ThirdPartyAccountInfo.AccountNumber);
        });
    }
}

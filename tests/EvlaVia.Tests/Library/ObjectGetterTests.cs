using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Library.Objects;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Library
{
    [Collection("Config")]
    public class ObjectGetterTests
    {
        [Fact]
        public void TheFormulaEditorsCatalogueListsEvlaViasObjectsByTheFieldsTypeAsSettingsNameThem()
        {
            EvlaViaDbFixture.NewDatabase();
            var objectGetter = new ObjectGetter();
            objectGetter.ClearCache();

            var all = objectGetter.GetAllProperties();
            var numbers = objectGetter.GetAllProperties(typeof(double), "OrderDetail");

            // "EvlaVia.ShipResult.ShipmentInformation.ShipmentNegotiatedCharge", the ERP freight cost setting's default.
            var shipResult = all.Single(p => p.EntityName == "ShipResult.ShipmentInformation");
            Assert.Equal(EvlaViaEntityType.EvlaVia, shipResult.EntityType);
            Assert.Contains(shipResult.EntityProperties, p => p.PropertyName == "ShipmentNegotiatedCharge");
            Assert.Contains(all.Single(p => p.EntityName == "ShipRequest.OrderDetail").EntityProperties, p => p.PropertyName == "ItemUom");
            Assert.Equal(EvlaViaEntityType.SLC, all.Single(p => p.EntityName == "SLCShipmentInformation").EntityType);

            var numericCharges = numbers.Single(p => p.EntityName == "ShipResult.ShipmentInformation").EntityProperties.Select(p => p.PropertyName).ToList();
            Assert.Contains("ShipmentNegotiatedCharge", numericCharges);
            Assert.DoesNotContain("ShipDate", numericCharges);
            Assert.Contains(all.Single(p => p.EntityName == "ShipResult.ShipmentInformation").EntityProperties, p => p.PropertyName == "ShipDate");
        }
    }
}

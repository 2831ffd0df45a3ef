using System.Reflection;
using EvlaVia.Configuration;
using EvlaVia.Syteline.Library;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Erp
{
    /// <summary>
    /// How SytelineOrderManager.LoadByOrderId (called by EvlaVia.Library's OrderGetter for a Syteline licence) makes the order number
    /// it looks up in the ERP database, which is SQL Server and not here; the step is private, so the test calls it by reflection.
    /// </summary>
    [Collection("Config")]
    public class SytelineOrderTests
    {
        [Fact]
        public void AnOrderNumberWithLettersIsPaddedToTheOrderLength_NoneSetPadsNothing()
        {
            EvlaViaDbFixture.NewDatabase();
            var manager = new SytelineOrderManager();
            var parse = typeof(SytelineOrderManager).GetMethod("ParseOrderId", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.Equal("CO00001", parse.Invoke(manager, new object[] { "CO00001" }));
            Config.ERP.Syteline.OrderOptions.OrderProcessing.ShipmentProcessing.OrderLength = "9";
            Assert.Equal("CO0000001", parse.Invoke(manager, new object[] { "CO00001" }));
        }
    }
}

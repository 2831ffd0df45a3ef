using System.Linq;
using EvlaVia.CarrierApi.FirstMileAPI;
using EvlaVia.Stubs.Carriers.FirstMile;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Carriers
{
    [Collection("Carrier hosts")]
    public class FirstMileTests
    {
        [Fact]
        public void GenerateLabel_ThroughTheConfiguredEndpoint_MakesALabel_ARefusedOneMakesNone()
        {
            InHostsDomain(() =>
            {
                var stub = new FirstMileStub("fm-user", "fm-password", 1001);
                using (StartAt(stub, 29106)) // the port of the DhlApiSecure endpoint in App.config
                {
                    new DhlLabelRequestApi("fm-user", "fm-password", 1001, true).GenerateLabel(ShipRequestOf(3));

                    var label = stub.Labels.Single();
                    Assert.Equal("63101", label.Value.Item1);
                    Assert.True(label.Value.Item2 > 0);
                    new DhlLabelRequestApi("fm-user", "fm-password", 1001, true).GenerateLabel(ShipRequestOf(9));
                    Assert.True(stub.Labels.Values.Max(l => l.Item2) > label.Value.Item2); // priced on the package's own weight

                    // A refused label (wrong password) comes back as the response's errors, and no label is made.
                    new DhlLabelRequestApi("fm-user", "wrong", 1001, true).GenerateLabel(ShipRequestOf(3));
                    Assert.Equal(2, stub.Labels.Count);
                }
            }, shadowCopy: true);
        }
    }
}

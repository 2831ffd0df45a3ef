using EvlaVia.Common.Enums;
using EvlaVia.Library;
using EvlaVia.Stubs.Banyan;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Library
{
    /// <summary>The Banyan setup page's credential test (CarrierUtility.IsBanyanConnect), against the Banyan stand-in that BanyanUrl points at.</summary>
    [Collection("Carrier hosts")]
    public class CarrierUtilityTests
    {
        [Fact]
        public void BanyanRefusesAWrongPassword_AndAcceptsTheRightOne()
        {
            InHostsDomain(() =>
            {
                using (StartAt(new BanyanStub("shipper", "secret"), "BanyanUrl"))
                {
                    var refused = CarrierUtility.IsBanyanConnect("shipper", "wrong", "", BanyanShipmentMode.Integration);
                    Assert.False(refused.IsSucceeded);
                    Assert.Contains("Invalid username or password", refused.Message.ToString());

                    Assert.True(CarrierUtility.IsBanyanConnect("shipper", "secret", "", BanyanShipmentMode.Integration).IsSucceeded);
                }
            });
        }
    }
}

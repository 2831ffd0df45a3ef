using System;
using System.Threading;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.FedEx.V1;
using EvlaVia.CarrierApi.UPS.V1;
using EvlaVia.Common.Helpers.Throttling;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Stubs.Carriers.FedEx;
using EvlaVia.Stubs.Carriers.UPS;
using EvlaVia.Tests.Configuration;
using Xunit;
using static EvlaVia.Tests.Carriers.CarrierTestData;

namespace EvlaVia.Tests.Carriers
{
    [Collection("Carrier hosts")]
    public class CarrierRateLimitTests
    {
        [Fact]
        public void ConfiguredLimit_HoldsTheRequestPastIt_UpsAndFedEx()
        {
            InHostsDomain(() =>
            {
                EvlaViaDbFixture.NewDatabase();
                Config.SystemSetup.CarrierOptions.UPS.IsRateLimitEnabled = true;
                Config.SystemSetup.CarrierOptions.UPS.MaxRequestsPerMinute = 2;
                Config.SystemSetup.CarrierOptions.FedEx.IsRateLimitEnabled = true;
                Config.SystemSetup.CarrierOptions.FedEx.MaxRequestsPerMinute = 1;
                CarrierRateLimitApplier.Apply();
                var waiting = new AutoResetEvent(false);
                CarrierApiThrottle.Logger = message => { if (message.Contains("waiting")) waiting.Set(); };

                // The request past the limit waits on a background thread (for the rest of the minute) and is aborted there: let go,
                // it would reach a later test's stand-in on the same port, whose form parsing empties that test's appSettings under Mono.
                Func<Action, bool> holds = call =>
                {
                    var thread = new Thread(() => call()) { IsBackground = true };
                    thread.Start();
                    bool isHeld = waiting.WaitOne(10000) && thread.IsAlive;
                    thread.Abort();
                    return isHeld;
                };

                using (StartAt(new UpsStub(accessToken: "ups-token"), "UPS_BaseUrlDemo"))
                using (StartAt(new FedExStub("key", "secret"), "FedEx_BaseUrlDemo"))
                {
                    var ups = new UpsTrack("ups-token", Mode.Demo);
                    ups.GetTrackStatus("1ZA1B2C30300000001");
                    ups.GetTrackStatus("1ZA1B2C30300000001");
                    Assert.False(waiting.WaitOne(0));
                    Assert.True(holds(() => ups.GetTrackStatus("1ZA1B2C30300000001")));

                    Assert.NotNull(new FedexOauthApi("key", "secret", Mode.Demo).Authenticate());
                    Assert.True(holds(() => new FedexOauthApi("key", "secret", Mode.Demo).Authenticate()));
                }
            });
        }
    }
}

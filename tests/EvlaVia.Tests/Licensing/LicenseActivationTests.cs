using EvlaVia.Helpers.Licensing;
using EvlaVia.Stubs.Central;
using System;
using Xunit;

namespace EvlaVia.Tests.Licensing
{
    [Collection("LicenceFile")]
    public class LicenseActivationTests
    {
        // LicenseActivationManager.ActivateLicense calls ValidateLicense(serial, version) (ActivationWindow: ActivateLicense(serial));
        // a refusal shows its Message and ends the start, with no licence file written.
        [Fact]
        public void TheServerRefusesActivationAndValidation()
        {
            using (var central = new EvlaViaCentralStub().Start())
            {
                var result = (string[])CentralDomain.Run(central.BaseUrl, () =>
                {
                    var licenseManager = new LicenseManager();
                    var validation = licenseManager.ValidateLicense("ABCD-1234-EFGH", "1.0.0.0");
                    var activation = licenseManager.ActivateLicense("ABCD-1234-EFGH");
                    AppDomain.CurrentDomain.SetData("result", new[]
                    {
                        validation.IsSucceeded.ToString(), validation.Message.ToString(),
                        activation.IsSucceeded.ToString(), activation.Message.ToString(),
                        LicenseHelpers.IsLicenseFileExists().ToString()
                    });
                });

                Assert.Equal(new[] { "False", EvlaViaCentralStub.Refusal, "False", EvlaViaCentralStub.Refusal, "False" }, result);
            }
        }

        // A server that can't be reached throws: LicenseActivationManager catches it and takes the offline path.
        [Fact]
        public void AnUnreachableServerThrowsForTheOfflinePath()
        {
            // Port 1 on this machine: nothing listens there, so the connection is refused.
            var error = (string)CentralDomain.Run("http://127.0.0.1:1/", () =>
            {
                try
                {
                    new LicenseManager().ValidateLicense("ABCD-1234-EFGH", "1.0.0.0");
                    AppDomain.CurrentDomain.SetData("result", "no exception");
                }
                catch (Exception ex)
                {
                    AppDomain.CurrentDomain.SetData("result", ex.GetType().Name);
                }
            });

            Assert.Equal("HttpRequestException", error);
        }
    }
}

using EvlaVia.Common.Models.Licensing;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Licensing;
using Newtonsoft.Json;
using System;
using System.IO;
using Xunit;

namespace EvlaVia.Tests.Licensing
{
    // The parts of LicenseActivationManager.CreateOfflineLicense that run without WPF: the licence file that activation
    // wrote is read back with the dates its rules compare (ExpirationDate for "expired", OfflineExpirationDate for the
    // grace), and the grace is counted in business days.
    [Collection("LicenceFile")]
    public class OfflineLicenseTests : IDisposable
    {
        [Fact]
        public void TheLicenceFileKeepsTheDatesOfTheOfflineRules()
        {
            var expired = new LicenseConfig { SerialKey = "ABCD-1234-EFGH", ExpirationDate = DateTime.Today.AddDays(-1) };
            LicenseHelpers.WriteLicenseInfo(JsonConvert.SerializeObject(expired));

            Assert.True(LicenseHelpers.IsLicenseFileExists());
            var read = JsonConvert.DeserializeObject<LicenseConfig>(LicenseHelpers.GetLicenseInfo());
            Assert.Null(read.OfflineExpirationDate);
            Assert.True((DateTime.Today - (DateTime)read.ExpirationDate).TotalMinutes > 0);

            // The first offline start sets the deadline and writes it back; later starts compare against it.
            read.OfflineExpirationDate = Utils.AddBusinessDays(new DateTime(2026, 12, 18, 9, 0, 0), 4);
            LicenseHelpers.WriteLicenseInfo(JsonConvert.SerializeObject(read));
            var again = JsonConvert.DeserializeObject<LicenseConfig>(LicenseHelpers.GetLicenseInfo());
            Assert.Equal(new DateTime(2026, 12, 24, 9, 0, 0), again.OfflineExpirationDate);
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppData", "License.dat"));
        }
    }
}

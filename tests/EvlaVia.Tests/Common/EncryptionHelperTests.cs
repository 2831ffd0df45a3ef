using EvlaVia.Common.Helpers;
using Xunit;

namespace EvlaVia.Tests.Common
{
    public class EncryptionHelperTests
    {
        [Fact]
        public void SettingRoundTripsThroughEncPrefix()
        {
            string stored = EncryptionHelper.EncryptSetting("s3cret pass");

            Assert.StartsWith("enc_", stored);
            Assert.NotEqual("enc_s3cret pass", stored);
            Assert.Equal("s3cret pass", EncryptionHelper.DecryptSetting(stored));
        }

        [Fact]
        public void PlainAndEmptySettingsPassThrough()
        {
            Assert.Equal("plain", EncryptionHelper.DecryptSetting("plain"));
            Assert.Equal("", EncryptionHelper.EncryptSetting(""));
            Assert.Equal("", EncryptionHelper.DecryptSetting("  "));
        }
    }
}

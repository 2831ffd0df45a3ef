using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Library.Diagnostics;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Library
{
    [Collection("Config")]
    public class DiagnosticsTests
    {
        [Fact]
        public void StartUpCheckNamesTheCarrierProgramSettingsShippingWouldStopOn()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.License.HasUSPStampDotCom = true;
            Config.License.HasSpeeDee = true;
            Config.Carrier.USPS.SpecialService.General.CarrierApp = EvlaVia.Common.Enums.Carriers.Endicia.ToString();
            Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeWindowTitle = "SpeeDee Ship";
            Config.LoadSettings();

            var process = new Process();
            process.Start();

            Assert.Equal(new[]
            {
                "Endicia window title cannot be blank, please set its value in config manager.",
                "Spee Dee App directory path cannot be blank, please set its value in config manager.",
                "Spee Dee Database directory path cannot be blank, please set its value in config manager."
            }, process.Errors.Select(e => e.Description));
        }

        [Fact]
        public void CarrierProgramsTheLicenceLacksAreNotChecked()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeWindowTitle = "SpeeDee Ship";
            Config.LoadSettings();

            var process = new Process();
            process.ScanAllApplication();

            Assert.Empty(process.Errors);
        }
    }
}

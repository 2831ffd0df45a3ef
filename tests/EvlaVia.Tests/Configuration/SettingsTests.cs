using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using Xunit;

namespace EvlaVia.Tests.Configuration
{
    [Collection("Config")]
    public class SettingsTests
    {
        [Fact]
        public void FacadeWritesTheColumnOfTheErpModeAndReadsItBack()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.License.ERPName = ERPName.SYSPRO.ToString();
            Config.ERP.Syspro.Mode = SysproConfigMode.Dispatch;

            Config.ERP.OrderOptions.EmailNotifications.SubjectLine = "Shipped today";
            Config.LoadSettings();

            Assert.Equal("Shipped today", Config.ERP.OrderOptions.EmailNotifications.SubjectLine);
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var row = context.SLCSettings.Single(p => p.Key == "OrderOptionsEmailNotificationsSubjectLine");
                Assert.Equal("Shipped today", row.AltValue1);
                Assert.Null(row.Value);
                Assert.Equal(1, row.PCId);
            }

            Config.ERP.Syspro.Mode = SysproConfigMode.Delivery;
            Assert.Equal("", Config.ERP.OrderOptions.EmailNotifications.SubjectLine);
        }

        [Fact]
        public void LongValueIsSplitInto500CharacterRowsAndJoined()
        {
            EvlaViaDbFixture.NewDatabase();
            var value = new string('a', 500) + new string('b', 500) + "c";

            Assert.True(Config.SetFieldValue("Template", value));

            Assert.Equal(value, Config.GetFieldValue("Template"));
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                Assert.Equal(new[] { "Template#0", "Template#1", "Template#2" }, context.SLCSettings.Select(p => p.Key).OrderBy(k => k).ToArray());
            }
        }
    }
}

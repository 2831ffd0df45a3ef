using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using Xunit;

namespace EvlaVia.Tests.Configuration
{
    [Collection("Config")]
    public class CopySettingsTests
    {
        [Fact]
        public void SaveSettingsByModeCopiesThisPcsRowsToTheSite()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.ERP.OrderOptions.EmailNotifications.SubjectLine = "Shipped";
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.Accounts.Add(new Account { AccountNumber = "123456", Carrier = "UPS", PCId = 1 });
                context.Accounts.Add(new Account { AccountNumber = "999999", Carrier = "UPS", PCId = 2 });
                context.SaveChanges();
            }

            Config.SaveSettingsByMode("Site", false, 0);

            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var setting = context.SLCSettings.Single(p => p.Key == "OrderOptionsEmailNotificationsSubjectLine" && p.SiteId == 10);
                Assert.Equal("Shipped", setting.Value);
                Assert.Null(setting.PCId);
                Assert.Equal(new[] { "123456" }, context.Accounts.Where(p => p.SiteId == 10).Select(p => p.AccountNumber).ToArray());
                Assert.Equal(2, context.SLCSettings.Count(p => p.Key == "OrderOptionsEmailNotificationsSubjectLine"));
            }
        }
    }
}

using System;
using System.Configuration;
using EvlaVia.Stubs.SytelineCloud;
using EvlaVia.Syteline.Library.API.Helpers;
using Xunit;

namespace EvlaVia.Tests.Erp
{
    public class SytelineCloudTests
    {
        [Fact]
        public void CredentialsAreCheckedThroughThePasswordGrant()
        {
            using (var stub = new SytelineCloudStub("app", "secret", "user", "pw"))
            {
                stub.Start(new Uri(ConfigurationManager.AppSettings["SytelineCloudSsoHost"]).Port);
                var helper = new SytelineCloudHelper();

                var token = helper.RequestAccessToken("app", "secret", "user", "pw", "TENANT_PRD");
                Assert.False(string.IsNullOrEmpty(token.access_token));
                Assert.Equal(7200, token.expires_in);

                Assert.False(helper.TestApiCredentials("app", "secret", "user", "wrong", "TENANT_PRD"));
                Assert.False(helper.TestApiCredentials("app", "other", "user", "pw", "TENANT_PRD"));
            }
        }
    }
}

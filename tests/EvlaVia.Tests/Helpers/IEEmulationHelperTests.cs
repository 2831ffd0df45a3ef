using EvlaVia.Helpers;
using Microsoft.Win32;
using System;
using Xunit;

namespace EvlaVia.Tests.Helpers
{
    public class IEEmulationHelperTests
    {
        private const string Key = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        [Fact]
        public void SetBrowserEmulationVersion_WritesEdgeModeOnce_AndKeepsAModeAlreadySet()
        {
            string program = AppDomain.CurrentDomain.FriendlyName;
            using (var key = Registry.CurrentUser.CreateSubKey(Key))
            {
                try
                {
                    key.DeleteValue(program, false);
                    IE_EmulationHelper.SetBrowserEmulationVersion();
                    Assert.Equal(11001, Convert.ToInt32(key.GetValue(program)));

                    key.SetValue(program, 8000, RegistryValueKind.DWord);
                    IE_EmulationHelper.SetBrowserEmulationVersion();
                    Assert.Equal(8000, Convert.ToInt32(key.GetValue(program)));
                }
                finally
                {
                    key.DeleteValue(program, false);
                }
            }
        }
    }
}

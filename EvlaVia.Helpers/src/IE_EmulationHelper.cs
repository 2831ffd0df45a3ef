/*
 * Makes sure the current user's FEATURE_BROWSER_EMULATION registry key has a value for this
 * executable, so hosted WebBrowser controls use the IE11 edge mode (11001).
 * SetBrowserEmulationVersion asks IsBrowserEmulationSet, which reads the value through
 * GetBrowserEmulationVersion, and writes only when the read gives Default. Security and permission
 * errors are logged and swallowed.
 */
using Microsoft.Win32;
using System;
using System.Security;

namespace EvlaVia.Helpers
{
  
    public class IE_EmulationHelper
    {
        private static string IEEmulationRegKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
        /// <summary>
        /// The registry value name is the app domain's friendly name, which for a default domain is
        /// the executable's file name.
        /// </summary>
        private static string programName = AppDomain.CurrentDomain.FriendlyName;
        /// <summary>
        /// These are the DWORD codes the key accepts, and Default (0) also means that no value was
        /// found.
        /// </summary>
        private enum BrowserEmulationVersion
        {
            Default = 0,
            Version7 = 7000,
            Version8 = 8000,
            Version8Standards = 8888,
            Version9 = 9000,
            Version9Standards = 9999,
            Version10 = 10000,
            Version10Standards = 10001,
            Version11 = 11000,
            Version11Edge = 11001
        }

        public static void SetBrowserEmulationVersion()
        {
            // Any existing nonzero value, even an older mode such as 9000, is kept and not
            // overwritten.
            if (IsBrowserEmulationSet())
                return;

            try
            {
                // Registry.SetValue opens (or creates) the key under HKCU and closes it again.
                Registry.SetValue(Registry.CurrentUser.Name + "\\" + IEEmulationRegKey, programName, (int)BrowserEmulationVersion.Version11Edge, RegistryValueKind.DWord);
            }
            catch (SecurityException sx)
            {
                // Errors are only logged, so the caller gets no sign that the write failed.
                LogHelper.LogMessage("SecurityException at IE_Emulation Set : " + sx.Message + sx.StackTrace, "", "SetBrowserEmulationVersion");
            }
            catch (UnauthorizedAccessException ux)
            {
                LogHelper.LogMessage("SecurityException at IE_Emulation Set : " + ux.Message + ux.StackTrace, "", "SetBrowserEmulationVersion");
            }

        }

        private static BrowserEmulationVersion GetBrowserEmulationVersion()
        {
            BrowserEmulationVersion result = BrowserEmulationVersion.Default;

            try
            {
                // The key is opened read-only, and a missing key returns null, so the result stays
                // Default.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(IEEmulationRegKey, false))

                if (key != null)
                {
                    object keyValue = key.GetValue(programName, null);

                    if (keyValue != null)
                    {
                        // The cast does not check the number, so a value outside the enum, such as
                        // 12345, still counts as set.
                        result = (BrowserEmulationVersion)Convert.ToInt32(keyValue);
                    }
                }
            }
            catch (SecurityException sx)
            {
                // After a failed read the method returns Default, so SetBrowserEmulationVersion
                // will then try to write.
                LogHelper.LogMessage("SecurityException at IE_Emulation : " + sx.Message + sx.StackTrace, "", "GetBrowserEmulationVersion");
            }
            catch (UnauthorizedAccessException ux)
            {
                LogHelper.LogMessage("SecurityException at IE_Emulation : " + ux.Message + ux.StackTrace, "", "GetBrowserEmulationVersion");
            }

            return result;
        }

        private static bool IsBrowserEmulationSet()
        {
            return GetBrowserEmulationVersion() != BrowserEmulationVersion.Default;
        }
    }
}

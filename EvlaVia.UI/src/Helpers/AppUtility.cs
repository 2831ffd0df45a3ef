using System.Collections.Generic;
using System.Reflection;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using Microsoft.Web.WebView2.Core;

namespace EvlaVia.UI.Helpers
{
    /// <summary>
    /// The running version and the carriers the licence allows.
    /// </summary>
    public static class AppUtility
    {
        /// <summary>The version of EvlaVia.UI, as the licence server and the updater compare it.</summary>
        public static string GetRunningVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>The carriers of the licence, with Generic (carrier matches and services of others are dropped).</summary>
        public static List<string> GetSupportedCarriers()
        {
            List<string> carriers = GetSupportedCarriers3();
            carriers.Add(Carriers.Generic.ToString());
            return carriers;
        }

        /// <summary>The carriers a shipment of the log can have: the licensed ones and Generic.</summary>
        public static List<string> GetSupportedCarriers2()
        {
            return GetSupportedCarriers();
        }

        /// <summary>The licensed carriers an operator can pick for a shipment.</summary>
        public static List<string> GetSupportedCarriers3()
        {
            var license = Config.License;
            var carriers = new List<string>();
            if (license.HasUPS == true) carriers.Add(Carriers.UPS.ToString());
            if (license.HasFedEx == true) carriers.Add(Carriers.FedEx.ToString());
            if (license.HasUSPStampDotCom == true)
            {
                carriers.Add(Carriers.STAMPSDotCom.ToString());
                carriers.Add(Carriers.Endicia.ToString());
            }
            if (license.HasDHL == true) carriers.Add(Carriers.DHL.ToString());
            if (license.HasPurolator_U == true) carriers.Add(Carriers.Purolator_U.ToString());
            if (license.HasBanyan == true) carriers.Add(Carriers.Banyan.ToString());
            if (license.HasSpeeDee == true) carriers.Add(Carriers.SpeeDee.ToString());
            if (license.HasFreightPOP == true) carriers.Add(Carriers.FreightPOPLTL.ToString());
            if (license.HasFreightPOParcel == true) carriers.Add(Carriers.FreightPOPParcel.ToString());
            if (license.HasSwanLeapParcel == true) carriers.Add(Carriers.SwanLeapParcel.ToString());
            return carriers;
        }

        /// <summary>Whether the WebView2 runtime that the central pages open in is installed.</summary>
        public static bool WebViewIsInstalled()
        {
            try
            {
                return !string.IsNullOrEmpty(CoreWebView2Environment.GetAvailableBrowserVersionString());
            }
            catch (WebView2RuntimeNotFoundException)
            {
                return false;
            }
        }
    }
}

using EvlaVia.Common.Models;
using EvlaVia.Common.Models.Licensing;
using System;

namespace EvlaVia.Helpers.Licensing
{
    /// <summary>
    /// Client of the licence routes of the EvlaViaCentral web API (app setting EvlaViaCentralURL). For the licence
    /// calls the answer's Message is the licence as JSON LicenseConfig. A server that cannot be reached throws.
    /// </summary>
    public class LicenseManager
    {
        private const string Route = "api/LicenseApi/";

        public ServiceResponse ActivateLicense(string serialKey)
        {
            return Post("ActivateLicense", new { SerialKey = serialKey, CustomerPC = CurrentPC(null) });
        }

        public ServiceResponse ValidateLicense(string serialKey, string version)
        {
            return Post("ValidateLicense", new { SerialKey = serialKey, CustomerPC = CurrentPC(version) });
        }

        public ServiceResponse ActivateCustomerLicense(int customerId)
        {
            return Post("ActivateCustomerLicense", new { CustomerId = customerId, CustomerPC = CurrentPC(null) });
        }

        public ServiceResponse GetActiveCustomers()
        {
            return Post("GetActiveCustomers", null);
        }

        public ServiceResponse RegisterSite(CustomerSite customerSite, string version)
        {
            return Post("RegisterSite", new { CustomerSite = customerSite, CustomerPC = CurrentPC(version) });
        }

        public ServiceResponse ActivateSitePC(long customerSiteId, string version)
        {
            var pc = CurrentPC(version);
            pc.CustomerSiteId = customerSiteId;
            return Post("ActivateSitePC", pc);
        }

        public ServiceResponse GetCustomerGroups(CustomerSite customerSite)
        {
            return Post("GetCustomerGroups", customerSite);
        }

        public ServiceResponse SaveEvlaViaDataSource(EvlaViaDataSource evlaViaDataSource)
        {
            return Post("SaveEvlaViaDataSource", evlaViaDataSource);
        }

        public ServiceResponse SaveConfigMode(CustomerPC customerPC)
        {
            return Post("SaveConfigMode", customerPC);
        }

        public ServiceResponse UpdateCustomerPCOffline(CustomerPC customerPC)
        {
            return Post("UpdateCustomerPCOffline", customerPC);
        }

        private static LicenseCustomerPCModel CurrentPC(string version)
        {
            return new LicenseCustomerPCModel
            {
                PCName = Environment.MachineName,
                OSFullName = Environment.OSVersion.VersionString,
                OSPlatform = Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit",
                OSVersion = Environment.OSVersion.Version.ToString(),
                VersionNumber = version
            };
        }

        private static ServiceResponse Post(string method, object request)
        {
            return ApiHelper.Post(null, Route + method, request);
        }
    }
}

/*
 * Interface-only attribute that stores an API key string; AllowMultiple lets one interface carry
 * several keys.
 */
using System;

namespace EVMETEC.Service.Contracts.Common
{
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = true)]
    public class BrironixAPILicensingAttribute : Attribute
    {
        public string ApiKey { get; set; }

        public BrironixAPILicensingAttribute (string apiKey)
        {
            this.ApiKey = apiKey;
        }
    }
}

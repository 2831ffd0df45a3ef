/*
 * Holds the reply about one device: its id and status, two service URLs, the tenant it belongs to,
 * a message, and optional Entra sign-in settings.
 */
namespace EvlaVia.Common.Models.Device
{
    public class DeviceResponseModel
    {
        public string DeviceId { get; set; }
        public string Status { get; set; }
        public string EvlaviaCentralUrl { get; set; }
        public string EvlaviaDeliverUrl { get; set; }
        public TenantInfoModel TenantInfo { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// The Entra settings default to false and empty strings, so an instance built without
        /// setting them reads as disabled with blank values, never null.
        /// </summary>
        public bool IsEntraEnabled { get; set; } = false;
        public string EntraClientId { get; set; } = string.Empty;
        public string EntraTenantId { get; set; } = string.Empty;
        public string EntraDomain { get; set; } = string.Empty;
        public string EntraScope { get; set; } = string.Empty;
    }
}

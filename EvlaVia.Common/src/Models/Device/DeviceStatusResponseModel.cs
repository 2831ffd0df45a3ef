/*
 * Reports whether a device is registered, along with its subdomain and tenant.
 */
namespace EvlaVia.Common.Models.Device
{
    public class DeviceStatusResponseModel
    {
        public bool IsRegistered { get; set; }
        public string SubDomain { get; set; }
        public TenantInfoModel TenantInfo { get; set; }
    }
}

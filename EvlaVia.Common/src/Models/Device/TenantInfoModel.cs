/*
 * Identifies a tenant by numeric customer id and name.
 */
namespace EvlaVia.Common.Models.Device
{
    public class TenantInfoModel
    {
        public int CustomerId { get; set; }
        public string Name { get; set; }
    }
}

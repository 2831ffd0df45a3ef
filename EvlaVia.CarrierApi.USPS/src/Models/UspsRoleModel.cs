/*
 * Holds one account role as eight plain string properties, the same set carried by the camelCase
 * Role types of the payment request and response.
 */
namespace EvlaVia.CarrierApi.USPS.Models
{
    public class UspsRoleModel
    {
        public string RoleName { get; set; }
        public string CRID { get; set; }
        public string MID { get; set; }
        public string ManifestMID { get; set; }
        public string AccountType { get; set; }
        public string AccountNumber { get; set; }
        public string PermitNumber { get; set; }
        public string PermitZipCode { get; set; }
    }
}

namespace EvlaVia.CarrierApi.DhlEcommerce.Models
{
    public class ConsigneeAddress
    {
        public string name { get; set; }
        public string companyName { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string country { get; set; }
        public string postalCode { get; set; }
        public string phone { get; set; }
        public string email { get; set; }
    }
}

namespace EvlaVia.Common.Models.FattMerchant
{
    public class Customer
    {
        public string id { get; set; }
        public string firstname { get; set; }
        public string lastname { get; set; }
        public string company { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string created_at { get; set; }
        public string updated_at { get; set; }
        public object deleted_at { get; set; }
    }
}

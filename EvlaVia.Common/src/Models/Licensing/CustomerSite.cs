namespace EvlaVia.Common.Models.Licensing
{
    public class CustomerSite
    {
        public long Id { get; set; }
        public long CustomerSiteId { get; set; }
        public int CustomerId { get; set; }
        public int CompanyId { get; set; }
        public bool IsTestSerialKey { get; set; }
        public string SiteName { get; set; }
        public string ContactName { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string CountryCode { get; set; }
        public string ContactPhone { get; set; }
        public string ContactMobile { get; set; }
        public string ContactEmail { get; set; }
    }
}

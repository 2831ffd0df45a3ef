namespace EvlaVia.Common.Models.Licensing
{
    public class CustomerDetailsModel
    {
        public int CustomerId { get; set; }
        public string CompanyName { get; set; }
    }
}

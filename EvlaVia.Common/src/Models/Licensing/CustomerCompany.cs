namespace EvlaVia.Common.Models.Licensing
{
    public class CustomerCompany
    {
        public int Id { get; set; }
        public string CompanyName { get; set; }
    }
}

namespace EvlaVia.Common.Models
{
    public class CustomerSLCERPDataSourceModel
    {
        public int CustomerId { get; set; }
        public string Server { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public string DatabaseName { get; set; }
        public bool? IsWindowsAuthentication { get; set; }
        public string CreatedBy { get; set; }
        public string IPAddress { get; set; }
    }
}

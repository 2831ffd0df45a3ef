namespace EvlaVia.Common.Models.Licensing
{
    public class CustomerSetting
    {
        public bool IsAuthenticationRequired { get; set; }
        public string ConfigurationPassword { get; set; }
    }
}

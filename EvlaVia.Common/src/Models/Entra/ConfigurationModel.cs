namespace EvlaVia.Common.Models.Entra
{
    public class ConfigurationModel
    {
        public bool IsEnabled { get; set; }
        public string ClientId { get; set; }
        public string TenantId { get; set; }
        public string Scope { get; set; }
        public string SecretValue { get; set; }
    }
}

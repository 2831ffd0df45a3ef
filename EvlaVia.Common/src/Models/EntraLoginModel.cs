namespace EvlaVia.Common.Models
{
    public class EntraLoginModel
    {
        public string AccessToken { get; set; }
        public string EntraUserId { get; set; }
    }
}

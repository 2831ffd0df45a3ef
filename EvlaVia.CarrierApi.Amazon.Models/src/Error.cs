namespace EvlaVia.CarrierApi.Amazon.Models
{
    public class Error
    {
        public string code { get; set; }
        public string message { get; set; }
        public string details { get; set; }
    }
}

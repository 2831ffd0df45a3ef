namespace EvlaVia.Common.Models.UPS
{
    public class ResponseStatus
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class Alert
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class AlertDetail
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class TransactionReference
    {
        public string CustomerContext { get; set; }
    }
}

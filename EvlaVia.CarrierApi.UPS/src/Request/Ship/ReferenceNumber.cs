namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class ReferenceNumber
    {
        public string BarCodeIndicator { get; set; }
        public string Code { get; set; }
        public string Value { get; set; }
    }
}

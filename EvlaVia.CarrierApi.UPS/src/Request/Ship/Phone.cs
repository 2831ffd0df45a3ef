/*
 * Phone number and extension, both as plain strings.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Phone
    {
        public string Number { get; set; }
        public string Extension { get; set; }
    }
}

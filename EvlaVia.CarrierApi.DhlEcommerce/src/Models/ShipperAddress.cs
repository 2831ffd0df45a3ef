namespace EvlaVia.CarrierApi.DhlEcommerce.Models
{
    public class ShipperAddress : ConsigneeAddress
    {
    }
}

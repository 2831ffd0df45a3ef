namespace EvlaVia.CarrierApi.DhlEcommerce.Models
{
    public class PickupAddress : ConsigneeAddress
    {
    }
}

namespace EvlaVia.CarrierApi.DhlEcommerce.Models
{
    public class ReturnAddress : ConsigneeAddress
    {
    }
}

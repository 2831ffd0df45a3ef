/*
 * Raw price breakdown on a Quote, laid out like CarrierPrice and CustomerPrice, with string
 * NetPrice and Interline and untyped amounts.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class RawPrice
    {
        public string? NetPrice { get; set; }

        public object? FreightCharge { get; set; }

        public object? DiscountAmount { get; set; }

        public object? FuelSurcharge { get; set; }

        public object? Minimum { get; set; }

        public object? GrossCharge { get; set; }

        public object? Tariff { get; set; }

        public string? Interline { get; set; }

        public object? AccessorialCharges { get; set; }

        public object? OtherCharges { get; set; }

        public object? Charges { get; set; }

        public object? Markup { get; set; }
    }
}

/*
 * Holds one currency's description and its buy and sell exchange rates, each rate paired with its
 * own MulDiv string.
 */
namespace EvlaVia.Syspro.Library.Models
{
    public class CurrencyModel
    {
        public string Currency { get; set; }
        public string Description { get; set; }
        public double BuyExchangeRate { get; set; }
        public string BuyMulDiv { get; set; }
        public double SellExchangeRate { get; set; }
        public string SellMulDiv { get; set; }
    }
}

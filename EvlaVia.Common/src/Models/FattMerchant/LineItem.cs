/*
 * One invoice line: item, details, an integer quantity and a double price, plus local customer
 * fields; no line total is computed here.
 */
namespace EvlaVia.Common.Models.FattMerchant
{
    public class LineItem
    {
        public string id { get; set; }
        public string item { get; set; }
        public string details { get; set; }
        public int quantity { get; set; }
        public double price { get; set; }
        public string payment_method_id { get; set; }
        public int CustomerId { get; set; }
        public string FattMerchant_Id { get; set; }
        public string CustomerName { get; set; }
    }
}


namespace EvlaVia.Brironix.Library.Models
{
    public class PriceCheckApiModel
    {
        /// <summary>
        /// Customer ID
        /// </summary>
        public string custID { get; set; }

        /// <summary>
        /// Customer's Ship to
        /// </summary>
        public string shipToID { get; set; }

        /// <summary>
        /// Discount applied to the customer
        /// </summary>
        public decimal discount { get; set; }

        /// <summary>
        /// RMA Order?
        /// </summary>
        public bool rma { get; set; }

        /// <summary>
        /// Encoded in XML. The items to pick. Looking for the data with the type name XmlPartData
        /// </summary>
        public string partData { get; set; }
    }
}

/*
 * Delivery-side accessorial flags. Most are strings holding the text "false",
 * NonBusinessHourDelivery is a real bool, and LimitedAccessType is a nullable string with no
 * default.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class ConsigneeAccessorials
    {
        /// <summary>
        /// The string flags take "true" or "false" as text; changing one to bool would change its
        /// JSON from "false" to false.
        /// </summary>
        public string AppointmentRequired { get; set; } = "false";
        public bool NonBusinessHourDelivery { get; set; }
        public string InsideDelivery { get; set; } = "false";
        public string SortSegregate { get; set; } = "false";
        public string PalletJack { get; set; } = "false";
        public string ResidentialDelivery { get; set; } = "false";
        public string LiftgateDelivery { get; set; } = "false";
        public string MarkingTagging { get; set; } = "false";
        public string TradeShowDelivery { get; set; } = "false";
        public string NYCMetro { get; set; } = "false";
        public string DeliveryNotification { get; set; } = "false";
        public string TwoHourSpecialDelivery { get; set; } = "false";
        public string? LimitedAccessType { get; set; }
    }
}

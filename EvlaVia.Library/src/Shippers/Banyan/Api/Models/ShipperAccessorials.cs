/*
 * Pickup-side accessorial flags. Most are strings holding "false", NonBusinessHourPickup is a
 * bool, and LimitedAccessType is an untyped nullable.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class ShipperAccessorials
    {
        public string AppointmentRequired { get; set; } = "false";
        public bool NonBusinessHourPickup { get; set; }
        public string InsidePickup { get; set; } = "false";
        public string SortSegregate { get; set; } = "false";
        public string PalletJack { get; set; } = "false";
        public string ResidentialPickup { get; set; } = "false";
        public string LiftgatePickup { get; set; } = "false";
        /// <summary>
        /// An object here, whereas ConsigneeAccessorials declares LimitedAccessType as a string.
        /// </summary>
        public object? LimitedAccessType { get; set; }
        public string MarkingTagging { get; set; } = "false";
        public string TradeShowPickup { get; set; } = "false";
        public string NYCMetro { get; set; } = "false";
    }
}

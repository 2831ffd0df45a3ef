/*
 * Load-wide accessorial options. Seven flags are real bools defaulting to false: SecondMan,
 * ReturnReceipt, ShipmentHold, ProactiveResponse, ShipperRelease, WhiteGlove and
 * RestrictedDelivery. All the others are strings defaulting to the text "false".
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class LoadAccessorials
    {
        /// <summary>
        /// Switching a member between string and bool changes its JSON form from "false" to false,
        /// so the mixed types are part of the wire format.
        /// </summary>
        public string Guaranteed { get; set; } = "false";
        public bool SecondMan { get; set; }
        public bool ReturnReceipt { get; set; }
        public bool ShipmentHold { get; set; }
        public bool ProactiveResponse { get; set; }
        public bool ShipperRelease { get; set; }
        public bool WhiteGlove { get; set; }
        public string TimeDefinite { get; set; } = "false";
        public string Expedited { get; set; } = "false";
        public string HolidayPickup { get; set; } = "false";
        public string HolidayDelivery { get; set; } = "false";
        public string WeightDetermination { get; set; } = "false";
        public string BlindShipment { get; set; } = "false";
        public string BlanketService { get; set; } = "false";
        public string SingleShipment { get; set; } = "false";
        public string CustomsInBond { get; set; } = "false";
        public string OverDimension { get; set; } = "false";
        public string Stackable { get; set; } = "false";
        public bool RestrictedDelivery { get; set; }
        public string Turnkey { get; set; } = "false";
        public string FoodGradeProducts { get; set; } = "false";
        public string TSA { get; set; } = "false";
        public string Bulkhead { get; set; } = "false";
        public string SignatureRequired { get; set; } = "false";
        public string BlanketServiceChilled { get; set; } = "false";
        public string BlanketServiceFrozen { get; set; } = "false";
        public string SaturdayDelivery { get; set; } = "false";
    }
}

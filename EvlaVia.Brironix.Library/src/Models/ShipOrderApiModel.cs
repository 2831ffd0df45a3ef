namespace EvlaVia.Brironix.Library.Models
{
    public class ShipOrderApiModel
    {
        public int parentOrderNum { get; set; }
        /// <summary>
        /// Customer ID
        /// </summary>
        public string custID { get; set; }

        /// <summary>
        /// Short code that identifies the plant
        /// </summary>
        public string plant { get; set; }

        /// <summary>
        /// The company it will be shipping from
        /// </summary>
        public string company { get; set; }

        /// <summary>
        /// XMLPartData
        /// </summary>
        public string partData { get; set; }

        public int custNum { get; set; }
        public bool isShipmentFreightCharge { get; set; }
        public string freightChargeData { get; set; }
        public string masterTrackingNumber { get; set; }
        /// <summary>
        /// XMLPackMarks
        /// </summary>
        public string phantomPacks { get; set; }
    }
}

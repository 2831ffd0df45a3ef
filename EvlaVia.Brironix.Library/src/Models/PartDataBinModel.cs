namespace EvlaVia.Brironix.Library.Models
{
    /// <summary>
    /// Extended PartBin model to only show specific properties.
    /// </summary>
    internal class PartDataBinModel
    {
        /// <summary>
        /// The bin identification.
        /// </summary>
        public string BinNum { get; set; }

        /// <summary>
        /// The warehouse identifier.
        /// </summary>
        public string WarehouseCode { get; set; }

        /// <summary>
        /// Total quantity to pick from the bin.
        /// </summary>
        public double PickQty { get; set; }
    }
}

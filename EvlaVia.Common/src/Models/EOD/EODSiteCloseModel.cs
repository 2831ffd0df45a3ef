using System;

namespace EvlaVia.Common.Models.EOD
{
    /// <summary>
    /// A closeout batch as the closeout log lists it, with the number of shipments it closed
    /// </summary>
    public class EODSiteCloseModel
    {
        public long Id { get; set; }
        public string SiteId { get; set; }
        public bool IsClosing { get; set; }
        public string StationId { get; set; }
        public DateTime InitiatedAt { get; set; }
        public bool IsFormula { get; set; }
        public string FormulaName { get; set; }
        public int NumberOfShipments { get; set; }
        public string InitiatedAtStr { get; set; }
        public string IsFormulaStr { get; set; }
        public string Status { get; set; }
    }
}

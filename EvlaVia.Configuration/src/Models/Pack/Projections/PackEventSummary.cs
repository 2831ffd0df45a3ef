using System;

namespace EvlaVia.Configuration.Models.Pack.Projections
{
    /// <summary>
    /// The last pack event of an order: who handled it and when.
    /// </summary>
    public class PackEventSummary
    {
        public long Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public DateTime RequestAt { get; set; }
        public string OrderNumber { get; set; }
    }
}

/*
 * Holds one event: its type, optional subtype, running flag, creation time, station, site and
 * formula fields, plus a collection of linked event documents.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Entities
{
    public class SLCEvent
    {
        public SLCEvent()
        {
            // An empty set lets callers add documents at once, without a null check.
            SLCEventDocuments = new HashSet<SLCEventDocument>();
        }

        public long Id { get; set; }
        public int EventType { get; set; }
        public int? EventSubType { get; set; }
        public bool IsRunning { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string StationId { get; set; }
        public string SiteId { get; set; }
        public bool IsFormula { get; set; }
        public string FormulaName { get; set; }
        public virtual ICollection<SLCEventDocument> SLCEventDocuments { get; set; }
    }
}

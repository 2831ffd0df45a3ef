/*
 * Links one event to an optional document and an optional shipment information record, marks
 * whether the link is qualified, and collects the outputs produced for it.
 */
using System.Collections.Generic;

namespace EvlaVia.Configuration.Entities
{
    public class SLCEventDocument
    {
        public SLCEventDocument()
        {
            SLCOutputs = new HashSet<SLCOutput>();
        }

        public long Id { get; set; }
        public long SLCEvent_Id { get; set; }
        public long? SLCDocument_Id { get; set; }
        public long? SLCShipmentInformation_Id { get; set; }
        public bool IsQualified { get; set; }
        public virtual SLCDocument SLCDocument { get; set; }
        public virtual SLCEvent SLCEvent { get; set; }
        public virtual ICollection<SLCOutput> SLCOutputs { get; set; }
    }
}

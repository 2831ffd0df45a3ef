/*
 * Body of a void reply: the status block, an overall summary status and per-package results in a
 * default-bound list.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class VoidShipmentResponse
    {
        public Response Response { get; set; }
        public SummaryResult SummaryResult { get; set; }
        public List<PackageLevelResult> PackageLevelResult { get; set; }
    }
}

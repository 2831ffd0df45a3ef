using System.Collections.Generic;

namespace EvlaVia.Configuration.Models.Pack.Requests
{
    /// <summary>
    /// Requests that the EvlaVia Pack client sends as JSON (read by the EvlaViaPack controllers).
    /// </summary>
    public class LoginRequest
    {
        public string Username { get; set; }
        public string WorkstationIdentifier { get; set; }
    }

    public class SelectOrderRequest
    {
        public string OrderNumber { get; set; }
        public bool IsConsolidation { get; set; }
    }

    public class ConsolidateRequest
    {
        public string RootOrderNumber { get; set; }
        public string ConsolidateOrderNumber { get; set; }
        public List<string> OrderNumbers { get; set; }
    }

    public class ProcessCartonRequest
    {
        public PackingInfo PackingInfo { get; set; }
        public int CartonIndex { get; set; }
    }

    public class PostShipmentRequest
    {
        public PackingInfo PackingInfo { get; set; }
        public bool IsCancel { get; set; }
        public bool IsRepost { get; set; }
    }

    public class EntraSignInBeginRequest
    {
        public string RequestId { get; set; }
        public string WorkstationIdentifier { get; set; }
        public string LoopbackUri { get; set; }
    }

    public class EntraSignInCompleteRequest
    {
        public string RequestId { get; set; }
        public string WorkstationIdentifier { get; set; }
        public string FlowId { get; set; }
        public string Code { get; set; }
        public string LoopbackUri { get; set; }
    }

    public class PackingInfo
    {
        public string OrderNumber { get; set; }
        public List<string> OrderNumbers { get; set; }
        public bool IsConsolidation { get; set; }
        public Responses.Carrier Carrier { get; set; }
        public List<Carton> CartonList { get; set; }
    }

    public class Carton
    {
        public string UCCId { get; set; }
        public string PackagingId { get; set; }
        public string TrackingNumber { get; set; }
        public bool IsSealed { get; set; }
        public decimal Weight { get; set; }
        public decimal Length { get; set; }
        public decimal Width { get; set; }
        public decimal Height { get; set; }
        public List<CartonItem> CartonItemList { get; set; }
    }

    public class CartonItem
    {
        public string PartNumber { get; set; }
        public decimal? CartonQty { get; set; }
    }
}

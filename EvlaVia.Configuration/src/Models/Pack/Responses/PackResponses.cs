using System.Collections.Generic;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Configuration.Models.Pack.Responses
{
    /// <summary>
    /// Answers that the EvlaViaPack controllers serialize back to the EvlaVia Pack client.
    /// </summary>
    public class LoginResponse
    {
        public string Response { get; set; }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public string WorkstationIdentifier { get; set; }
        public string UserName { get; set; }
        public int UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Level { get; set; }
        public string AccessToken { get; set; }
    }

    public class SelectOrderResponse
    {
        public string Response { get; set; }
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsCartonPack { get; set; }
        public SLOrder Order { get; set; }
        public List<string> PreapprovedOrders { get; set; }
    }

    public class ConsolidateResponse
    {
        public string Response { get; set; }
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public string ConsolidateOrderNumber { get; set; }
    }

    public class ConsolidateOrdersResponse
    {
        public string Response { get; set; }
        public bool IsSuccess { get; set; }
        public bool IsError { get; set; }
        public string ErrorMessage { get; set; }
        public Dictionary<string, string> ErrorMessages { get; set; }
        public Dictionary<string, SLOrder> Orders { get; set; }
    }

    public class ProcessCartonResponse
    {
        public string Response { get; set; }
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class PostShipmentResponse
    {
        public string Response { get; set; }
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsCancel { get; set; }
        public bool IsRepost { get; set; }
        public ShipmentResult ShipmentResults { get; set; }
    }

    public class ShipmentResult
    {
        public string TrackingNumber { get; set; }
        public List<string> CartonTrackingNumbers { get; set; }
        public decimal TotalCost { get; set; }
        public Carrier Carrier { get; set; }
        public CarrierService CarrierService { get; set; }
    }

    public class Carrier
    {
        public string CarrierCode { get; set; }
        public string CarrierName { get; set; }
    }

    public class EntraSignInBeginResponse
    {
        public string Type { get; set; }
        public string Response { get; set; }
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public string RequestId { get; set; }
        public string FlowId { get; set; }
        public string AuthorizeUrl { get; set; }
    }

    /// <summary>
    /// An order as the Pack client shows it (filled by the order manager).
    /// </summary>
    public class SLOrder
    {
        public string OrderNumber { get; set; }
    }
}

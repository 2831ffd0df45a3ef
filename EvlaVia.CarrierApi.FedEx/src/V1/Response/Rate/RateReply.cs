using System.Collections.Generic;

namespace EvlaVia.CarrierApi.FedEx.V1.Response.Rate
{
    public class RateReply
    {
        public string transactionId { get; set; }
        public RateOutput output { get; set; }
    }

    public class RateOutput
    {
        public List<RateReplyDetail> rateReplyDetails { get; set; }
        public string quoteDate { get; set; }
        public List<Alert> alerts { get; set; }
    }

    public class RateReplyDetail
    {
        public string serviceType { get; set; }
        public ServiceDescription serviceDescription { get; set; }
        public string serviceName { get; set; }
        public string packagingType { get; set; }
        public List<RatedShipmentDetail> ratedShipmentDetails { get; set; }
        public OperationalDetail operationalDetail { get; set; }
        public Commit commit { get; set; }
        public ServiceSubOptionDetail serviceSubOptionDetail { get; set; }
    }

    public class ServiceDescription
    {
        public string serviceId { get; set; }
        public string serviceType { get; set; }
        public string code { get; set; }
        public string description { get; set; }
    }

    public class RatedShipmentDetail
    {
        public string rateType { get; set; }
        public string ratedWeightMethod { get; set; }
        public double totalBaseCharge { get; set; }
        public double totalNetCharge { get; set; }
        public double totalNetFedExCharge { get; set; }
        public ShipmentRateDetail shipmentRateDetail { get; set; }
        public string currency { get; set; }
    }

    public class ShipmentRateDetail
    {
        public string rateZone { get; set; }
        public double fuelSurchargePercent { get; set; }
        public double totalSurcharges { get; set; }
        public string currency { get; set; }
    }

    public class OperationalDetail
    {
        public string deliveryDate { get; set; }
        public string deliveryDay { get; set; }
        public string transitTime { get; set; }
        public string commitDays { get; set; }
    }

    public class Commit
    {
        public string label { get; set; }
        public bool saturdayDelivery { get; set; }
    }

    public class Alert
    {
        public string code { get; set; }
        public string message { get; set; }
        public string alertType { get; set; }
    }
}

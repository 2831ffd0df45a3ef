/*
 * One quoted service option from a carrier, with price, transit and delivery fields, flags and
 * rating details.
 */
using System;


namespace EvlaVia.CarrierApi.Common.Models
{
    /// <summary>
    /// Marked [Serializable], so binary or other runtime serialization can store and copy it.
    /// </summary>
    [Serializable]
    public class RateModel
    {
        public string Carrier { get; set; }
        public string Service { get; set; }
        public string ServiceCode { get; set; }
        /// <summary>
        /// Rates and transit figures are strings, so any arithmetic on them needs parsing first.
        /// </summary>
        public string Rate { get; set; }
        public string NegotiatedRate { get; set; }
        public string NumberOfDays { get; set; }
        public string DeliveryDate { get; set; }
        public string DeliveryTime { get; set; }
        public bool Guaranteed { get; set; }
        public bool SaturdayDelivery { get; set; }
        public bool ResidentialDelivery { get; set; }
        public bool IsShipEnabled { get; set; }       
        public string RateZone { get; set; }
        public string RateStyle { get; set; }

        public bool IsRateShow { get; set; }

        public bool IsShowEnabled { get; set; }
        public string FuelSurchargePercent { get; set; }
    }
}

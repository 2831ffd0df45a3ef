/*
 * Dock name, opening, closing and shipment times, confirmation number and note for a Shipper or
 * Consignee.
 */
using System;

namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class Dock
    {
        public string Name { get; set; } = "";
        /// <summary>
        /// All three times default to DateTime.Now in local time, so an unset Dock carries its
        /// creation moment instead of DateTime.MinValue.
        /// </summary>
        public DateTime OpenTime { get; set; } = DateTime.Now;
        public DateTime ShipmentDateTime { get; set; } = DateTime.Now;
        public DateTime CloseTime { get; set; } = DateTime.Now;
        public string ConfirmationNumber { get; set; } = "";
        public string Note { get; set; } = "";
        public object? FCFS { get; set; }
    }
}

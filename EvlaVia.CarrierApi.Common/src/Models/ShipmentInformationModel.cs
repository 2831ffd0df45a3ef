/*
 * Common base giving every carrier-specific shipment model a ship date.
 */
using System;

namespace EvlaVia.CarrierApi.Common.Models
{
    public abstract class ShipmentInformationModel 
    {

        public DateTime ShipDateTime { get; set; } 
    }
}

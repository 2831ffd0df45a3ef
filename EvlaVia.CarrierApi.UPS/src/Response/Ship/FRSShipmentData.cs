/*
 * Freight data in a ship reply: charges, density figures and handling units, which here form a
 * DynamicArrayConverter-bound list.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class FRSShipmentData
    {
        public TransportationCharges TransportationCharges { get; set; }
        public FreightDensityRate FreightDensityRate { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<HandlingUnit>))]
        public List<HandlingUnit> HandlingUnits { get; set; }
    }
}

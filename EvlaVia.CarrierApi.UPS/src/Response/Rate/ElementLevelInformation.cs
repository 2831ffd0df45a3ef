/*
 * Pairs a level string with the element identifiers for one alert detail; the list uses default
 * list binding.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{

    public class ElementLevelInformation
    {
        public string Level { get; set; }
        public List<ElementIdentifier> ElementIdentifier { get; set; }
    }
}

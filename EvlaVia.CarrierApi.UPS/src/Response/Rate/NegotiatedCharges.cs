/*
 * Holds itemized charges as an untyped Object, leaving the JSON token uninterpreted.
 */
using System;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class NegotiatedCharges
    {
        public Object ItemizedCharges { get; set; }
    }
}

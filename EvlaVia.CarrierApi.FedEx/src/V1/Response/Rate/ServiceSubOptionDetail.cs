/*
 * Data holder for a rate response's service sub-option, carrying one settable string property.
 */
using System;

namespace EvlaVia.CarrierApi.FedEx.V1.Response.Rate
{
    public class ServiceSubOptionDetail
    {
        public String smartPostIndiciaType { get; set; }
    }
}

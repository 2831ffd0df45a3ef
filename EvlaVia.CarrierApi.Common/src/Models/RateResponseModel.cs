/*
 * Wraps a carrier's rate reply: the quoted options, success and error details, and decimal price
 * totals.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Common.Models
{
    public class RateResponseModel
    {

        public string Carrier { get; set; }
        public List<RateModel> Rates { get; set; }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public string Exception { get; set; }
        /// <summary>
        /// Totals are non-nullable decimals, so an unset total reads 0, while each RateModel keeps
        /// its prices as strings.
        /// </summary>
        public decimal BaseRate { get; set; }
        public decimal TotalSurcharges { get; set; }
        public decimal TotalOptions { get; set; }
        public decimal TotalTaxes { get; set; }
        public decimal TotalPrice { get; set; }
        public List<ErrorModel> Errors { get; set; }
    }
}

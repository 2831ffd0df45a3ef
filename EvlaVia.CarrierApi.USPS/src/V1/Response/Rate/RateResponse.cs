/*
 * Receives price quotes: RateResponse lists RateOptions, each with its base rates, extra services
 * and two totals; each Rate carries its own fees and each extra service its own warnings. Prices
 * are doubles read as given, and nothing here sums fees or totals.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS.V1.Response.Rate
{
    public class ExtraService
    {
        public string extraService { get; set; }
        public string name { get; set; }
        public string SKU { get; set; }
        public string priceType { get; set; }
        public double price { get; set; }
        public List<Warning> warnings { get; set; }
    }

    public class Fee
    {
        public string name { get; set; }
        public string SKU { get; set; }
        public double price { get; set; }
    }

    public class Rate
    {
        public string SKU { get; set; }
        public string description { get; set; }
        public string priceType { get; set; }
        public double price { get; set; }
        public double weight { get; set; }
        public double dimWeight { get; set; }
        public List<Fee> fees { get; set; }
        /// <summary>
        /// Start and end dates stay as strings and are not parsed into dates.
        /// </summary>
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string mailClass { get; set; }
        public string zone { get; set; }
    }

    public class RateOption
    {
        public double totalBasePrice { get; set; }
        public List<Rate> rates { get; set; }
        public List<ExtraService> extraServices { get; set; }
        /// <summary>
        /// Both totals come straight from the payload; no code checks that they agree with the
        /// listed rates, fees and extra services.
        /// </summary>
        public double totalPrice { get; set; }
    }

    public class RateResponse
    {
        public List<RateOption> rateOptions { get; set; }
    }

    public class Warning
    {
        public string warningCode { get; set; }
        public string warningDescription { get; set; }
    }
}

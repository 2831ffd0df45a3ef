/*
 * One carrier quote on a load detail. It holds ids, carrier and third-party names with SCAC codes,
 * raw, carrier and customer prices, transit time, carrier notes, a timestamp, interline and
 * accepted flags, and numeric currency and service codes.
 */
using System;

namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class Quote
    {
        /// <summary>
        /// An int here, but a string in Loadinfo and UpdateLoadStatusRequest.
        /// </summary>
        public int LoadID { get; set; }
        public int QuoteID { get; set; }
        public string? CarrierName { get; set; }
        public string? SCAC { get; set; }
        public string? ThirdPartyName { get; set; }
        public string? ThirdPartySCAC { get; set; }
        public string? ServiceID { get; set; }
        public RawPrice? RawPrice { get; set; }
        public CarrierPrice? CarrierPrice { get; set; }
        public CustomerPrice? CustomerPrice { get; set; }
        public int TransitTime { get; set; }
        public string? QuoteNumber { get; set; }
        public string? CarrierPerson { get; set; }
        public string? CarrierNote { get; set; }
        public DateTime Datestamp { get; set; }
        /// <summary>
        /// A bool here, while the three price classes carry Interline as a string.
        /// </summary>
        public bool Interline { get; set; }
        public bool Accepted { get; set; }
        public int CurrencyType { get; set; }
        public int Service { get; set; }
        public object? InsuranceDetails { get; set; }
    }
}

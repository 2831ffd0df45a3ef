/*
 * Holds one US tax record as strings: city, state, a combined country and zip value, and a
 * freight-taxable flag.
 */
using EvlaVia.Syspro.Library.Attributes;

namespace EvlaVia.Syspro.Library.Models
{
    public class AdmUSATaxModel
    {
        public string City { get; set; }
        public string State { get; set; }
        public string CountryZip { get; set; }
        public string FreightTaxable { get; set; }
    }
}

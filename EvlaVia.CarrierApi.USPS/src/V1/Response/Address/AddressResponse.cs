/*
 * Receives an address lookup result: AddressResponse holds the firm name, the standardized
 * Address, extra delivery indicators as strings, and lists of corrections and matches, each a code
 * with its text. No type here sets defaults, so any part missing from the payload stays null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS.V1.Response.Address
{
    public class AdditionalInfo
    {
        public string deliveryPoint { get; set; }
        public string carrierRoute { get; set; }
        /// <summary>
        /// These indicators stay as raw strings; nothing here turns them into bools.
        /// </summary>
        public string DPVConfirmation { get; set; }
        public string DPVCMRA { get; set; }
        public string business { get; set; }
        public string centralDeliveryPoint { get; set; }
        public string vacant { get; set; }
    }

    public class Address
    {
        public string streetAddress { get; set; }
        public string streetAddressAbbreviation { get; set; }
        public string secondaryAddress { get; set; }
        public string cityAbbreviation { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string ZIPCode { get; set; }
        public string ZIPPlus4 { get; set; }
        public string urbanization { get; set; }
    }

    public class Correction
    {
        public string code { get; set; }
        public string text { get; set; }
    }

    public class Match
    {
        public string code { get; set; }
        public string text { get; set; }
    }

    public class AddressResponse
    {
        public string firm { get; set; }
        public Address address { get; set; }
        public AdditionalInfo additionalInfo { get; set; }
        /// <summary>
        /// Correction and Match have the same code-and-text shape but are separate types.
        /// </summary>
        public List<Correction> corrections { get; set; }
        public List<Match> matches { get; set; }
    }
}

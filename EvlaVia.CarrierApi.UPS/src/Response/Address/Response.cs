/*
 * Status block of an address validation reply; Alert uses Newtonsoft's default list binding,
 * unlike the converter-backed Rate and Ship lists.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Address
{
    public class Response
    {
        public ResponseStatus ResponseStatus { get; set; }
        public List<Alert> Alert { get; set; }
        public TransactionReference TransactionReference { get; set; }
    }
}

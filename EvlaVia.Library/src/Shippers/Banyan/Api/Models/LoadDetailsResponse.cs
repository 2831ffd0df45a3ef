/*
 * Result of a load-details call: a nullable LoadDetail list, untyped errors and a Success flag.
 */
using System.Collections.Generic;

namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class LoadDetailsResponse
    {
        public List<LoadDetail>? LoadDetails { get; set; }
        public List<object>? Errors { get; set; }
        public bool Success { get; set; }
    }
}

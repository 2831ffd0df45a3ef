/*
 * Collects method and path pairs for one restricted resource request.
 */
using System.Collections.Generic;
using EvlaVia.CarrierApi.Amazon.Models;

namespace EvlaVia.CarrierApi.Amazon.Models
{
    public class RestrictedResourceRequest
    {
        /// <summary>
        /// Starts empty, so entries can be added without creating the list first.
        /// </summary>
        public List<RestrictedResource> restrictedResources { get; set; } = new List<RestrictedResource>();
    }
    public class RestrictedResource
    {
        public string method { get; set; }
        public string path { get; set; }
    }
}

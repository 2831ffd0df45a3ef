using System;

namespace EvlaVia.Configuration.Models.Pack
{
    /// <summary>
    /// Who packed a shipment at the packing station, and when: stamped on the logged shipment and its packages
    /// </summary>
    public class PackOriginContext
    {
        public int? UserId { get; set; }
        public string UserName { get; set; }
        public DateTime? PackDate { get; set; }
    }
}

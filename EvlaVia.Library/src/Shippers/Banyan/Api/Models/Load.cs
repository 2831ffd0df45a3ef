/*
 * Load as returned in a FullLoadResponse. It has the sections of FullLoadRequest plus insurance
 * info, user-defined values and reference fields, but every member is nullable with no default.
 */
using System.Collections.Generic;

namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class Load
    {
        public AuthenticationData? AuthenticationData { get; set; }

        public Loadinfo? Loadinfo { get; set; }

        public BillTo? BillTo { get; set; }

        public object? InsuranceInfo { get; set; }

        public List<RateService>? RateServices { get; set; }

        public Shipper? Shipper { get; set; }

        public Consignee? Consignee { get; set; }

        public PackageInfo? PackageInfo { get; set; }

        public List<Product>? Products { get; set; }

        public ShipperAccessorials? ShipperAccessorials { get; set; }

        public ConsigneeAccessorials? ConsigneeAccessorials { get; set; }

        public LoadAccessorials? LoadAccessorials { get; set; }

        public List<object>? UserDefined { get; set; }

        /// <summary>
        /// Reference fields are untyped objects here, whereas LoadDetail uses the typed
        /// ReferenceField class.
        /// </summary>
        public List<object>? ReferenceField { get; set; }
    }
}

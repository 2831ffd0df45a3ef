/*
 * Request body for submitting a full load. Authentication, load info, bill-to, rate services,
 * parties, package, products and three accessorial groups are each created empty at construction.
 * Callers can fill their members directly.
 */
using System.Collections.Generic;

namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class FullLoadRequest
    {
        public AuthenticationData AuthenticationData { get; set; } = new AuthenticationData();
        public Loadinfo Loadinfo { get; set; } = new Loadinfo();
        public BillTo BillTo { get; set; } = new BillTo();
        public List<RateService> RateServices { get; set; } = new List<RateService>();
        public Shipper Shipper { get; set; } = new Shipper();
        public Consignee Consignee { get; set; } = new Consignee();
        public PackageInfo PackageInfo { get; set; } = new PackageInfo();
        /// <summary>
        /// Products is the only member declared nullable, so it may be set to null in place of an
        /// empty list.
        /// </summary>
        public List<Product>? Products { get; set; } = new List<Product>();
        public ShipperAccessorials ShipperAccessorials { get; set; } = new ShipperAccessorials();
        public ConsigneeAccessorials ConsigneeAccessorials { get; set; } = new ConsigneeAccessorials();
        public LoadAccessorials LoadAccessorials { get; set; } = new LoadAccessorials();
    }
}

/*
 * One load as returned by a load-details call. It holds quotes, client name, status and notes, the
 * sections also found on Load, and a return location. Every member is nullable with no default, so
 * each section needs a null check.
 */
using System.Collections.Generic;

namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class LoadDetail
    {
        public List<Quote>? Quotes { get; set; }

        public string? ClientName { get; set; }

        public string? Status { get; set; }

        public List<Note>? Notes { get; set; }

        public Loadinfo? Loadinfo { get; set; }

        public BillTo? BillTo { get; set; }

        public object? InsuranceInfo { get; set; }

        public List<RateService>? RateServices { get; set; }

        public Shipper? Shipper { get; set; }

        public Consignee? Consignee { get; set; }

        public object? ReturnLocation { get; set; }

        public PackageInfo? PackageInfo { get; set; }

        public List<Product>? Products { get; set; }

        public ShipperAccessorials? ShipperAccessorials { get; set; }

        public ConsigneeAccessorials? ConsigneeAccessorials { get; set; }

        public LoadAccessorials? LoadAccessorials { get; set; }

        public List<object>? UserDefined { get; set; }

        /// <summary>
        /// Typed reference fields here, unlike the object list on Load.
        /// </summary>
        public List<ReferenceField>? ReferenceField { get; set; }

    }
}

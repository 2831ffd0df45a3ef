/*
 * Groups the freight carrier's invoice, trade-agreement and goods settings. The type names bind to
 * this namespace's classes, which outrank same-named types from the using directives.
 */
using EvlaVia.Configuration.Carrier.FedEx.GeneralSetup;
using EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments;
using EvlaVia.Configuration.Carrier.FedEx.SpecialServices;

namespace EvlaVia.Configuration.Carrier.LTL.International
{
    public class LTLInternationalConfig
    {
        public CommercialInvoice CommercialInvoice { get; set; } = new CommercialInvoice();
        public NAFTA NAFTA { get; set; } = new NAFTA();
        public ScheduleBGoods ScheduleBGoods { get; set; } = new ScheduleBGoods();
    }
}

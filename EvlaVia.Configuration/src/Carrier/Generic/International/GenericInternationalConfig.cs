/*
 * Groups the generic carrier's invoice, trade-agreement, goods and filing-header settings.
 * Unqualified names bind to this namespace's classes, which outrank same-named types from the
 * using directives.
 */
using EvlaVia.Configuration.Carrier.FedEx.GeneralSetup;
using EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments;
using EvlaVia.Configuration.Carrier.FedEx.SpecialServices;

namespace EvlaVia.Configuration.Carrier.Generic.International
{
    public class GenericInternationalConfig
    {
        public CommercialInvoice CommercialInvoice { get; set; } = new CommercialInvoice();
        public NAFTA NAFTA { get; set; } = new NAFTA();
        public ScheduleBGoods ScheduleBGoods { get; set; } = new ScheduleBGoods();
        public EEIHeader EEIHeader { get; set; } = new EEIHeader();
    }
}

using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.InternationalDocuments
{
    public partial class InternationalDocumentsConfig
    {
        public InternationalDocumentsConfig()
        {
            CommercialInvoice = new CommercialInvoice();
            EEIGoods = new EEIGoods();
            EEIHeader1 = new EEIHeader1();
            EEIHeader2 = new EEIHeader2();
            General = new General();
            NAFTA = new NAFTA();
        }

        public CommercialInvoice CommercialInvoice { get; set; }

        public EEIGoods EEIGoods { get; set; }

        public EEIHeader1 EEIHeader1 { get; set; }

        public EEIHeader2 EEIHeader2 { get; set; }

        public General General { get; set; }

        public NAFTA NAFTA { get; set; }
    }
}

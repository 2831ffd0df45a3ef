using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.Prinetra.OrderOptions;
using EvlaVia.Configuration.Helpers;
using EvlaViaDynaChangeRules.Models;

namespace EvlaVia.Configuration.ERP.Prinetra
{
    public partial class PrinetraConfig : DbHelper
    {
        public PrinetraConfig()
        {
            OrderOptions = new OrderOptionsConfig();
        }

        public OrderOptionsConfig OrderOptions { get; set; }

        public List<P21LineItem> ChangedLineItems { get; set; }

        public bool IsInitiatedFromEVMETEC
        {
            get { return Config.GetKeyValue("PrinetraIsInitiatedFromEVMETEC", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("PrinetraIsInitiatedFromEVMETEC", value.ToString(), false); }
        }

    }
}

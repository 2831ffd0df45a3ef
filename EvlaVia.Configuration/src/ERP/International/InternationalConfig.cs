using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.International.GoodsDetail;

namespace EvlaVia.Configuration.ERP.International
{
    public partial class InternationalConfig
    {
        public InternationalConfig()
        {
            GoodsDetail = new GoodsDetailConfig();
        }

        public GoodsDetailConfig GoodsDetail { get; set; }
    }
}

using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.Acclaim.OrderOptions;
using EvlaVia.Configuration.Helpers;

namespace EvlaVia.Configuration.ERP.Acclaim
{
    public partial class AcclaimConfig : DbHelper
    {
        public AcclaimConfig()
        {
            OrderOptions = new OrderOptionsConfig();
        }

        public OrderOptionsConfig OrderOptions { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class ERPCurrencyModel
    {
        public string ERPCurrency { get; set; }
        public int Id { get; set; }
        public string ISOCurrency { get; set; }
        public bool IsEmptyRow { get; set; }
    }
}

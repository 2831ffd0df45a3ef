/*
 * Holds one exchange-rate entry as plain properties; unlike the table models, it declares no
 * mapping attributes.
 */
using System;

namespace EvlaVia.Syteline.Library.Models
{
    public class CurrencyModel
    {
        public string from_curr_code { get; set; }
        public DateTime eff_date { get; set; }
        public double buy_rate { get; set; }
        public double sell_rate { get; set; }
        public string to_curr_code { get; set; }
    }
}

using System;

namespace EvlaVia.Prinetra.Library.Models
{  /// <summary>
   /// Currency Model.
   /// </summary>
    public class CurrencyModel
    { /// <summary>
      /// Gets or sets the currency.
      /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the exchange rate.
        /// </summary>
        public double ExchangeRate { get; set; }

        /// <summary>
        /// Gets or sets the exchange date.
        /// </summary>
        public DateTime ExchangeDate { get; set; }

        /// <summary>
        /// Gets or sets the exchange cost.
        /// </summary>
        public double ExchangeCost { get; set; }

        /// <summary>
        /// Gets or sets the dates last modified.
        /// </summary>
        public DateTime DateLastModified { get; set; }
    }
}

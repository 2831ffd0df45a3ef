using System.Windows;
using EvlaVia.CarrierApi.Common.Models;

namespace EvlaVia.UI.AppCode
{
    /// <summary>A carrier API rate as the rate-shopping grid shows it: the rate, or a button that shows it.</summary>
    public class CarrierApiRateShopModel : RateModel
    {
        public Visibility VisibilityRate { get; set; }

        public Visibility VisibilityShow { get; set; }
    }
}

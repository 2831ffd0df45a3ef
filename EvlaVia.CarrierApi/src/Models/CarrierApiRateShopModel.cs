using System;
using System.Windows;
using EvlaVia.CarrierApi.Common.Models;

namespace EvlaVia.CarrierApi.Models
{
    /// <summary>
    /// A rate of the rate-shopping grid: the carrier API's rate, with whether its rate or its show button is visible.
    /// </summary>
    [Serializable]
    public class CarrierApiRateShopModel : RateModel
    {
        public Visibility VisibilityRate { get; set; }
        public Visibility VisibilityShow { get; set; }
    }
}

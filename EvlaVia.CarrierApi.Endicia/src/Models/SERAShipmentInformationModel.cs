/*
 * Extends the shared shipment model with request settings, defaulting to a package, a 4x6 ZPL
 * label in base64, one insurance provider and today's date; the nested request parts stay null
 * until set.
 */
using EvlaVia.CarrierApi.Common.Models;
using System;

namespace EvlaVia.CarrierApi.Endicia.Models
{
    public class SERAShipmentInformationModel : ShipmentInformationModel
    {
        public string PackagingType { get; set; } = "package";
        public string ServiceType { get; set; }
        public string DeliveryConfirmationType { get; set; }
        public ShipFromModel ReturnAddress { get; set; }
        public bool? IsReturnLabel { get; set; }
        public bool? IsTestLabel { get; set; }
        public string InsuranceProvider { get; set; } = "stamps_com";
        /// <summary>
        /// The initializer runs for each instance, so every model owns a separate LabelOptions
        /// object.
        /// </summary>
        public V1.Request.Ship.LabelOptions LabelOptions { get; set; } = new V1.Request.Ship.LabelOptions() { label_size = "4x6", label_format = "zpl_ascii", label_output_type = "base64" };

        public V1.Request.Ship.Insurance Insurance { get; set; }
        public V1.Request.Ship.Customs Customs { get; set; }
        public V1.Request.Ship.AdvancedOptions AdvancedOptions { get; set; }
        public V1.Request.Ship.EmailLabel EmailLabel { get; set; }
        public V1.Request.Ship.References References { get; set; }
        public V1.Request.Ship.OrderDetails OrderDetails { get; set; }

        public SERAShipmentInformationModel()
        {
            // DateTime.Today holds the current local date with a midnight time of day.
            ShipDateTime = DateTime.Today;
        }
    }
}

using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.OrderOptions.OrderProcessing
{
    public partial class MultiOrderValidation
    {
        public bool IsCustomerNumberAndMultiShipCode
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingMultiOrderValidationIsCustomerNumberAndMultiShipCode", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingMultiOrderValidationIsCustomerNumberAndMultiShipCode", value.ToString(), false); }
        }

        public bool IsFreightPaymentTerms
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingMultiOrderValidationIsFreightPaymentTerms", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingMultiOrderValidationIsFreightPaymentTerms", value.ToString(), false); }
        }

        public bool IsShippingInstructionsCode
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingMultiOrderValidationIsShippingInstructionsCode", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingMultiOrderValidationIsShippingInstructionsCode", value.ToString(), false); }
        }

        public string ZipToMatchParentOrder
        {
            get { return Config.GetKeyValue("OrderOptionsOrderProcessingMultiOrderValidationZipToMatchParentOrder", ""); }
            set { Config.SetKeyValue("OrderOptionsOrderProcessingMultiOrderValidationZipToMatchParentOrder", value, false); }
        }
    }
}

using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.Syspro.FreightCharges
{
    public partial class FreightLine
    {
        public string DefaultValue
        {
            get { return Config.GetKeyValue("SysproFreightChargesFreightLineDefaultValue", ""); }
            set { Config.SetKeyValue("SysproFreightChargesFreightLineDefaultValue", value, false); }
        }

        public bool IsFreightLineEvident
        {
            get { return Config.GetKeyValue("SysproFreightChargesFreightLineIsFreightLineEvident", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproFreightChargesFreightLineIsFreightLineEvident", value.ToString(), false); }
        }

        public bool IsFreightTaxable
        {
            get { return Config.GetKeyValue("SysproFreightChargesFreightLineIsFreightTaxable", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproFreightChargesFreightLineIsFreightTaxable", value.ToString(), false); }
        }

        public bool IsGSTReq
        {
            get { return Config.GetKeyValue("SysproFreightChargesFreightLineIsGSTReq", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("SysproFreightChargesFreightLineIsGSTReq", value.ToString(), false); }
        }

        public string TaxArea
        {
            get { return Config.GetKeyValue("SysproFreightChargesFreightLineTaxArea", ""); }
            set { Config.SetKeyValue("SysproFreightChargesFreightLineTaxArea", value, false); }
        }

        public string TaxCode
        {
            get { return Config.GetKeyValue("SysproFreightChargesFreightLineTaxCode", ""); }
            set { Config.SetKeyValue("SysproFreightChargesFreightLineTaxCode", value, false); }
        }

        public string TaxableFreightOptions
        {
            get { return Config.GetKeyValue("SysproFreightChargesFreightLineTaxableFreightOptions", ""); }
            set { Config.SetKeyValue("SysproFreightChargesFreightLineTaxableFreightOptions", value, false); }
        }
    }
}

using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.Brironix.FreightCharges;
using EvlaVia.Configuration.ERP.Brironix.OrderOptions;
using EvlaVia.Configuration.Helpers;

namespace EvlaVia.Configuration.ERP.Brironix
{
    public partial class BrironixConfig : DbHelper
    {
        public BrironixConfig()
        {
            FreightCharges = new FreightChargesConfig();
            OrderOptions = new OrderOptionsConfig();
        }

        public FreightChargesConfig FreightCharges { get; set; }

        public OrderOptionsConfig OrderOptions { get; set; }

        public string Address
        {
            get { return Config.GetKeyValue("BrironixAddress", ""); }
            set { Config.SetKeyValue("BrironixAddress", value, false); }
        }

        public string Company
        {
            get { return Config.GetKeyValue("BrironixCompany", ""); }
            set { Config.SetKeyValue("BrironixCompany", value, false); }
        }

        public string FilePathIN
        {
            get { return Config.GetKeyValue("BrironixFilePathIN", ""); }
            set { Config.SetKeyValue("BrironixFilePathIN", value, false); }
        }

        public string FilePathOUT
        {
            get { return Config.GetKeyValue("BrironixFilePathOUT", ""); }
            set { Config.SetKeyValue("BrironixFilePathOUT", value, false); }
        }

        public string Mode
        {
            get { return Config.GetKeyValue("BrironixMode", ""); }
            set { Config.SetKeyValue("BrironixMode", value, false); }
        }

        public string Plant
        {
            get { return Config.GetKeyValue("BrironixPlant", ""); }
            set { Config.SetKeyValue("BrironixPlant", value, false); }
        }

        public string StationId
        {
            get { return Config.GetKeyValue("BrironixStationId", ""); }
            set { Config.SetKeyValue("BrironixStationId", value, false); }
        }

        public bool UseSQLServerDataSource
        {
            get { return Config.GetKeyValue("BrironixUseSQLServerDataSource", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("BrironixUseSQLServerDataSource", value.ToString(), false); }
        }
    }
}

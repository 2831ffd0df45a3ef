using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.ERP.International.GoodsDetail
{
    public partial class GoodsDetailConfig
    {
        public string COO
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailCOO", ""); }
            set { Config.SetKeyValue("InternationalGoodsDetailCOO", value, false); }
        }

        public string DefaultTariffCode
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailDefaultTariffCode", ""); }
            set { Config.SetKeyValue("InternationalGoodsDetailDefaultTariffCode", value, false); }
        }

        public bool IsBQty1
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsBQty1", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsBQty1", value.ToString(), false); }
        }

        public bool IsBQty2
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsBQty2", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsBQty2", value.ToString(), false); }
        }

        public bool IsBUOM1
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsBUOM1", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsBUOM1", value.ToString(), false); }
        }

        public bool IsBUOM2
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsBUOM2", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsBUOM2", value.ToString(), false); }
        }

        public bool IsCurrency
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsCurrency", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsCurrency", value.ToString(), false); }
        }

        public bool IsDFM
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsDFM", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsDFM", value.ToString(), false); }
        }

        public bool IsECCN
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsECCN", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsECCN", value.ToString(), false); }
        }

        public bool IsExportCode
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsExportCode", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsExportCode", value.ToString(), false); }
        }

        public bool IsGrossWeight
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsGrossWeight", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsGrossWeight", value.ToString(), false); }
        }

        public bool IsGrossWeightUOM
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsGrossWeightUOM", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsGrossWeightUOM", value.ToString(), false); }
        }

        public bool IsNCMethod
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsNCMethod", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsNCMethod", value.ToString(), false); }
        }

        public bool IsPreferenceCriterion
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsPreferenceCriterion", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsPreferenceCriterion", value.ToString(), false); }
        }

        public bool IsProducerCode
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsProducerCode", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsProducerCode", value.ToString(), false); }
        }

        public bool IsScheduleBNumber
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailIsScheduleBNumber", "false").ToLower() == "true"; }
            set { Config.SetKeyValue("InternationalGoodsDetailIsScheduleBNumber", value.ToString(), false); }
        }

        public string PartNumber
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailPartNumber", ""); }
            set { Config.SetKeyValue("InternationalGoodsDetailPartNumber", value, false); }
        }

        public string PartUnitPrice
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailPartUnitPrice", ""); }
            set { Config.SetKeyValue("InternationalGoodsDetailPartUnitPrice", value, false); }
        }

        public string PartsDescription
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailPartsDescription", ""); }
            set { Config.SetKeyValue("InternationalGoodsDetailPartsDescription", value, false); }
        }
    }
}

namespace EvlaVia.Configuration.ERP.International.GoodsDetail
{
    public partial class GoodsDetailConfig
    {
        public string Qty
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailQty", ""); }
            set { Config.SetKeyValue("InternationalGoodsDetailQty", value, false); }
        }

        public string PartUOM
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailPartUOM", ""); }
            set { Config.SetKeyValue("InternationalGoodsDetailPartUOM", value, false); }
        }

        public string GoodsConsolidationCriteria
        {
            get { return Config.GetKeyValue("InternationalGoodsDetailGoodsConsolidationCriteria", ""); }
            set { Config.SetKeyValue("InternationalGoodsDetailGoodsConsolidationCriteria", value, false); }
        }
    }
}

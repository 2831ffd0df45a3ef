using EvlaVia.Helpers;

namespace EvlaVia.Brironix.Library.Repository.Release
{
    public partial class ReleaseOrderRepository : OrderRepository
    {
        private EvlaVia.Brironix.Library.Helpers.DiscountHelper discountHelper =
            new EvlaVia.Brironix.Library.Helpers.DiscountHelper();

        ReleaseDetailRepository releaseDetailRepository = new ReleaseDetailRepository();

        private object ordRel    = null;
        private object ord       = null;
        private object customer  = null;
        private object shipTo    = null;
        private object shipVia   = null;

        private object udOrd      = null;
        private object udCustomer = null;
        private object udShipTo   = null;
        private object udShipVia  = null;

        EvlaVia.Helpers.AdoDotNet.SqlClientHelper sqlClientHelper =
            new  EvlaVia.Helpers.AdoDotNet.SqlClientHelper(((EvlaVia.Configuration.Helpers.DbHelper)EvlaVia.Configuration.Config.ERP.Brironix)
                .GetADONetConnectionString());

        string company = EvlaVia.Configuration.Config.ERP.Brironix.Company;
        string plant = EvlaVia.Configuration.Config.ERP.Brironix.Plant;

        private readonly string dbOwner;
        private readonly string tableSchema;

        internal ReleaseOrderRepository() {
            dbOwner = "[ERP].";
            tableSchema = "ERP";
        }

        public ReleaseOrderRepository(string company, string dbOwner, string tableSchema) {
            this.company = company;
            this.dbOwner = "[" + dbOwner + "].";
            this.tableSchema = tableSchema;
        }
    }
}

using EvlaVia.Helpers;

namespace EvlaVia.Brironix.Library.Repository.Release
{
    public partial class ReleaseOrderRepository : OrderRepository
    {
        private EvlaVia.Brironix.Library.Helpers.DiscountHelper discountHelper =
            new EvlaVia.Brironix.Library.Helpers.DiscountHelper();

        ReleaseDetailRepository releaseDetailRepository = new ReleaseDetailRepository();

        private dynamic ordRel    = null;
        private dynamic ord       = null;
        private dynamic customer  = null;
        private dynamic shipTo    = null;
        private dynamic shipVia   = null;

        private dynamic udOrd      = null;
        private dynamic udCustomer = null;
        private dynamic udShipTo   = null;
        private dynamic udShipVia  = null;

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

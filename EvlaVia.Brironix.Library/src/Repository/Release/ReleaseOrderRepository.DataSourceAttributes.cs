using EvlaVia.Configuration.Repository;
using EvlaVia.Brironix.Datasets;
using EvlaVia.Helpers;

namespace EvlaVia.Brironix.Library.Repository.Release
{
    public partial class ReleaseOrderRepository : OrderRepository
    {
        /// <summary>
        /// Load data source attributes
        /// </summary>
        private bool LoadDataSourceAttributes()
        {
            var dataSource = new ERPDataSourceRepository().GetPrimaryConnection2();

            if (dataSource == null)
            {
                return false;
            }

            this.company = Configuration.Config.ERP.Brironix.Company;
            this.plant = dataSource.ApiPlant;
            return true;
        }
    }
}

using EvlaVia.Syteline.Library.API.Repository;

namespace EvlaVia.Syteline.Library.API
{
    public abstract class BaseSytelineCloud
    {
        internal protected OrderRepository orderRepository;

        public BaseSytelineCloud()
        {
            InitializeAbstractClasses();
        }

        private void InitializeAbstractClasses()
        {
            var sytelineConfig = EvlaVia.Configuration.Config.ERP.Syteline;

            if ( sytelineConfig.Mode == EvlaVia.Common.Enums.SytelineConfigMode.Shipping )
            {
                // PPS
                if (sytelineConfig.PickPackShip == EvlaVia.Common.Enums.SytelinePickPackShip.PACK)
                    orderRepository = new Repository.PickPackShip.Pack.PackRepository();
                else if (sytelineConfig.PickPackShip == EvlaVia.Common.Enums.SytelinePickPackShip.PICK)
                    orderRepository = new Repository.PickPackShip.Pick.PickRepository();
            }
            else
            {
                if ( sytelineConfig.Mode == EvlaVia.Common.Enums.SytelineConfigMode.CustomerOrders )
                {
                    orderRepository = new Repository.CO.CustomerOrderRepository();
                }
                else if ( sytelineConfig.Mode == EvlaVia.Common.Enums.SytelineConfigMode.ServiceOrders )
                {
                    orderRepository = new Repository.SRO.ServiceOrderRepository();
                }
                else
                {
                    orderRepository = new Repository.TRO.TransferOrderRepository();
                }
            }
        }
    }
}

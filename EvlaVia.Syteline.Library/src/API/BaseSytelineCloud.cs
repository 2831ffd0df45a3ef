/*
 * Chooses which order repository the derived Syteline classes use, based on the configured
 * Syteline mode. The constructor makes the choice, so orderRepository is set before any subclass
 * constructor body runs. Pick-pack-ship mode selects the pack or pick repository. CO and SRO modes
 * each map to their own repository, and any other mode falls through to the transfer-order
 * repository.
 */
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

            // In pick-pack-ship mode, a sub-setting other than Pack or Pick leaves orderRepository
            // null.
            if ( sytelineConfig.Mode == EvlaVia.Common.Enums.SytelineConfigMode.PickPackShip )
            {
                // PPS
                if (sytelineConfig.PickPackShip == EvlaVia.Common.Enums.SytelinePickPackShip.Pack)
                    orderRepository = new Repository.PickPackShip.Pack.PackRepository();
                else if (sytelineConfig.PickPackShip == EvlaVia.Common.Enums.SytelinePickPackShip.Pick)
                    orderRepository = new Repository.PickPackShip.Pick.PickRepository();
            }
            else
            {
                if ( sytelineConfig.Mode == EvlaVia.Common.Enums.SytelineConfigMode.CO )
                {
                    orderRepository = new Repository.CO.CustomerOrderRepository();
                }
                else if ( sytelineConfig.Mode == EvlaVia.Common.Enums.SytelineConfigMode.SRO )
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

/*
 * Picks a matched pair of order and detail repositories from the Syteline configuration and stores
 * them in protected fields that derived managers use for every load. PickPackShip mode chooses
 * between the Pack and Pick pairs by its sub-setting. Any other mode chooses customer order,
 * service order or transfer order repositories. The choice is made once per instance, in the
 * constructor.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Syteline.Library.Repository.CO;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pack;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pick;
using EvlaVia.Syteline.Library.Repository.SRO;
using EvlaVia.Syteline.Library.Repository.TRO;

namespace EvlaVia.Syteline.Library
{
    public abstract class BaseSyteline
    {
        #region Get Entities

        /// <summary>
        /// Assigned in the same branch as orderRepositoryDapper, so the order and detail
        /// repositories come from the same mode.
        /// </summary>
        protected internal Repository.DetailRepositoryDapper detailRepositoryDapper;

        protected internal Repository.OrderRepositoryDapper orderRepositoryDapper;

        #endregion

        #region Public Methods


        public BaseSyteline()
        {
            // The base constructor runs before a derived constructor body, so subclasses can use
            // both repositories from their own constructors onward.
            InitializeAbstractClasses();
        }

        #endregion Public Methods

        #region Private Methods

        private void InitializeAbstractClasses()
        {
            // Configuration is read only here, so a later mode change affects new instances but
            // not existing ones.
            if (Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip)
            {
                if (Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Pack)
                {
                    orderRepositoryDapper = new PackRepositoryDapper();
                    detailRepositoryDapper = new PackDetailRepositoryDapper();
                }
                else if (Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Pick)
                {
                    orderRepositoryDapper = new PickRepositoryDapper();
                    detailRepositoryDapper = new PickDetailRepositoryDapper();
                }
            }
            else
            {
                if (Config.ERP.Syteline.Mode == SytelineConfigMode.CO)
                {
                    orderRepositoryDapper = new CustomerOrderRepositoryDapper();
                    detailRepositoryDapper = new CustomerDetailRepositoryDapper();
                }
                else if (Config.ERP.Syteline.Mode == SytelineConfigMode.SRO)
                {
                    orderRepositoryDapper = new ServiceOrderRepositoryDapper();
                    detailRepositoryDapper = new ServiceDetailRepositoryDapper();
                }
                else
                {
                    // Every mode other than PickPackShip, CO and SRO falls through to the transfer
                    // order repositories.
                    orderRepositoryDapper = new TransferOrderRepositoryDapper();
                    detailRepositoryDapper = new TransferDetailRepositoryDapper();
                }
            }
        }

        #endregion
    }
}

/*
 * Gives every derived manager an order repository chosen once, in the constructor, from the
 * configured ERP mode. PickTicket mode gets a pick-ticket repository, and every other mode gets a
 * transfer-order repository.
 */
using EvlaVia.Configuration;
using EvlaVia.Prinetra.Library.Abstraction;

namespace EvlaVia.Prinetra.Library
{
    public abstract class BasePrinetra
    {
        protected internal OrderRepository orderRepositoryDapper;
        public BasePrinetra()
        {
            InitializeAbstractClasses();
        }

        private void InitializeAbstractClasses()
        {
            if (Config.ERP.Prinetra.Mode == EvlaVia.Common.Enums.PrinetraConfigMode.PickTicket)
            {
                orderRepositoryDapper = new Repository.PickTicket.PickTicketRepository();
            }
            else
            {
                orderRepositoryDapper = new Repository.Transfer.TransferOrderRepository();
            }
        }

    }
}

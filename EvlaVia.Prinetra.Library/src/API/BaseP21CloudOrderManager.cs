/*
 * Chooses the order repository once, when the manager is built. PickTicket mode gets the
 * pick-ticket API repository, and any other mode gets the transfer-order API repository. Derived
 * managers then load orders through the protected orderRepository field.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Prinetra.Library.Abstraction;
using EvlaVia.Common.Enums;
using EvlaVia.Prinetra.Library.API.PickTicket;
using EvlaVia.Prinetra.Library.Repository;
using Newtonsoft.Json;

namespace EvlaVia.Prinetra.Library.API
{
    public abstract class BaseP21CloudOrderManager
    { 
        protected OrderRepository orderRepository;
        public BaseP21CloudOrderManager()
        {
            InitializeAbstractClasses();
        }

        /// <summary>
        /// Reads the mode from global configuration at construction time. A mode change after this
        /// point does not affect an existing manager.
        /// </summary>
        void InitializeAbstractClasses()
        {
            if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket)
            {
                this.orderRepository = new PickTicketApiRepository();
            }
            else
            {
                this.orderRepository = new Transfer.TransferOrderApiRepository();
            }
        }
    }
}

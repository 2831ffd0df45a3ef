using EvlaVia.Prinetra.Library.Abstraction;

namespace EvlaVia.Prinetra.Library.Repository.PickTicket
{
    internal partial class PickTicketRepository : OrderRepository
    {
    }
}

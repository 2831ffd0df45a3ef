using EvlaVia.Configuration.Entities;
using EvlaVia.Prinetra.Library.Abstraction;

namespace EvlaVia.Prinetra.Library.API.Transfer
{
    class TransferOrderApiRepository : OrderRepository
    {
    }
}

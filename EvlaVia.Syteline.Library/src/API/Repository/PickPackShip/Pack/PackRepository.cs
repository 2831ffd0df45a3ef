/*
 * Handles freight for a pack order. It looks up a reference number for orderId through
 * PackRepositoryDapper and passes that number, with both freight amounts, to
 * CustomerOrderRepository.UpdateFreight. shipResult is not forwarded, and a fresh Dapper
 * repository and a fresh customer-order repository are created on every call.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models.Update;
using EvlaVia.Syteline.Library.API.Repository.CO;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pack;

namespace EvlaVia.Syteline.Library.API.Repository.PickPackShip.Pack
{
    internal class PackRepository : OrderRepository
    {
        internal override void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, ShipResult shipResult = null)
        {
            EvlaVia.Syteline.Library.Repository.PickPackShip.Pack.PackRepositoryDapper repository = new EvlaVia.Syteline.Library.Repository.PickPackShip.Pack.PackRepositoryDapper();
            // Whatever GetFirstRefNum returns, including null or empty, is passed on as the
            // customer order key with no check here.
            var refNum = repository.GetFirstRefNum(orderId);

            CustomerOrderRepository customerOrderRepository = new CustomerOrderRepository();
            customerOrderRepository.UpdateFreight(refNum, freightCost, freightCharge);
        }
    }
}

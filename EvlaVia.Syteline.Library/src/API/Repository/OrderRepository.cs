/*
 * Abstract base for freight writers; UpdateFreight is internal, so only this assembly can override
 * or call it.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models.Update;

namespace EvlaVia.Syteline.Library.API.Repository
{
    public abstract class OrderRepository
    {
        internal abstract void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, ShipResult shipResult = null);
    }
}

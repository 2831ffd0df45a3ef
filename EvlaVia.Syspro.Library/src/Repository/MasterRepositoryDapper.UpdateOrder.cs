using Dapper;
using EvlaVia.Configuration.Entities;
using EvlaVia.Syspro.Library.Helpers;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Expressions;

namespace EvlaVia.Syspro.Library.Repository
{
    public abstract partial class MasterRepositoryDapper
    {
        private DiscountHelper discountHelper = new DiscountHelper();
        private PlusEntityRepository plusEntityRepository = new PlusEntityRepository();

        protected MasterRepositoryDapper()
        {
        }

        internal void UpdateOrder(string orderId, decimal nextDetailLine, ShipRequest shipRequest, ShipResult shipResult)
        {
            bool updateStatus = true;
            string orderOptions = string.Empty;
            if (Config.ERP.Syspro.Mode == SysproConfigMode.Delivery)
                orderOptions = Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.DontAdvanceStatusTo8;
            else
                orderOptions = Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.DontAdvanceStatusTo7;
            if (!string.IsNullOrWhiteSpace(orderOptions))
            {
                bool dontAdvanceOrderStatus = FormulaHelper.GetBooleanResult(orderOptions, shipRequest, shipResult);
                if (dontAdvanceOrderStatus)
                    updateStatus = false;
            }
            Update(orderId, nextDetailLine, updateStatus, shipRequest, shipResult);
        }
    }
}

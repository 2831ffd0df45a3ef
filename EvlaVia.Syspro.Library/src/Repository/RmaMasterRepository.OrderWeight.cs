using Dapper;
using Newtonsoft.Json;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.Helpers;
using EvlaVia.Syspro.Library.Models;
using System.Data.SqlClient;

namespace EvlaVia.Syspro.Library.Repository
{
    public partial class RmaMasterRepository
    {
        DiscountHelper discountHelper = new DiscountHelper();

        PlusEntityRepository plusEntityRepository = new PlusEntityRepository();

        private decimal CalcOrderWeight(Order order)
        {
            decimal orderWeight = 0;

            foreach (var orderDetail in order.OrderDetails)
            {
                if (orderDetail.BOMFlag == "P")
                {
                    continue;
                }

                if (orderDetail.LineType == "1" || orderDetail.LineType == "7")
                {
                    decimal itemWeight = 0;
                    decimal itemShippedQty = 0;

                    if (decimal.TryParse(orderDetail.ShipQty, out itemShippedQty) && decimal.TryParse(orderDetail.ItemWeight, out itemWeight))
                    {
                        orderWeight += itemShippedQty * itemWeight;
                    }
                }
            }

            return orderWeight;
        }
    }
}

/*
 * Sets a line's discounted unit price, ItemDiscPrice, for order detail line types 1 and 7.
 * CalculateDiscount parses the three item discount percentages and normalises the discount-value
 * and multiply/divide flags into fields. It then chooses one line-level method: percentages, a
 * total value spread over the quantity, a per-unit value, or only the unit conversion factor.
 * Every such line then goes through the order-level step, which compounds the header's three
 * percentages onto the result. The private methods read the flag fields, so they depend on
 * CalculateDiscount having set them first.
 */
using EvlaVia.Configuration.Entities;
using System;

namespace EvlaVia.Syspro.Library.Helpers
{
    internal class DiscountHelper
    {
        #region fields

        /// <summary>
        /// Trimmed, upper-cased copies of the current line's flags, overwritten on every call; a
        /// blank source field becomes an empty string.
        /// </summary>
        private string mDiscValFlag;
        private string mMulDivPrcFct;

        #endregion fields

        #region Internal methods

        internal void CalculateDiscount(OrderDetail orderDetail, Order order)
        {
            // Discount applied only to line types 1 and 7
            if (orderDetail.LineType != "1" && orderDetail.LineType != "7")
                return;

            // A blank or unparseable discount string leaves its value at 0, which counts as no
            // discount.
            decimal mItemDisc1 = 0, mItemDisc2 = 0, mItemDisc3 = 0;

            decimal.TryParse(orderDetail.SYS_MItemDisc1, out mItemDisc1);
            decimal.TryParse(orderDetail.SYS_MItemDisc2, out mItemDisc2);
            decimal.TryParse(orderDetail.SYS_MItemDisc3, out mItemDisc3);

            mDiscValFlag = string.IsNullOrWhiteSpace(orderDetail.SYS_MDiscValFlag) ? "" : orderDetail.SYS_MDiscValFlag.Trim().ToUpper();
            mMulDivPrcFct = string.IsNullOrWhiteSpace(orderDetail.SYS_MMulDivPrcFct) ? "" : orderDetail.SYS_MMulDivPrcFct.Trim().ToUpper();

            // A blank flag is treated as percentage, but this path needs at least one positive
            // rate; a blank flag with all rates at 0 falls through to the factor-only branch.
            if ((mDiscValFlag == "" || mDiscValFlag == "P") && (mItemDisc1 > 0 || mItemDisc2 > 0 || mItemDisc3 > 0))
            {
                CalculateByPercentage(orderDetail, mItemDisc1, mItemDisc2, mItemDisc3);
            }
            else if (mDiscValFlag == "V")
            {
                CalculateByValue(orderDetail);
            }
            else if (mDiscValFlag == "U")
            {
                CalculateByUnit(orderDetail);
            }
            else // no item discount percent or value, apply multiplyer or divider
            {
                // If the factor flag is neither M nor D, ItemDiscPrice keeps the value it had on
                // entry.
                if (mMulDivPrcFct == "M")
                {
                    orderDetail.ItemDiscPrice = orderDetail.ItemPrice * Convert.ToDecimal(orderDetail.SYS_MConvFactOrdUm);
                }
                else if (mMulDivPrcFct == "D")
                {
                    orderDetail.ItemDiscPrice = orderDetail.ItemPrice / Convert.ToDecimal(orderDetail.SYS_MConvFactOrdUm);
                }
            }

            CalculateDiscountByOrderLevel(orderDetail, order);
        }

        #endregion Internal methods

        #region Private Methods

        /// <summary>
        /// Compounds the order's three header percentages onto ItemDiscPrice. A missing percentage
        /// counts as 0, and a line without an ItemDiscPrice is left unchanged.
        /// </summary>
        private void CalculateDiscountByOrderLevel(OrderDetail orderDetail, Order order)
        {
            decimal discPct1 = 0, discPct2 = 0, discPct3 = 0;

            if (order.SYS_DiscPct1.HasValue == true)
            {
                decimal.TryParse(order.SYS_DiscPct1.Value.ToString(), out discPct1);
            }
            if (order.SYS_DiscPct2.HasValue == true)
            {
                decimal.TryParse(order.SYS_DiscPct2.Value.ToString(), out discPct2);
            }
            if (order.SYS_DiscPct3.HasValue == true)
            {
                decimal.TryParse(order.SYS_DiscPct3.Value.ToString(), out discPct3);
            }

            if (orderDetail.ItemDiscPrice.HasValue == true)
            {
                // For example, 100 with header rates 10 and 5 gives 100 × 0.90 × 0.95 = 85.5; a
                // third rate of 0 multiplies by 1.
                orderDetail.ItemDiscPrice = (orderDetail.ItemDiscPrice.Value * (1 - (discPct1 / 100)) * (1 - (discPct2 / 100)) * (1 - (discPct3 / 100)));
            }
        }

        private void CalculateByPercentage(OrderDetail orderDetail, decimal discPct1, decimal discPct2, decimal discPct3)
        {
            // The percentages compound rather than add: a price of 100 with 10% and 10% gives 81,
            // not 80.
            var itemDiscPrice = orderDetail.ItemPrice.Value * (1 - (discPct1 / 100)) * (1 - (discPct2 / 100)) * (1 - (discPct3 / 100));
            if (mMulDivPrcFct == "M")
            {
                // M multiplies by the ordering unit factor, so 81 with factor 12 gives 972; D
                // divides by the factor instead.
                itemDiscPrice = itemDiscPrice * Convert.ToDecimal(orderDetail.SYS_MConvFactOrdUm);
            }
            else if (mMulDivPrcFct == "D")
            {
                itemDiscPrice = itemDiscPrice / Convert.ToDecimal(orderDetail.SYS_MConvFactOrdUm);
            }

            orderDetail.ItemDiscPrice = itemDiscPrice;
        }

        /// <summary>
        /// Spreads a total discount value over the ordered quantity: price 20, value 30 and
        /// quantity 10 give 20 − 3 = 17. A quantity of 0 or one that does not parse leaves
        /// ItemDiscPrice unchanged.
        /// </summary>
        private void CalculateByValue(OrderDetail orderDetail)
        {
            decimal orderQty = 0;

            decimal.TryParse(orderDetail.OrderQty, out orderQty);

            decimal MDiscValue = 0;
            decimal.TryParse(orderDetail.SYS_MDiscValue, out MDiscValue);
            if (orderQty > 0)
            {
                orderDetail.ItemDiscPrice = orderDetail.ItemPrice - (MDiscValue / orderQty);
            }
        }

        /// <summary>
        /// Converts the price by the unit factor, multiplying when the factor flag is blank, then
        /// subtracts the per-unit discount. For example, price 10, factor 12 and value 5 give 120 −
        /// 5 = 115.
        /// </summary>
        private void CalculateByUnit(OrderDetail orderDetail)
        {
            if (mMulDivPrcFct == "D")
            {
                orderDetail.ItemDiscPrice = orderDetail.ItemPrice / Convert.ToDecimal(orderDetail.SYS_MConvFactOrdUm);
            }
            else if (mMulDivPrcFct == "M" || mMulDivPrcFct == "")
            {
                orderDetail.ItemDiscPrice = orderDetail.ItemPrice * Convert.ToDecimal(orderDetail.SYS_MConvFactOrdUm);
            }

            orderDetail.ItemDiscPrice = orderDetail.ItemDiscPrice - Convert.ToDecimal(orderDetail.SYS_MDiscValue);
        }

        #endregion Private Methods
    }
}

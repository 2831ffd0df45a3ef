/*
 * Holds an order id, its status, an NCommentFromLin value and a flag saying whether the status
 * should be updated; it has no behaviour of its own.
 */
namespace EvlaVia.Syspro.Library.Models
{
    internal class SysproVoid
    {
        public string OrderId { get; set; }

        public string OrderStatus { get; set; }

        public decimal? NCommentFromLin { get; set; }

        public bool IsUpdateStatus { get; set; }
    }
}

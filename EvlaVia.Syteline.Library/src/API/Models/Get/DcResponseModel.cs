/*
 * Shape of a paged read reply: the rows come back in Items alongside Bookmark, MoreRowsExist,
 * Success and Message, and each row carries only TransNum, Stat and _ItemId.
 */
using System.Collections.Generic;

namespace EvlaVia.Syteline.Library.API.Models.Get
{
    public class DcResponseModel
    {
        public List<Item> Items { get; set; }
        public string Bookmark { get; set; }
        public bool MoreRowsExist { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }
    }

    public class Item
    {
        public string TransNum { get; set; }
        public string Stat { get; set; }
        public string _ItemId { get; set; }
    }
}

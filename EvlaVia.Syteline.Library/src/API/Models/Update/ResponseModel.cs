/*
 * Reply to a change request: Success and Message report the outcome, and RefreshItems returns, for
 * each changed row, its Action, its ItemId and its name-value properties.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.Syteline.Library.API.Models.Update
{
    public class ResponseModel
    {
        public string Message { get; set; }
        public bool Success { get; set; }
        public List<RefreshItem> RefreshItems { get; set; }
    }

    public class RefreshItem
    {
        public int Action { get; set; }
        public string ItemId { get; set; }
        public List<Prop> Properties { get; set; }
    }

    public class Prop
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}

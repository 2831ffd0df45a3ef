/*
 * One step within a PC update run, linked to it through CustomerPCUpdate_Id, with start and finish
 * times, outcome and exception text. The Str fields are separate strings and are not derived here.
 */
using System;

namespace EvlaVia.Common.Models.Licensing
{
    public class CustomerPCUpdateDetailModel
    {
        public int Id { get; set; }
        public int CustomerPCUpdate_Id { get; set; }
        public string Action { get; set; }
        public bool? IsSucceeded { get; set; }
        public DateTime StartedAt { get; set; }
        public DateTime? FinishedAt { get; set; }
        public string Exception { get; set; }
        public string StartedAtStr { get; set; }
        public string FinishedAtStr { get; set; }
    }
}

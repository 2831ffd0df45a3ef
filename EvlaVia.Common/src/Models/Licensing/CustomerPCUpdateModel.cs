/*
 * Describes one software update run on a customer PC, from OldVersion to NewVersion, with timing,
 * running state and outcome. It also carries the customer, site and PC names next to their ids.
 * Details holds the per-step CustomerPCUpdateDetailModel records.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.Common.Models.Licensing
{
    public class CustomerPCUpdateModel
    {
        public int Id { get; set; }
        public int CustomerPC_Id { get; set; }
        public string OldVersion { get; set; }
        public string NewVersion { get; set; }
        public DateTime StartedAt { get; set; }
        public DateTime? FinishedAt { get; set; }
        public bool IsRunning { get; set; }
        public bool? IsSucceeded { get; set; }
        public string Comments { get; set; }

        public int CustomerId { get; set; }
        public long CustomerSiteId { get; set; }
        public string CustomerName { get; set; }
        public string SiteName { get; set; }
        public string PCName { get; set; }

        public string StartedAtStr { get; set; }
        public string FinishedAtStr { get; set; }

        /// <summary>
        /// Has no initializer, so Details is null until it is assigned.
        /// </summary>
        public List<CustomerPCUpdateDetailModel> Details { get; set; }
    }
}

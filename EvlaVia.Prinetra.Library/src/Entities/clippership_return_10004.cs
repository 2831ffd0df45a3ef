using System;

namespace EvlaVia.Prinetra.Library.Entities
{
    /// <summary>
    /// Model use to fetch data of clippership_return_10004.
    /// </summary>
    public class clippership_return_10004
    {

        /// <summary>
        /// Gets or sets clippership_return_uid.
        /// </summary>
        public int clippership_return_uid { get; set; }

        /// <summary>
        /// Gets or sets pick_ticket_no.
        /// </summary>
        public decimal pick_ticket_no { get; set; }

        /// <summary>
        /// Gets or sets invoice_no.
        /// </summary>
        public string invoice_no { get; set; }

        /// <summary>
        /// Gets or sets tracking_no.
        /// </summary>
        public string tracking_no { get; set; }

        /// <summary>
        /// Gets or sets package_weight.
        /// </summary>
        public string package_weight { get; set; }

        /// <summary>
        /// Gets or sets order_count.
        /// </summary>
        public int order_count { get; set; }

        /// <summary>
        /// Gets or sets shipped_date.
        /// </summary>
        public DateTime shipped_date { get; set; }

        /// <summary>
        /// Gets or sets carrier_name.
        /// </summary>
        public string carrier_name { get; set; }

        /// <summary>
        /// Gets or sets total_charge.
        /// </summary>
        public decimal total_charge { get; set; }

        /// <summary>
        /// Gets or sets processed_flag.
        /// </summary>
        public string processed_flag { get; set; }

        /// <summary>
        /// Gets or sets delete_flag.
        /// </summary>
        public string delete_flag { get; set; }

        /// <summary>
        /// Gets or sets date_created.
        /// </summary>
        public DateTime date_created { get; set; }

        /// <summary>
        /// Gets or sets date_last_modified.
        /// </summary>
        public DateTime date_last_modified { get; set; }

        /// <summary>
        /// Gets or sets last_maintained_by.
        /// </summary>
        public string last_maintained_by { get; set; }

        /// <summary>
        /// Gets or sets line_number.
        /// </summary>
        public decimal line_number { get; set; }

        /// <summary>
        /// Gets or sets package_surcharge.
        /// </summary>
        public decimal package_surcharge { get; set; }

        /// <summary>
        /// Gets or sets handling_charge_flag.
        /// </summary>
        public string handling_charge_flag { get; set; }

    }
}

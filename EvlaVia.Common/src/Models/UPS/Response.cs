/*
 * Plain data holder grouping a status, alerts, alert details and a transaction reference, with no
 * logic.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.UPS
{
    public class Response
    {
        public ResponseStatus ResponseStatus { get; set; }
        /// <summary>
        /// Both lists start null until assigned, so check them before iterating.
        /// </summary>
        public List<Alert> Alert { get; set; }
        public List<AlertDetail> AlertDetail { get; set; }
        public TransactionReference TransactionReference { get; set; }
    }
}

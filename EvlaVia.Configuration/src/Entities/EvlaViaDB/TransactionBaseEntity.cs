/*
 * Abstract base that gives derived entities a nullable PCId and a CreatedDate mapped to a datetime
 * column.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities.EvlaViaDB
{
    public abstract class TransactionBaseEntity
    {
        public int? PCId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CreatedDate { get; set; }
    }
}

/*
 * Maps the PackEvent table, where each row logs one request made in a pack user session. It ties
 * to PackUserSession through SessionId and stores the user, event type, order number, request and
 * response payloads, outcome and timing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvlaVia.Configuration.Entities.Partials.Extensions;
using EvlaVia.Configuration.Entities.EvlaViaDB;

namespace EvlaVia.Configuration.Entities
{
    [Table("PackEvent")]
    public class PackEvent 
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public long SessionId { get; set; }
        
        /// <summary>
        /// SessionId is the foreign key behind this navigation, so it must match an existing
        /// PackUserSession row.
        /// </summary>
        [ForeignKey(nameof(SessionId))]
        public virtual PackUserSession Session { get; set; }

        // Denormalized
        public int UserId { get; set; }
        [Required][MaxLength(128)]
        public string UserName { get; set; }
        
        // Event Details
        [Required][MaxLength(32)]
        public string EventType { get; set; }
        
        [MaxLength(32)]
        public string SubEventType { get; set; }
        
        [MaxLength(64)]
        public string OrderNumber { get; set; }
        
        // Payload
        [Required]
        public string RequestPayload { get; set; }
        /// <summary>
        /// Unlike RequestPayload this is not required, so a row can be saved with no response.
        /// </summary>
        public string ResponsePayload { get; set; }
        
        // Result
        public bool IsSuccess { get; set; }
        [MaxLength(4000)]
        public string ErrorMessage { get; set; }
        public int DurationMs { get; set; }
        
        // Timestamps
        [Column(TypeName = "datetime2")]
        public DateTime RequestAt { get; set; }
        /// <summary>
        /// Nullable to match ResponsePayload, while RequestAt always has a value.
        /// </summary>
        [Column(TypeName = "datetime2")]
        public DateTime? ResponseAt { get; set; }
    }
}

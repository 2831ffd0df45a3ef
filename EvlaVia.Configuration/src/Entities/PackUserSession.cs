/*
 * Maps the PackUserSession table, one row per login session. Each row holds the user, a hash of
 * the session's access token, the auth method, the client address and machine, and the login,
 * last-activity, expiry and logout times; PackEvent rows point at it by Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvlaVia.Configuration.Entities.Partials.Extensions;
using EvlaVia.Configuration.Entities.EvlaViaDB;

namespace EvlaVia.Configuration.Entities
{
    [Table("PackUserSession")]
    public class PackUserSession 
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        public int UserId { get; set; }
        
        [Required][MaxLength(128)]
        public string UserName { get; set; }
        
        /// <summary>
        /// This is a fixed-width char column of 64, so the database pads shorter values with
        /// spaces.
        /// </summary>
        [Required][Column(TypeName = "char")][MaxLength(64)]
        public string AccessTokenHash { get; set; }
        
        [Required][MaxLength(32)]
        public string AuthMethod { get; set; }
        
        /// <summary>
        /// 45 characters fit the longest text form of an IPv6 address, including one with an
        /// embedded IPv4 part.
        /// </summary>
        [Column(TypeName = "varchar")][MaxLength(45)]
        public string ClientIpAddress { get; set; }
        
        [MaxLength(128)]
        public string ClientMachineName { get; set; }
        
        [Column(TypeName = "datetime2")]
        public DateTime LoginAt { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime LastActivityAt { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime ExpiresAt { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime? LogoutAt { get; set; }
        
        [MaxLength(32)]
        public string LogoutReason { get; set; }
        
        public bool IsActive { get; set; }
    }
}

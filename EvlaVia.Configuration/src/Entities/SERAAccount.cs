/*
 * Defines an account row that keeps client credentials, issued tokens with their timestamps, a
 * required status and an audit trail. The constructor fills the audit columns from the shared
 * Config state when that state is present. An entity built before a license or user is loaded
 * keeps zero PC ids and null user ids.
 */
using SQLite.CodeFirst;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvlaVia.Common;

namespace EvlaVia.Configuration.Entities
{
    [Table("SERAAccount")]
    public class SERAAccount
    {
        public SERAAccount()
        {
            // Chained assignment gives both dates the same UTC instant, so a fresh row has
            // CreatedDate equal to UpdatedDate.
            CreatedDate = UpdatedDate = DateTime.UtcNow;
            if (Config.License != null)
            {
                CreatedByPC = UpdatedByPC = Config.License.CustomerPC.Id;
            }
            // A UserId of 0 counts as no user, so both user columns stay null rather than holding
            // 0.
            if (Config.ApplicationInfo != null && Config.ApplicationInfo.UserId != 0)
            {
                CreatedByUser = UpdatedByUser = Config.ApplicationInfo.UserId;
            }
        }

        [Key]
        [Autoincrement]
        public int Id { get; set; }

        [Required]
        [MaxLength(100)]
        public string Title { get; set; }

        [Required]
        [MaxLength(50)]
        public string Code { get; set; }

        [Required]
        [MaxLength(10)]
        public string Mode { get; set; }

        [MaxLength(200)]
        public string ClientId { get; set; }

        [MaxLength(500)]
        public string ClientSecret { get; set; }

        [MaxLength(50)]
        public string GrantType { get; set; }

        /// <summary>
        /// With no MaxLength, token strings of any length are stored.
        /// </summary>
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }

        [MaxLength(50)]
        public string TokenType { get; set; }

        public int? ExpiresIn { get; set; }

        public DateTime? IssuedAt { get; set; }
        public DateTime? ExpiresAt { get; set; }
        public DateTime? RefreshTokenExpiresAt { get; set; }
        public DateTime? LastRefreshedAt { get; set; }

        [Required]
        [MaxLength(20)]
        public string Status { get; set; }

        [MaxLength(1000)]
        public string LastError { get; set; }

        public DateTime CreatedDate { get; set; }
        public int CreatedByPC { get; set; }
        public int? CreatedByUser { get; set; }
        public DateTime UpdatedDate { get; set; }
        public int UpdatedByPC { get; set; }
        public int? UpdatedByUser { get; set; }
    }
}

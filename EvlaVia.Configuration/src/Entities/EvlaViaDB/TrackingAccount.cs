/*
 * Maps the TrackingAccount table: the connection settings for one account (protocol, server, port,
 * folder and credentials), plus a carrier and an access key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities.EvlaViaDB
{
    [Table("TrackingAccount")]
    public class TrackingAccount
    {
        [Key]
        public int Id { get; set; }
        public string Protocol { get; set; }
        public string Server { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Port { get; set; }
        public string Folder { get; set; }
        /// <summary>
        /// Nullable, so a row that never set it keeps null rather than false.
        /// </summary>
        public bool? IsSecureConnection { get; set; }
        public string Carrier { get; set; }
        public string AccessKey { get; set; }
    }
}

/*
 * Maps the UspsRole table in the SQLite store: a role name with CRID, MID, ManifestMID, account
 * type and account number, each value except RoleName and AccountType paired with an Is...Fixed
 * flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("UspsRole")]
    public class UspsRole_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        [MaxLength(50)]
        public string RoleName { get; set; }
        [MaxLength(50)]
        public string CRID { get; set; }
        /// <summary>
        /// The Fixed flags default to true on a new instance; EF sets them from the stored row when
        /// loading, so the default applies only to new rows.
        /// </summary>
        public bool IsCRIDFixed { get; set; } = true;
        [MaxLength(50)]
        public string MID { get; set; }
        public bool IsMIDFixed { get; set; } = true;
        [MaxLength(50)]
        public string ManifestMID { get; set; }
        public bool IsManifestMIDFixed { get; set; } = true;
        [MaxLength(50)]
        public string AccountType { get; set; }
        [MaxLength(50)]
        public string AccountNumber { get; set; }
        public bool IsAccountNumberFixed { get; set; } = true;

    }
}

/*
 * Maps a remembered tab per PC: its name, whether it is selected or main, and the last tab or
 * screen. The flags are nullable, so unset is distinct from false.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("TabSetting")]
    public class TabSetting
    {
        [Key]
        public int Id { get; set; }
        [StringLength(100)]
        public string TabName { get; set; }
        public bool? IsSelected { get; set; }
        [StringLength(100)]
        public string LastTabOrScreen { get; set; }
        public bool? IsMain { get; set; }
        public int? PCId { get; set; }
    }
}

/*
 * Maps the TabSetting table in the SQLite store: each row records a tab name, whether it is
 * selected or main, and the last tab or screen shown.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("TabSetting")]
    public class TabSetting_SQLite
    {
       [ Key, Autoincrement]
        public long Id { get; set; }
        [MaxLength(100)]
        public string TabName { get; set; }
        /// <summary>
        /// Nullable, so each flag has three states: null, true or false.
        /// </summary>
        public bool? IsSelected { get; set; }
        [MaxLength(100)]
        public string LastTabOrScreen { get; set; }

        public bool? IsMain { get; set; }
    }
}

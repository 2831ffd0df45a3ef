/*
 * Maps custaddr rows by the site_ref, cust_num and cust_seq key, with one extra column,
 * internet_url.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("custaddr")]
    [VersionEightTable("custaddr")]
    public class SytelineCustAddr
    {
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }
        [CommonColumn(IsPrimaryKey = true, Length = 7)]
        public string cust_num { get; set; }
        [CommonColumn(IsPrimaryKey = true)]
        public int cust_seq { get; set; }
        /// <summary>
        /// internet_url allows up to 150 characters.
        /// </summary>
        [CommonColumn(Length = 150)]
        public string internet_url { get; set; }
    }
}

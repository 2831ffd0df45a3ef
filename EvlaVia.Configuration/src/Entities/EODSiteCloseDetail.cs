/*
 * Maps the EODSiteCloseDetail table, linking an EODSiteClose id to an EODShipmentInformation id,
 * and the database generates the decimal Id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("EODSiteCloseDetail")]
    public class EODSiteCloseDetail
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public decimal Id { get; set; }
        public long EODSiteClose_Id { get; set; }
        public long EODShipmentInformation_Id { get; set; }
    }
}

/*
 * Links a sales area to its tax code and its area GST code.
 */
namespace EvlaVia.Syspro.Library.Models
{
    public class SalAreaModel
    {
        public string Area { get; set; }
        public string TaxCode { get; set; }
        public string AreaGstCode { get; set; }
    }
}

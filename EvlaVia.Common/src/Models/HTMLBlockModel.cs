namespace EvlaVia.Common.Models
{
    /// <summary>A customer's HTML block as the EvlaViaCentral web API lists it.</summary>
    public class HTMLBlockModel
    {
        public int HTMLBlockId { get; set; }
        public string BlockName { get; set; }
        public string Description { get; set; }
    }
}

namespace EvlaVia.Common.Models
{
    /// <summary>A customer's email template as the EvlaViaCentral web API lists it.</summary>
    public class CustomerEmailTemplateModel
    {
        public int CustomerEmailTemplateId { get; set; }
        public string TemplateName { get; set; }
        public string Subject { get; set; }
        public string TemplateType { get; set; }
        public int CustomerId { get; set; }
        public bool? IsCreatedByOldEditor { get; set; }
    }
}

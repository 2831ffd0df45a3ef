/*
 * Carries one error entry, a code, description and extra text, for the response models.
 */
namespace EvlaVia.CarrierApi.Common.Models
{
    public class ErrorModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string AdditionalInformation { get; set; }
    }
}

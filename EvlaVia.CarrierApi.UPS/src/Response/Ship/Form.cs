/*
 * A returned form: its code, description, image and form group identifiers.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class Form
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public string FormGroupId { get; set; }
        public string FormGroupIdName { get; set; }
    }
}

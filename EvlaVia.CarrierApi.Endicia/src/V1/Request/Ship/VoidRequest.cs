/*
 * One label id; unlike sibling classes, no null-skipping attribute applies.
 */
namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    public class VoidRequest
    {
        public string label_id { get; set; }
    }
}

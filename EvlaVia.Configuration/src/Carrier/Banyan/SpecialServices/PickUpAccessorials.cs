/*
 * Declares an empty holder for pick-up accessorial settings that stores nothing.
 */
namespace EvlaVia.Configuration.Carrier.Banyan.SpecialServices
{
    public class PickUpAccessorials
    {
    }
}

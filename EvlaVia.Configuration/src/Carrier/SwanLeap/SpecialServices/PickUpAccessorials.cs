/*
 * Declares a section class with no members; SpecialServiceConfig still creates one.
 */
namespace EvlaVia.Configuration.Carrier.SwanLeap.SpecialServices
{
    public class PickUpAccessorials
    {

    }
}

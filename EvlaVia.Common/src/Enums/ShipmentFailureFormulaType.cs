/*
 * Three failure formula kinds valued 0 to 2, with Validation as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum ShipmentFailureFormulaType
    {
        Validation,
        Exception,
        Cancellation
    }
}

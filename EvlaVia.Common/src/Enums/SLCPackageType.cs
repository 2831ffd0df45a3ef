/*
 * Three package types valued 0 to 2: Pallet, Carton and InnerBox.
 */
namespace EvlaVia.Common.Enums
{
    public enum SLCPackageType
    {
        Pallet,
        Carton,
        InnerBox
    }
}

/*
 * Defines two plain enums: the service categories and the party roles used by this shipper's API.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Enums
{
    /// <summary>
    /// Members get implicit values from zero in declaration order, so inserting or reordering
    /// changes their numbers.
    /// </summary>
    public enum ServiceCodes
    {
        Parcel,
        LTL,
        Volume,
        Air,
        Ocean,
        GFP,
        Local_Carrier,
        FTL,
        Driveaway,
        Intermodal,
        Expedite
    }

    public enum ShipTypes
    {
        Shipper,
        Consignee,
        ThirdParty
    }
}

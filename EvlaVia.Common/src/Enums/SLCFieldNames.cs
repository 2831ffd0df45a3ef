/*
 * Eleven field names valued 0 to 10 in declaration order, from NextCaseNumber through
 * UPSAPICredentials.
 */
namespace EvlaVia.Common.Enums
{
    public enum SLCFieldNames
    {
        NextCaseNumber,
        SLCShipmentPackage_NextCaseNumber,
        UPSOAuthToken,
        FedexOAuthToken,
        USPSOAuthToken,
        EndiciaOAuthToken,
        AutoShipping,
        UPSMode,
        SytelineOAuthToken,
        EndiciaMode,
        UPSAPICredentials,
    }
}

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
        API_ACCESS_TOKEN,
        CommMode,
        Token,
        IsAutomatedShipping,
        UPSAPICredentials,
        UserMode
    }
}

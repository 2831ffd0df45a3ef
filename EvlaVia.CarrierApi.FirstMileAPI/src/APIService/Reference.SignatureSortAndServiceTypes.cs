namespace EvlaVia.CarrierApi.FirstMileAPI.APIService
{
    /// <summary>
    /// Specifies the type of signature required for delivery.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureType", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Common")]
    public enum SignatureType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADULT = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DIRECT = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INDIRECT = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_SIGNATURE_REQUIRED = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SERVICE_DEFAULT = 4,
    }

    /// <summary>
    /// Sort options for mailpiece preparation.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SortType", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Express1")]
    public enum SortType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BMC = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FiveDigit = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MixedBMC = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nonpresorted = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Presorted = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SCF = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SinglePiece = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThreeDigit = 8,
    }

    /// <summary>
    /// Special services available for shipments.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpecialServicesType", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Common")]
    public enum SpecialServicesType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NONE = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ALCOHOL = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DANGEROUS_GOODS = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DRY_ICE = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NON_STANDARD_CONTAINER = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRIORITY_ALERT = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SIGNATURE_OPTION = 6,
    }
}

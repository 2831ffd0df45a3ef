/*
 * Result outcome: none, success, failure or blocked; None is zero, so an unset status reads as
 * None.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    [DataContract]
    public enum ResultStatus
    {
        [EnumMember]
        None,
        [EnumMember]
        Success,
        [EnumMember]
        Failure,
        [EnumMember]
        Blocked
    }
}

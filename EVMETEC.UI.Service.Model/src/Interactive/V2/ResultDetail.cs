/*
 * Result detail level: Normal, which is the default, or Data.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    [DataContract]
    public enum ResultDetail
    {
        [EnumMember]
        Normal,
        [EnumMember]
        Data
    }
}

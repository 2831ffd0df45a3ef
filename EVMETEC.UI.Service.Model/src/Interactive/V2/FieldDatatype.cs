/*
 * Field data types; Undefined is zero, so an unset field of this type reads as Undefined.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    [DataContract]
    public enum FieldDatatype
    {
        [EnumMember]
        Undefined,
        [EnumMember]
        Char,
        [EnumMember]
        Long,
        [EnumMember]
        Datetime,
        [EnumMember]
        Decimal,
        [EnumMember]
        Number,
        [EnumMember]
        Time
    }
}

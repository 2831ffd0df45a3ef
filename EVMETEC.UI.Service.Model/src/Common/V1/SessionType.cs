/*
 * Kinds of session, each serialized under its own member name: User, Auto and AutoInteractive.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Common.V1
{
    public enum SessionType
    {
        [EnumMember(Value = "User")]
        User,
        [EnumMember(Value = "Auto")]
        Auto,
        [EnumMember(Value = "AutoInteractive")]
        AutoInteractive
    }
}

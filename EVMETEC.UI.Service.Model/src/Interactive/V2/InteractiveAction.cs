/*
 * Interactive actions: opening and closing windows, opening tabs, sending data, adding or changing
 * rows, saving, clearing, setting row limits and running tools.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    [DataContract]
    public enum InteractiveAction
    {
        [EnumMember]
        OpenWindow,
        [EnumMember]
        CloseWindow,
        [EnumMember]
        SendData,
        [EnumMember]
        OpenTab,
        [EnumMember]
        AddRow,
        [EnumMember]
        ChangeRow,
        [EnumMember]
        Save,
        [EnumMember]
        Clear,
        [EnumMember]
        SetRowLimits,
        [EnumMember]
        RunTool
    }
}

/*
 * Kinds of lookup request; None is zero and the default, and reordering the members changes the
 * integer each one carries.
 */
namespace EVMETEC.UI.Service.Model.Full.V1.Lookup
{
    public enum LookupRequestTypeEnum
    {
        None,
        Lookup,
        LookupCount,
        LookupExpand,
        LookupComponent,
        FastEdit,
        QueryTab,
        Docstar,
        TypeAhead,
        FastEditStructure,
        FastEditPreview,
        FastEditExcelMode,
        WWMS,
        LoadAllData
    }
}

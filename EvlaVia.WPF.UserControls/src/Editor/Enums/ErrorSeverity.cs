/*
 * Severity of a formula diagnostic in the editor's error list.
 */
namespace EvlaVia.WPF.UserControls.Editor.Enums
{
    public enum ErrorSeverity
    {
        Info,
        Warning,
        Error
    }
}

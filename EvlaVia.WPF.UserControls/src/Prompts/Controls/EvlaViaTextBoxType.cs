/*
 * The format an EvlaViaTextBox checks its text against.
 */
namespace EvlaVia.WPF.UserControls.Prompts.Controls
{
    public enum EvlaViaTextBoxType
    {
        String,
        Decimal,
        Integer,
        Date
    }
}

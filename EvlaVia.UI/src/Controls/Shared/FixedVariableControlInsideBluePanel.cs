using System.Windows.Media;

namespace EvlaVia.UI.Controls.Shared
{
    /// <summary>A FixedVariableControl on the light blue of the panels it sits in.</summary>
    public class FixedVariableControlInsideBluePanel : FixedVariableControl
    {
        public FixedVariableControlInsideBluePanel()
        {
            Background = new SolidColorBrush(Color.FromRgb(0xDC, 0xE9, 0xF5));
        }
    }
}

/*
 * A busy indicator: a progress bar that runs until it is hidden. Formulas get this assembly as a
 * reference through this type.
 */
using System.Windows.Controls;

namespace EvlaVia.WPF.UserControls
{
    public class CircularProgressBar : ProgressBar
    {
        public CircularProgressBar()
        {
            IsIndeterminate = true;
        }
    }
}

/*
 * Progress window that adds nothing to BaseProgressWindow; its empty constructor only runs the
 * base one.
 */
using System.Windows;
using EvlaVia.Configuration;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    public class CloseoutProgressWindow : BaseProgressWindow
    {
        public CloseoutProgressWindow()
        {
        }
    }
}

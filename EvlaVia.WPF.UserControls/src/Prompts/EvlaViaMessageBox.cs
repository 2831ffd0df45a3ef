/*
 * The program's message box, called from the libraries and the desk program alike: shows a text with
 * a caption, buttons and an icon, and returns the button the user pressed (OK when only a text is given).
 */
using System.Windows;

namespace EvlaVia.WPF.UserControls.Prompts
{
    public static class EvlaViaMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, string.Empty);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(messageBoxText, caption ?? string.Empty, button, icon);
        }
    }
}

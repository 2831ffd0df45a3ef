/*
 * Asks a yes/no question in the borderless EvlaViaConfirmationBoxView and returns true for Yes.
 * imageKey names an application image resource for the icon ("" for none).
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using EvlaVia.WPF.UserControls.Prompts.Views;

namespace EvlaVia.WPF.UserControls.Prompts
{
    public static class EvlaViaConfirmationBox
    {
        public static bool Show(string message, string title, string imageKey, double fontSize, double minWidth)
        {
            var view = new EvlaViaConfirmationBoxView();
            view.tbTitle.Text = title;
            view.tbMessage.Text = message;
            view.tbMessage.FontSize = fontSize;
            view.tbMessage.MinWidth = minWidth;
            if (!string.IsNullOrEmpty(imageKey) && Application.Current?.TryFindResource(imageKey) is ImageSource image)
            {
                view.img.Source = image;
            }
            view.Owner = Application.Current?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);
            return view.ShowDialog() == true;
        }
    }
}

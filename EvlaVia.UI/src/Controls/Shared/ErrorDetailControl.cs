using System.Windows;
using System.Windows.Controls;

namespace EvlaVia.UI.Controls.Shared
{
    /// <summary>One error or warning of a validation summary: its icon and its text.</summary>
    public class ErrorDetailControl : UserControl
    {
        public void ShowError(string description)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 2, 0, 2) };
            panel.Children.Add(new Image { Source = TryFindResource("ErrorImage") as System.Windows.Media.ImageSource, Width = 16, Height = 16, Margin = new Thickness(0, 0, 6, 0) });
            panel.Children.Add(new TextBlock { Text = description, TextWrapping = TextWrapping.Wrap });
            Content = panel;
        }
    }
}

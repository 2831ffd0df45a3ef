/*
 * On load, retitles the host window to "File Upload" and hides its element named btnSave.
 */
using System.Windows;
using System.Windows.Controls;
using Label = System.Windows.Controls.Label;

namespace EvlaVia.UI.Controls.Configuration.Support
{
	/// <summary>
	/// Interaction logic for FileUploadControl.xaml
	/// </summary>
	public partial class FileUploadControl : UserControl
	{
		Image img = new Image();

		public FileUploadControl()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			var wnd = Window.GetWindow(this);
			// Returns early when the control has no host window, since both elements are looked up
			// on that window.
			if (wnd == null)
				return;
			Label lblPageTitle = wnd.FindName("lblPageTitle") as Label;
			img = wnd.FindName("btnSave") as Image;
			img.Visibility = Visibility.Hidden;
			lblPageTitle.Content = "File Upload";
		}
	}
}

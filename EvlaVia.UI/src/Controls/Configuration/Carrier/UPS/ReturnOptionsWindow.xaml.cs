/*
 * Handles a UPS return options window: mouse handlers drag or close it, loading calls
 * LoadSettings, and the save click shows a confirmation.
 */
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.UPS;

/// <summary>
/// Interaction logic for ReturnOptionsWindow.xaml
/// </summary>
public partial class ReturnOptionsWindow : Window
{
	public ReturnOptionsWindow()
	{
		InitializeComponent();
	}

	private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
	{
		// DragMove throws unless the left mouse button is down when it is called.
		DragMove();
	}

	private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
	{
		Close();
	}

	private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
	{
		Point mousePosition = e.GetPosition(null);
		// The position is in window coordinates, so a left press in any listed band (for example
		// at X=10) starts a drag, while presses elsewhere go on to their normal handlers.
		if (
			(mousePosition.X >= 0 && mousePosition.X <= 15) ||
			(mousePosition.X >= 1165 && mousePosition.X <= 1183) ||
			(mousePosition.Y >= 840 && mousePosition.Y <= 856))
		{
			DragMove();
		}
	}

	private void Window_Loaded(object sender, RoutedEventArgs e)
	{
		LoadSettings();
	}

	#region Settings

	private void LoadSettings()
	{

	}

	#endregion

	private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
	{

		EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Return Options has saved successfully.");
	}
}

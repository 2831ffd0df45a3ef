/*
 * Updates, shows, hides and closes the splash window through Dispatcher.Invoke, so any thread can
 * drive it.
 */
using EvlaVia.Configuration;

using System;
using System.Windows;

namespace EvlaVia.UI.Windows
{
	/// <summary>
	/// Interaction logic for EvlaViaSplashScreen.xaml
	/// </summary>
	public partial class EvlaViaSplashScreen : Window
	{
		public EvlaViaSplashScreen()
		{
			InitializeComponent();
		}

		public void AddMessage(string message)
		{
			Dispatcher.Invoke(new Action(() =>
			{
				tbUpdateMessage.Text = message;
			}));

		}

		public void LoadComplete()
		{
			Dispatcher.Invoke(new Action(() =>
			{
				Close();
			}));
			// The window is closed first; then its dispatcher is shut down, ending that
			// dispatcher's processing.
			Dispatcher.InvokeShutdown();
		}

		public void HideIt()
		{
			Dispatcher.Invoke(new Action(() =>
			{
				Hide();
			}));
		}

		public void ShowIt()
		{
			Dispatcher.Invoke(new Action(() =>
			{
				Show();
			}));
		}
	}
}

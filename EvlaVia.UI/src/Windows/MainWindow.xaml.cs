using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// The configuration and support window: its tabs list the setup and support pages; the chosen page fills the window
    /// and finds the title, save button and busy overlay here by name.
    /// </summary>
    public partial class MainWindow : Window
    {
        private const string PageNamespace = "EvlaVia.UI.Controls.Configuration.";
        private readonly string startPage;

        /// <summary>Set once the configuration password was given (the pages then ask for it no more).</summary>
        public bool IsConfigurationAccess
        {
            get => EvlaVia.Configuration.Config.IsConfigurationAccess;
            set => EvlaVia.Configuration.Config.IsConfigurationAccess = value;
        }

        /// <param name="startPage">"Support" opens the support tab; "" the system setup.</param>
        public MainWindow(string startPage)
        {
            InitializeComponent();
            this.startPage = startPage ?? string.Empty;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            tabSupport.SelectedItem = startPage == "Support" ? tabItemSupport : tabItemSystemSetup;
        }

        private void Page_Click(object sender, RoutedEventArgs e)
        {
            OpenPage(((MenuItem)sender).Tag as string);
            e.Handled = true;
        }

        /// <summary>
        /// Opens a page by its name under the configuration namespace ("Carrier.UPS.GeneralSetupControl"); an argument
        /// of its constructor follows a '|' ("Carrier.CarrierServicesControl|UPS").
        /// </summary>
        public void OpenPage(string name)
        {
            try
            {
                string[] parts = name.Split('|');
                Type type = GetType().Assembly.GetType(PageNamespace + parts[0]);
                if (type == null)
                {
                    EvlaViaMessageBox.Show(parts[0] + " is not available in this build.");
                    return;
                }
                object page;
                if (parts.Length > 1)
                {
                    var ctor = type.GetConstructors().First(c => c.GetParameters().Length == 1);
                    object argument = Convert.ChangeType(parts[1], ctor.GetParameters()[0].ParameterType);
                    page = ctor.Invoke(new[] { argument });
                }
                else
                {
                    page = Activator.CreateInstance(type);
                }
                // The page before unhooks its save handler when it is unloaded.
                btnSave.Visibility = btn.Visibility = Visibility.Collapsed;
                gridPageTitle.Visibility = Visibility.Visible;
                pageHost.Content = page;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}

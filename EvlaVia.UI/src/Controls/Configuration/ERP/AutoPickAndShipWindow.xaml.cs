/*
 * Hosts the auto pick-and-ship settings control in a movable window and saves its settings when
 * the user clicks Save. Dragging works from the title handler or from fixed edge bands of the
 * window. Saving passes two gates in order: a confirmation when settings are shared, then a
 * password prompt when configuration access isn't granted. Only after both gates pass does it call
 * autoPickAndShipControl.Save and report success.
 */
using System;
using System.Windows;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;



namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for AutoPickAndShipWindow.xaml
    /// </summary>
    public partial class AutoPickAndShipWindow : Window
    {
        public AutoPickAndShipWindow()
        {
            InitializeComponent();
        }
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            System.Windows.Point p = e.GetPosition(null);
            // The hit test uses fixed pixel bands: left 0–15, right 1165–1183, bottom 840–856. A
            // press at X=10 starts a drag, while one at X=500, Y=400 does not.
            if ((p.X >= 0 && p.X <= 15) || (p.X >= 1165 && p.X <= 1183) || (p.Y >= 840 && p.Y <= 856))
            {
                DragMove();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Any mode other than PC means the change is shared by other PCs, so the user must
            // confirm. Any answer but Yes returns without saving.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString()) 
            {
                if (WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using "+ Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine 
                    + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information)
                        != MessageBoxResult.Yes)
                {                    
                    return;
                }
            }
            if (!Config.IsConfigurationAccess)
            {
                // The password dialog must return true; a cancel or a null result (turned into
                // false by ?? false) aborts the save.
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!(passwordProtectionWindow.ShowDialog() ?? false))
                {
                    return;
                }
            }
            autoPickAndShipControl.Save();
            EvlaViaMessageBox.Show("Auto Pick and Ship has saved successfully.");
        }
    }
}

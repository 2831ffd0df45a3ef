/*
 * Edits the two folder paths, IN and OUT, kept under the FedEx additional-references settings in
 * Config. Loading the window copies both paths into text boxes, and the folder icons replace a
 * box's text with a picked folder. Save writes both boxes back to Config after an optional mode
 * confirmation and password check. The window can be dragged from its edge bands or a drag
 * handler.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.FedEx
{
    /// <summary>
    /// Interaction logic for AltConfigWindow.xaml
    /// </summary>
    public partial class AltConfigWindow : Window
    {
        public AltConfigWindow() {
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
            // The position is taken relative to the window, so only narrow bands drag it: x 0–15,
            // x 1165–1183 or y 840–856. A press at (1170, 400) drags, while one at (500, 400) does
            // not.
            Point position = e.GetPosition(null);
            if (((position.X >= 0 && (position.X <= 15)) || ((position.X >= 1165) && (position.X <= 1183))) || ((position.Y >= 840) && (position.Y <= 856)))
            {
                DragMove();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Filling on Loaded means the boxes show the current Config values each time the
            // window opens.
            LoadSettings();
        }

        private void LoadSettings()
        {
            txtFilePathIN.Text = Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathIN;
            txtFilePathOUT.Text = Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathOUT;
        }

        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The confirmation appears only when the mode is not PC, and answering anything but
            // Yes returns before Config changes.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                    return;
            // Without configuration access, the password dialog must return true. Otherwise
            // nothing is saved.
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                    return;
            }

            // Both boxes are stored exactly as typed, including empty text.
            Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathIN = txtFilePathIN.Text;
            Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathOUT = txtFilePathOUT.Text;
            EvlaViaMessageBox.Show("Alt Config has saved successfully.");
        }

        private void imgFilePathIN_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Cancelling the picker leaves the box unchanged. The using block disposes the dialog.
            using (System.Windows.Forms.FolderBrowserDialog folderBrowser = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtFilePathIN.Text = folderBrowser.SelectedPath;
                }
            }
        }

        private void imgFilePathOUT_MouseUp(object sender, MouseButtonEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog folderBrowser = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtFilePathOUT.Text = folderBrowser.SelectedPath;
                }
            }
        }

        
    }
}

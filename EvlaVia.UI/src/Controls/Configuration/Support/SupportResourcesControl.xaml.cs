/*
 * Backs the support page, where the user writes a support message with categories, a priority and
 * an optional attached file, and opens documentation pages. On load it sets the page title,
 * pre-fills the sender address and, for one product, changes the guide labels. Submitting opens
 * SupportPreviewWindow with this control, then copies the preview's fields back so edits made
 * there are kept. The form is cleared only when the dialog reports the message as sent. The focus
 * handlers and Reset manage a placeholder text in the message box.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Helpers;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.Support
{
    /// <summary>
    /// Interaction logic for SupportResourcesControl.xaml
    /// </summary>
    public partial class SupportResourcesControl : UserControl
    {
        /// <summary>
        /// Replaced on load by the host window's overlay.
        /// </summary>
        private AdornedControl loadingControl = new AdornedControl();
        public SupportResourcesControl()
        {
            InitializeComponent();
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            if (window == null)
                return;
            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            lblPageTitle.Content = "Support Resources";
            // The sender address comes from the first licensed customer site's contact email. Only
            // when there is no site does it fall back to the primary from-address, and if that is
            // missing too, the field stays as it was.
            CustomerSite customerSite = Config.License.CustomerSites.FirstOrDefault();
            if (customerSite != null)
            {
                txtFrom.Text = customerSite.ContactEmail;
 
            }
            else
            {
                var fromAddressRepo = new FromAddressRepository();
                FromAddress fromAddress = fromAddressRepo.GetPrimaryAddress();
                if (fromAddress != null)
                {
                    txtFrom.Text = fromAddress.Email;

                }

            }
            // The license stores the product as a byte, so the enum value is converted before the
            // comparison.
            if (Config.License.Product == Convert.ToByte(ProductName.EvlaViaForShipStation))
            {
                lblUserGuide.Content = "EvlaVia Ship Station User Guide";
                lblSystemRefManual.Text = "EvlaVia Administration System Reference Manual";
            }
            txtFrom.Focus();
        }
        private void btnAttachFile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == true)
            {
                // The label shows only the text after the last backslash, e.g. "C:\logs\app.txt"
                // gives "app.txt"; with no backslash, LastIndexOf returns -1 and the whole name is
                // kept. Tag keeps the full path.
                lblFileName.Content = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf(@"\") + 1);
                lblFileName.Tag = openFileDialog.FileName;
                imgDelete.Visibility = Visibility.Visible;
            }
        }
        private void btnSubmit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SupportPreviewWindow previewWindow = new SupportPreviewWindow(this);
            // ShowDialog returns a nullable bool, and its value decides whether the form is reset.
            // The copying below runs in both cases, so changes made in the preview survive a
            // cancel.
            bool isSent = previewWindow.ShowDialog().Value;
            txtFrom.Text = previewWindow.txtFrom.Text;
            chkBugProblem.IsChecked = previewWindow.chkBugProblem.IsChecked;
            chkQuestion.IsChecked = previewWindow.chkQuestion.IsChecked;
            chkSuggestion.IsChecked = previewWindow.chkSuggestion.IsChecked;
            rdbtnHigh.IsChecked = previewWindow.rdbtnHigh.IsChecked;
            rdbtnLow.IsChecked = previewWindow.rdbtnLow.IsChecked;
            rdbtnMedium.IsChecked = previewWindow.rdbtnMedium.IsChecked;
            txtMessage.Text = previewWindow.txtMessage.Text;
            lblFileName.Content = previewWindow.lblFileName.Content;
            lblFileName.Tag = previewWindow.lblFileName.Tag;
            imgDelete.Visibility = previewWindow.imgDelete.Visibility;
            if (isSent)
            {
                Reset();
                EvlaViaMessageBox.Show("Your message has been received by EvlaVia support staff." + Environment.NewLine + Environment.NewLine + "Please check email messages for responses and follow - up. " + Environment.NewLine + Environment.NewLine + "Thank you.", "Message sent");
            }
        }
        private void Reset()
        {
            // Returns the form to its initial state: no category, High priority, the placeholder
            // message and no attachment. The From address is kept.
            chkBugProblem.IsChecked = chkQuestion.IsChecked = chkSuggestion.IsChecked = false;
            rdbtnHigh.IsChecked = true;
            rdbtnLow.IsChecked = rdbtnMedium.IsChecked = false;
            txtMessage.Text = "Enter message text here.";
            lblFileName.Content = lblFileName.Tag = "";
            imgDelete.Visibility = Visibility.Collapsed;

        }

        private void txtMessage_GotFocus(object sender, RoutedEventArgs e)
        {
            // The placeholder is cleared only while it is unchanged, so text the user typed stays.
            if (txtMessage.Text == "Enter message text here.")
                txtMessage.Text = "";
        }

        private void txtMessage_LostFocus(object sender, RoutedEventArgs e)
        {
            // Empty or whitespace-only text brings the placeholder back, and GotFocus removes it
            // again.
            if (string.IsNullOrWhiteSpace(txtMessage.Text))
                txtMessage.Text = "Enter message text here.";
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clears both the shown name and the stored path, and hides the remove icon.
            lblFileName.Content = lblFileName.Tag = "";
            imgDelete.Visibility = Visibility.Collapsed;
        }

        private void btnUserGuide_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Picks a documentation page by ERP name. "None" is compared by its enum name, but
            // BrironixE9 by its description; for any other ERP name nothing opens.
            if (Config.License.ERPName == ERPName.None.ToString())
                Process.Start("http://docs.vendor.example/docs/version/14#Shipment&Processing");
            else if (Config.License.ERPName == ERPName.BrironixE9.GetEnumDescription())
                Process.Start("http://docs.vendor.example/docs/version/17#Shipment&Processing");
        }

        private void btnAdminSystemRef_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Uses the same ERP choice as the user guide, here for the reference manual page.
            if (Config.License.ERPName == ERPName.None.ToString())
                Process.Start("http://docs.vendor.example/docs/version/12#Home");
            else if (Config.License.ERPName == ERPName.BrironixE9.GetEnumDescription())
                Process.Start("http://docs.vendor.example/docs/version/18#Home");
        }
    }
}

/*
 * A WPF user control that edits the email notification settings held in
 * Config.ERP.OrderOptions.EmailNotifications: five recipient address pickers, each with ship,
 * exception, delivery and pack-list checkboxes, plus subject lines, a bounceback address and a
 * fixed or variable memo. When loaded, it takes over the host window's title label and save image,
 * then copies config values into the controls through LoadSettings. Clicking the save image runs a
 * confirmation and an optional password check, then SaveSettings writes the control values back to
 * the same config properties. Whether the first address holds a usable value decides if the
 * remaining fields are enabled, both at load time and on each tree view click. Unloaded detaches
 * the save handler from the window's image.
 */
using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.UI.Windows;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for EmailNotificationControl.xaml
    /// </summary>
    public partial class EmailNotificationControl : UserControl
    {


        /// <summary>
        /// Holds the host window's save image so Unloaded can remove the same handler it added. It
        /// starts as a fresh Image so the removal in Unloaded still has an object to work on if
        /// Loaded returned before a window was found.
        /// </summary>
        Image img = new Image();

        public EmailNotificationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tree view click handler is attached before the window check, so enable/disable
        /// tracking of the first address works even without a host window. Loading settings, the
        /// title and focus only happen when a window exists.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (this.cbxEmailAddress1.FindName("comboBox") as ComboBoxTreeView).OnTreeViewClicked += new RoutedEventHandler(EmailNotificationControl_OnTreeViewClicked);


            // GetWindow returns null when the control is not inside a window. In that case
            // LoadSettings is skipped and the controls keep their XAML defaults.
            Window win = Window.GetWindow(this);

            if (win == null)
                return;

            var lbl = win.FindName("lblPageTitle") as Label;
            // The save action is an Image in the host window rather than a button, so MouseDown on
            // it is what triggers saving.
            img = win.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += ConnectionStringControl_MouseDown;

            lbl.Content = "Email Notifications - " + (Config.ERP).Syspro.Mode.ToString();

            // Settings are loaded only after the save handler is wired and the title is set. The
            // first address picker gets focus last, once its selection has been restored.
            LoadSettings();

            this.cbxEmailAddress1.Focus();
        }



        /// <summary>
        /// All dependent fields are enabled first, then disabled again only for a leaf item whose
        /// DisplayValuePath is blank. For example, a leaf with DisplayValuePath "  " trims to ""
        /// and disables them, a node with children leaves them enabled, and no selection leaves
        /// them enabled. The sender must be a ComboBoxTreeView and the selected item a
        /// SomeHierarchyViewModel, because the casts are dereferenced without checks.
        /// </summary>
        private void EmailNotificationControl_OnTreeViewClicked(object sender, RoutedEventArgs e)
        {
           
            EnableDisabledControls(true);

            ComboBoxTreeView treeView = sender as ComboBoxTreeView;

            if (treeView.SelectedItem != null && (treeView.SelectedItem as SomeHierarchyViewModel).Children == null && (treeView.SelectedItem as SomeHierarchyViewModel).DisplayValuePath.Trim() == string.Empty)
            {
                EnableDisabledControls(false);
            }
        }

        /// <summary>
        /// A single chained assignment sets IsEnabled on every listed control to the same value.
        /// cbxEmailAddress1 and cbxPackListSubjectLine are not in the chain, so the first address
        /// stays editable and a new choice there can re-enable the rest.
        /// </summary>
        void EnableDisabledControls(bool isEnabled)
        {
            lblShipment.IsEnabled = lblException.IsEnabled = lblDelivery.IsEnabled = lblPackList.IsEnabled = cbxEmailAddress2.IsEnabled = cbxEmailAddress2.IsEnabled = cbxEmailAddress3.IsEnabled = cbxEmailAddress4.IsEnabled = cbxEmailAddress5.IsEnabled = chkShip1.IsEnabled = chkShip2.IsEnabled = chkShip3.IsEnabled = chkShip4.IsEnabled = chkShip5.IsEnabled = chkDelivery1.IsEnabled = chkDelivery2.IsEnabled = chkDelivery3.IsEnabled = chkDelivery4.IsEnabled = chkDelivery5.IsEnabled = chkException1.IsEnabled = chkException2.IsEnabled = chkException3.IsEnabled = chkException4.IsEnabled = chkException5.IsEnabled = chkPickList1.IsEnabled = chkPickList2.IsEnabled = chkPickList3.IsEnabled = chkPickList4.IsEnabled = chkPickList5.IsEnabled = txtAddressForBouncebacks.IsEnabled = cmbEmailSubjectLine.IsEnabled = personalizedMessageControl.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Runs in two gates before saving: a Yes/No confirmation when the licence config mode is
        /// not PC, then a password dialog when configuration access is not already granted. Failing
        /// either gate returns without touching the config.
        /// </summary>
        private void ConnectionStringControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                // The mode string appears twice in the prompt. With a mode text M it reads "Any
                // changes you make will apply to all PCs using M Mode within this M." Any answer
                // other than Yes cancels the save.
                if (EvlaViaMessageBox.Show(
                         "Any changes you make will apply to all PCs using " +
                         Config.License.CustomerPC.ConfigMode + " Mode within this " +
                         Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine +
                         "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo,
                         MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                // A dialog result of false cancels the save. The cast to bool requires ShowDialog
                // to return a non-null result.
                if (!(bool)passwordProtectionWindow.ShowDialog())
                {
                    return;
                }
            }

            SaveSettings();
        }

        private void chkAddAdditionalLogicForEmailAddress1_Click(object sender, RoutedEventArgs e)
        {

        }



        /// <summary>
        /// Copies every control into the in-memory config properties in roughly the same order
        /// LoadSettings reads them, then reports success. The IsChecked.Value reads require each
        /// checkbox to hold true or false, not null.
        /// </summary>
        void SaveSettings()
        {
                Config.ERP.OrderOptions.EmailNotifications.EmailAddress1 = cbxEmailAddress1.GetValueFromSelectedHierarchy();
                Config.ERP.OrderOptions.EmailNotifications.EmailAddress2 = cbxEmailAddress2.GetValueFromSelectedHierarchy();
                Config.ERP.OrderOptions.EmailNotifications.EmailAddress3 = cbxEmailAddress3.GetValueFromSelectedHierarchy();
                Config.ERP.OrderOptions.EmailNotifications.EmailAddress4 = cbxEmailAddress4.GetValueFromSelectedHierarchy();
                Config.ERP.OrderOptions.EmailNotifications.EmailAddress5 = cbxEmailAddress5.GetValueFromSelectedHierarchy();


                Config.ERP.OrderOptions.EmailNotifications.IsShipNotify1 = chkShip1.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsShipNotify2 = chkShip2.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsShipNotify3 = chkShip3.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsShipNotify4 = chkShip4.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsShipNotify5 = chkShip5.IsChecked.Value;

                Config.ERP.OrderOptions.EmailNotifications.IsExceptionNotify1 = chkException1.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsExceptionNotify2 = chkException2.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsExceptionNotify3 = chkException3.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsExceptionNotify4 = chkException4.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsExceptionNotify5 = chkException5.IsChecked.Value;

                Config.ERP.OrderOptions.EmailNotifications.IsDeliveryNotify1 = chkDelivery1.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsDeliveryNotify2 = chkDelivery2.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsDeliveryNotify3 = chkDelivery3.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsDeliveryNotify4 = chkDelivery4.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsDeliveryNotify5 = chkDelivery5.IsChecked.Value;

                // The chkPickList boxes map to the IsPackList properties. These boxes are still
                // saved when LoadSettings has collapsed them for a non end-of-day licence, so
                // their loaded values pass through unchanged.
                Config.ERP.OrderOptions.EmailNotifications.IsPackList1 = chkPickList1.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsPackList2 = chkPickList2.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsPackList3 = chkPickList3.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsPackList4 = chkPickList4.IsChecked.Value;
                Config.ERP.OrderOptions.EmailNotifications.IsPackList5 = chkPickList5.IsChecked.Value;

                // The main subject is taken from the combo's Text, while the pack-list subject is
                // taken from the selected hierarchy value.
                Config.ERP.OrderOptions.EmailNotifications.SubjectLine = cmbEmailSubjectLine.Text;
                Config.ERP.OrderOptions.EmailNotifications.PackListSubjectLine = cbxPackListSubjectLine.GetValueFromSelectedHierarchy();

                Config.ERP.OrderOptions.EmailNotifications.FailedEmailAddress = txtAddressForBouncebacks.Text;

                // Only one memo is stored. If the fixed radio is checked, the text box content is
                // saved. Otherwise the variable combo's hierarchy value is saved and the other
                // source is discarded.
                Config.ERP.OrderOptions.EmailNotifications.IsFixedMemo = personalizedMessageControl.rdbtnFixed.IsChecked.Value;
                if (personalizedMessageControl.rdbtnFixed.IsChecked.Value)
                {
                    Config.ERP.OrderOptions.EmailNotifications.Memo = personalizedMessageControl.txtFixed.Text;
                }
                else
                {
                    Config.ERP.OrderOptions.EmailNotifications.Memo = personalizedMessageControl.cmbVariable.GetValueFromSelectedHierarchy();
                }

            
            EvlaViaMessageBox.Show("Email Notifications has saved successfully.");
        }



        void LoadSettings()
        {
            // Sets the personalized message text box to a height of 80 before any values are
            // placed in it.
            personalizedMessageControl.SetTextBoxHeight(80);

                cbxEmailAddress1.SetSelectedItemFromValue(Config.ERP.OrderOptions.EmailNotifications.EmailAddress1);

            // The dependent fields are disabled first and re-enabled only when the stored first
            // address has non-whitespace text. For example, null or " " keeps them disabled, while
            // any real address enables them.
            EnableDisabledControls(false);

            if (Config.ERP.OrderOptions.EmailNotifications.EmailAddress1 != null && !string.IsNullOrWhiteSpace(Config.ERP.OrderOptions.EmailNotifications.EmailAddress1.Trim()))
            {
                EnableDisabledControls(true);
            }

            // Addresses 2 to 5 and all checkboxes are filled even while disabled, so stored values
            // stay visible in greyed controls.
            cbxEmailAddress2.SetSelectedItemFromValue(Config.ERP.OrderOptions.EmailNotifications.EmailAddress2);
            cbxEmailAddress3.SetSelectedItemFromValue(Config.ERP.OrderOptions.EmailNotifications.EmailAddress3);
            cbxEmailAddress4.SetSelectedItemFromValue(Config.ERP.OrderOptions.EmailNotifications.EmailAddress4);
            cbxEmailAddress5.SetSelectedItemFromValue(Config.ERP.OrderOptions.EmailNotifications.EmailAddress5);

            chkShip1.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsShipNotify1;
            chkShip2.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsShipNotify2;
            chkShip3.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsShipNotify3;
            chkShip4.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsShipNotify4;
            chkShip5.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsShipNotify5;


            chkException1.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsExceptionNotify1;
            chkException2.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsExceptionNotify2;
            chkException3.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsExceptionNotify3;
            chkException4.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsExceptionNotify4;
            chkException5.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsExceptionNotify5;

            chkDelivery1.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsDeliveryNotify1;
            chkDelivery2.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsDeliveryNotify2;
            chkDelivery3.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsDeliveryNotify3;
            chkDelivery4.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsDeliveryNotify4;
            chkDelivery5.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsDeliveryNotify5;

            chkPickList1.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsPackList1;
            chkPickList2.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsPackList2;
            chkPickList3.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsPackList3;
            chkPickList4.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsPackList4;
            chkPickList5.IsChecked = Config.ERP.OrderOptions.EmailNotifications.IsPackList5;

            cmbEmailSubjectLine.Text = Config.ERP.OrderOptions.EmailNotifications.SubjectLine;
            cbxPackListSubjectLine.SetSelectedItemFromValue(Config.ERP.OrderOptions.EmailNotifications.PackListSubjectLine);

            txtAddressForBouncebacks.Text = Config.ERP.OrderOptions.EmailNotifications.FailedEmailAddress;
         
            // IsFixedMemo picks which radio is checked and which input receives the stored memo.
            // The memo string is interpreted either as literal text or as a hierarchy value.
            if (Config.ERP.OrderOptions.EmailNotifications.IsFixedMemo)
            {
                personalizedMessageControl.rdbtnFixed.IsChecked = true;
                personalizedMessageControl.txtFixed.Text = Config.ERP.OrderOptions.EmailNotifications.Memo;
            }
            else
            {

                personalizedMessageControl.rdbtnVariable.IsChecked = true; ;

                personalizedMessageControl.cmbVariable.SetSelectedItemFromValue(Config.ERP.OrderOptions.EmailNotifications.Memo);
            }
            // Without the end-of-day licence flag, the pack-list label, checkboxes and subject
            // grid are collapsed. Their values have already been loaded and are still saved.
            if (!Config.License.IsEndOfDay)
            {
                gridPackListSubjectLine.Visibility = lblPackList.Visibility = chkPickList1.Visibility = chkPickList2.Visibility = chkPickList3.Visibility = chkPickList4.Visibility = chkPickList5.Visibility = Visibility.Collapsed;
            }
            
        }

        /// <summary>
        /// The save image belongs to the host window and outlives this control. Without this
        /// removal, clicking it after the control is unloaded would still run this control's save
        /// path.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= ConnectionStringControl_MouseDown;
        }
    }
}

#region Using Directives

using EvlaVia.Configuration;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.Common.Enums;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;

#endregion Using Directives

namespace EvlaVia.UI.Controls.Configuration.Carrier.SpeeDee
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        #region Properties

        AdornedControl loadingControl = new AdornedControl();
        Image img = new Image();

        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralSetupControl"/> class.
        /// </summary>
        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Loaded event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblPageTitle.Content = "General Setup";

            this.LoadSettings();
        }

        /// <summary>
        /// Handles the MouseDown event of the GeneralSetupControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                MessageBoxResult result = EvlaViaMessageBox.Show(
                    string.Format("Any changes you make will apply to all PCs using {0} Mode within this {0}.{1}{1}Do you want to continue?",
                    Config.License.CustomerPC.ConfigMode,
                    Environment.NewLine),
                    "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);

                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordWindow.ShowDialog().Value)
                {
                    return;
                }
            }

            this.SaveSettings();
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            // Delivery Confirmation            
            this.cbxIndirectDeliverySignature.IsDisplayFormulaOnly = this.cbxDirectDeliverySignature.IsDisplayFormulaOnly = this.cbxAdultSignatureRequied.IsDisplayFormulaOnly = this.cbsInsureShipmentIf.IsDisplayFormulaOnly = this.cbsCODIf.IsDisplayFormulaOnly = this.cbsSecuredCODIf.IsDisplayFormulaOnly = true;
            this.cbxIndirectDeliverySignature.FormulaReturnType = this.cbxDirectDeliverySignature.FormulaReturnType = this.cbxAdultSignatureRequied.FormulaReturnType = this.cbsInsureShipmentIf.FormulaReturnType = this.cbsCODIf.FormulaReturnType = this.cbsSecuredCODIf.FormulaReturnType = typeof(bool);
            this.cbxIndirectDeliverySignature.Bind();
            this.cbxDirectDeliverySignature.Bind();
            this.cbxAdultSignatureRequied.Bind();
            this.cbsInsureShipmentIf.Bind();
            this.cbsCODIf.Bind();
            this.cbsSecuredCODIf.Bind();

            this.cbxCODAmount.FormulaReturnType = typeof(decimal);
            this.cbxInsuranceAmount.FormulaReturnType = typeof(decimal);
            this.cbxCODAmount.Bind();
            this.cbxInsuranceAmount.Bind();

            this.cbsInsureShipmentIf.SetSelectedItemFromValue(Config.Carrier.SpeeDee.SpecialServices.General.InsureShipmentIf);
            this.cbxInsuranceAmount.SetSelectedItemFromValue(Config.Carrier.SpeeDee.SpecialServices.General.InsureAmount);
            this.cbsCODIf.SetSelectedItemFromValue(Config.Carrier.SpeeDee.SpecialServices.General.CODIf);
            this.cbsSecuredCODIf.SetSelectedItemFromValue(Config.Carrier.SpeeDee.SpecialServices.General.SecuredCODIf);
            this.cbxCODAmount.SetSelectedItemFromValue(Config.Carrier.SpeeDee.SpecialServices.General.CODAmount);
            this.cbxIndirectDeliverySignature.SetSelectedItemFromValue(Config.Carrier.SpeeDee.SpecialServices.General.IndirectDeliverySignatureIf);
            this.cbxDirectDeliverySignature.SetSelectedItemFromValue(Config.Carrier.SpeeDee.SpecialServices.General.DirectDeliverySignatureIf);
            this.cbxAdultSignatureRequied.SetSelectedItemFromValue(Config.Carrier.SpeeDee.SpecialServices.General.AdultSignatureRequiredIf);


            // Reference 1            
            if (Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.IsFixedReference1)
            {
                ctrlReference1.rdbtnFixed.IsChecked = true;
                ctrlReference1.txtFixed.Text = Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference1;
            }
            else
            {
                ctrlReference1.rdbtnVariable.IsChecked = true;
                ctrlReference1.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference1);
            }

            // Reference 2            
            if (Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.IsFixedReference2)
            {
                ctrlReference2.txtFixed.Text = Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference2;
                ctrlReference2.rdbtnFixed.IsChecked = true;
            }
            else
            {
                ctrlReference2.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference2);
                ctrlReference2.rdbtnVariable.IsChecked = true;
            }

            // Release Number            
            if (Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.IsFixedReference3)
            {
                ctrlShipInstruction1.txtFixed.Text = Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference3;
                ctrlShipInstruction1.rdbtnFixed.IsChecked = true;
            }
            else
            {
                ctrlShipInstruction1.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference3);
                ctrlShipInstruction1.rdbtnVariable.IsChecked = true;
            }

            // Reference 4            
            if (Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.IsFixedReference4)
            {
                ctrlShipInstruction2.txtFixed.Text = Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference4;
                ctrlShipInstruction2.rdbtnFixed.IsChecked = true;
            }
            else
            {
                ctrlShipInstruction2.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference4);
                ctrlShipInstruction2.rdbtnVariable.IsChecked = true;
            }

            //SpeeDee path and database location fields
            this.txtWindowTitle.Text = Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeWindowTitle;
            this.txtSpeeDeeDirPath.Text = Config.SystemSetup.AdminOptions.AutoStartup.SpeeDeePath;
            this.txtSpeeDeeDatabaseDirPath.Text = Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeDatabaseDirPath;
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        private void SaveSettings()
        {
            // Delivery Confirmation
            Config.Carrier.SpeeDee.SpecialServices.General.InsureShipmentIf = this.cbsInsureShipmentIf.GetValueFromSelectedHierarchy();
            Config.Carrier.SpeeDee.SpecialServices.General.InsureAmount = this.cbxInsuranceAmount.GetValueFromSelectedHierarchy();
            Config.Carrier.SpeeDee.SpecialServices.General.CODIf = this.cbsCODIf.GetValueFromSelectedHierarchy();
            Config.Carrier.SpeeDee.SpecialServices.General.SecuredCODIf = this.cbsSecuredCODIf.GetValueFromSelectedHierarchy();
            Config.Carrier.SpeeDee.SpecialServices.General.CODAmount = this.cbxCODAmount.GetValueFromSelectedHierarchy();
            Config.Carrier.SpeeDee.SpecialServices.General.IndirectDeliverySignatureIf = this.cbxIndirectDeliverySignature.GetValueFromSelectedHierarchy();
            Config.Carrier.SpeeDee.SpecialServices.General.DirectDeliverySignatureIf = this.cbxDirectDeliverySignature.GetValueFromSelectedHierarchy();
            Config.Carrier.SpeeDee.SpecialServices.General.AdultSignatureRequiredIf = this.cbxAdultSignatureRequied.GetValueFromSelectedHierarchy();


            // Reference 1
            Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.IsFixedReference1 = this.ctrlReference1.rdbtnFixed.IsChecked.Value;

            if (this.ctrlReference1.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference1 = this.ctrlReference1.txtFixed.Text;
            }
            else
            {
                Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference1 = this.ctrlReference1.cmbVariable.GetValueFromSelectedHierarchy();
            }
            //Reference2
            Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.IsFixedReference2 = this.ctrlReference2.rdbtnFixed.IsChecked.Value;
            if (this.ctrlReference2.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference2 = this.ctrlReference2.txtFixed.Text;
            }
            else
            {
                Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference2 = this.ctrlReference2.cmbVariable.GetValueFromSelectedHierarchy();
            }

            // Release Number
            Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.IsFixedReference3 = this.ctrlShipInstruction1.rdbtnFixed.IsChecked.Value;

            if (this.ctrlShipInstruction1.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference3 = this.ctrlShipInstruction1.txtFixed.Text;
            }
            else
            {
                Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference3 = this.ctrlShipInstruction1.cmbVariable.GetValueFromSelectedHierarchy();
            }


            // Reference4
            Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.IsFixedReference4 = this.ctrlShipInstruction2.rdbtnFixed.IsChecked.Value;

            if (this.ctrlShipInstruction2.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference4 = this.ctrlShipInstruction2.txtFixed.Text;
            }
            else
            {
                Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields.Reference4 = this.ctrlShipInstruction2.cmbVariable.GetValueFromSelectedHierarchy();
            }

            //SpeeDee path and database location fields
            Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeWindowTitle = this.txtWindowTitle.Text;
            Config.SystemSetup.AdminOptions.AutoStartup.SpeeDeePath = this.txtSpeeDeeDirPath.Text;
            Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeDatabaseDirPath = this.txtSpeeDeeDatabaseDirPath.Text;

            EvlaViaMessageBox.Show("General Setup has been successfully saved.");
        }

        /// <summary>
        /// Handles the Unloaded event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.img.MouseDown -= GeneralSetupControl_MouseDown;
        }

        /// <summary>
        /// Handles the TextChanged event of the txtSpeeDeeDirPath control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
        private void txtSpeeDeeDirPath_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the LostFocus event of the txtSpeeDeeDirPath control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void txtSpeeDeeDirPath_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtSpeeDeeDatabaseDirPath.Text))
            {
                this.txtSpeeDeeDatabaseDirPath.Text = this.txtSpeeDeeDirPath.Text;
            }
        }
    }
}

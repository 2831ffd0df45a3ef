using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP.Generic
{
    /// <summary>
    /// Interaction logic for OrderOptionsControl.xaml
    /// </summary>
    public partial class OrderOptionsControl : UserControl
    {
        private Image img = new Image();

        public OrderOptionsControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window == null)
            {
                return;
            }

            var lblPageTitle = window.FindName("lblPageTitle") as System.Windows.Controls.Label;
            this.img = window.FindName("btnSave") as System.Windows.Controls.Image;
            if (this.img != null)
            {
                this.img.Visibility = Visibility.Visible;
                this.img.MouseDown += Save_MouseDown;
            }

            if (lblPageTitle != null)
            {
                lblPageTitle.Content = "Order Processing";
            }

            LoadSettings();
        }

        private void LoadSettings()
        {
            cbOrderLoader.IsDisplayFormulaOnly = cbOrderList.IsDisplayFormulaOnly = cbWriteBack.IsDisplayFormulaOnly = true;

            cbOrderLoader.FormulaReturnType = cbOrderList.FormulaReturnType = cbWriteBack.FormulaReturnType = null;

            cbOrderLoader.Bind();
            cbOrderList.Bind();
            cbWriteBack.Bind();

            cbOrderLoader.SetSelectedItemFromValue(Config.ERP.Generic.OrderLoaderFormula);
            cbOrderList.SetSelectedItemFromValue(Config.ERP.Generic.OrderListFormula);
            cbWriteBack.SetSelectedItemFromValue(Config.ERP.Generic.WriteBackFormula);
        }

        private void SaveSettings()
        {
            Config.ERP.Generic.OrderLoaderFormula = cbOrderLoader.GetValueFromSelectedHierarchy();
            Config.ERP.Generic.OrderListFormula = cbOrderList.GetValueFromSelectedHierarchy();
            Config.ERP.Generic.WriteBackFormula = cbWriteBack.GetValueFromSelectedHierarchy();
        }

        private void Save_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() &&
                EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine}{Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information)
                != MessageBoxResult.Yes)
            {
                return;
            }

            if (!Config.IsConfigurationAccess)
            {
                var passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                if (passwordWindow.ShowDialog() != true)
                {
                    return;
                }
            }

            SaveSettings();
            EvlaViaMessageBox.Show("Order Processing has saved successfully.");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (this.img != null)
            {
                this.img.MouseDown -= Save_MouseDown;
            }
        }
    }
}

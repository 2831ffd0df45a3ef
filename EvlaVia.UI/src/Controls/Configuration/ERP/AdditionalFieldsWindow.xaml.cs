using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Windows;
using System;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for AdditionalFieldsWindow.xaml
    /// </summary>
    public partial class AdditionalFieldsWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the AdditionalFieldsWindow class.
        /// </summary>
        public AdditionalFieldsWindow()
        {
            InitializeComponent();
        }

        #region //Window events

        /// <summary>
        /// Occurs when any EvlaVia window is dragged by the mouse while pressing the left button.
        /// </summary>
        /// <param name="sender">
        ///     The Label, Panel, Grid or Image.
        /// </param>
        /// <param name="e">
        ///     The MouseButtonEventArgs.
        /// </param>
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        #endregion

        #region //Controls events

        #region //Close details

        /// <summary>
        /// Occurs when imgClose is clicked.
        /// </summary>
        /// <param name="sender">
        ///     The Button.
        /// </param>
        /// <param name="e">
        ///     The MouseButtonEventArgs.
        /// </param>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Occurs when the window is clicked. The window is dragged when the click is on its left edge, on a strip near its right edge or on a strip near its bottom.
        /// </summary>
        /// <param name="sender">
        ///     The Window.
        /// </param>
        /// <param name="e">
        ///     The MouseButtonEventArgs.
        /// </param>
        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(null);
            if ((p.X >= 0 && p.X <= 15) || (p.X >= 1165 && p.X <= 1183) || (p.Y >= 840 && p.Y <= 856))
            {
                DragMove();
            }
        }

        /// <summary>
        /// Occurs when window is loaded.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The RoutedEventArgs.
        /// </param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadSettings();
        }

        #endregion

        #region //Private method

        #region //Load setting

        /// <summary>
        /// Load the International Additional Fields settings
        /// </summary>
        private void LoadSettings()
        {
            chkScheduleBNumber.IsChecked = Config.ERP.International.GoodsDetail.IsScheduleBNumber;
            chkBQty1.IsChecked = Config.ERP.International.GoodsDetail.IsBQty1;
            chkBQty2.IsChecked = Config.ERP.International.GoodsDetail.IsBQty2;
            chkBUOM1.IsChecked = Config.ERP.International.GoodsDetail.IsBUOM1;
            chkBUOM2.IsChecked = Config.ERP.International.GoodsDetail.IsBUOM2;
            chkDFM.IsChecked = Config.ERP.International.GoodsDetail.IsDFM;
            chkCurrency.IsChecked = Config.ERP.International.GoodsDetail.IsCurrency;
            chkGrossWeight.IsChecked = Config.ERP.International.GoodsDetail.IsGrossWeight;
            chkGWUOM.IsChecked = Config.ERP.International.GoodsDetail.IsGrossWeightUOM;
            chkECCN.IsChecked = Config.ERP.International.GoodsDetail.IsECCN;
            chkExport.IsChecked = Config.ERP.International.GoodsDetail.IsExportCode;
            chkNCMethod.IsChecked = Config.ERP.International.GoodsDetail.IsNCMethod;
            chkPreferenceCriterion.IsChecked = Config.ERP.International.GoodsDetail.IsPreferenceCriterion;
            chkProducerCode.IsChecked = Config.ERP.International.GoodsDetail.IsProducerCode;
        }

        #endregion

        #region //Save Setting

        /// <summary>
        /// Occurs when btnSave_MouseDown is clicked.
        /// </summary>
        /// <param name="sender">
        ///     The Button.
        /// </param>
        /// <param name="e">
        ///     The MouseButtonEventArgs.
        /// </param>
        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Ask for confirmation if ConfigMode is not LOCAL before save changes
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                MessageBoxResult messageResult = EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information);

                // Stop when MessageBox is No
                if (messageResult != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            // Open password protection windows when app doesn't have configuration access
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                bool passwordResult = (bool)passwordProtectionWindow.ShowDialog();

                if (!passwordResult)
                {
                    return;
                }
            }

            // Set International Additional Fields settings and save
            Config.ERP.International.GoodsDetail.IsScheduleBNumber = chkScheduleBNumber.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsBQty1 = chkBQty1.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsBQty2 = chkBQty2.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsBUOM1 = chkBUOM1.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsBUOM2 = chkBUOM2.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsDFM = chkDFM.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsCurrency = chkCurrency.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsGrossWeight = chkGrossWeight.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsGrossWeightUOM = chkGWUOM.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsECCN = chkECCN.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsExportCode = chkExport.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsNCMethod = chkNCMethod.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsPreferenceCriterion = chkPreferenceCriterion.IsChecked.Value;
            Config.ERP.International.GoodsDetail.IsProducerCode = chkProducerCode.IsChecked.Value;

            // Show success message when saving International Additional Fields settings is successful
            EvlaViaMessageBox.Show("Additional Fields has saved successfully.");
        }

        #endregion

        #endregion
    }
}

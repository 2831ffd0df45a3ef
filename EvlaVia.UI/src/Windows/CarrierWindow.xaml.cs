/*
 * A dialog that completes a ShipRequest in one of two ways: by picking a carrier and service from
 * configured lists, or by typing in a generic shipment by hand. The constructor fills the controls
 * from the request's parent order, its stored shipment information and the admin default-carrier
 * settings. Choosing a carrier reloads the service list and, for UPS, the package types. The Ship
 * button validates the active mode, writes the choices into the request held by the window and
 * sets DialogResult to true. Close and Cancel instead set IsCancelled.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library;
using EvlaVia.Library.Transformers.Inbound;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using static System.Collections.Specialized.BitVector32;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for CarrierWindow.xaml
    /// </summary>
    public partial class CarrierWindow : Window
    {
        /// <summary>
        /// The instance created here is replaced by the constructor argument; Ship, Cancel and
        /// Close all update this request.
        /// </summary>
        ShipRequest shipRequest = new ShipRequest();

        /// <summary>
        /// Later assignments overwrite earlier ones, so order matters: txtCarrier first gets the
        /// ship-via code, is cleared in generic mode, and is finally set from
        /// ShipmentInformation.Carrier when that is filled.
        /// </summary>
        public CarrierWindow(ShipRequest _shipRequest)
        {
            InitializeComponent();
            shipRequest = _shipRequest;
            if (shipRequest.ParentOrder != null)
            {
                lblCarrierService.Content = txtCarrier.Text = shipRequest.ParentOrder.ShipViaCode;
                lblShipViaDescription.Content = shipRequest.ParentOrder.ShipViaDesc;
            }
            else
            {
                lblCarrierService.Content = txtCarrier.Text = "";
            }
            
            // The service combo stays disabled until LoadCarrierServices runs for a selected
            // carrier.
            comboBoxService.IsEnabled = false;

            var carriers = AppUtility.GetSupportedCarriers3();

            // With the FreightPOP parcel licence, the carrier list becomes the distinct prefixes
            // before the first underscore of the FreightPOP parcel service names; for example
            // "UPS_Ground" and "UPS_2Day" yield a single "UPS".
            if (Config.License.HasFreightPOParcel.Value)
            {
                carriers = new List<string>();

                var repo = new CarrierServicesRepository();
                var carrierServices = repo.GetByCarrier(Carriers.FreightPOP.ToString())
                    .Where(p => p.ShipmentType == "Parcel").ToList();
                foreach (var item in carrierServices)
                {
                    var words = item.ServiceName.Split('_');
                    if (words.Length > 0 && !carriers.Contains(words[0]))
                    {
                        carriers.Add(words[0]);
                    }    
                }
            }

            comboBoxCarrier.ItemsSource = carriers;

            // Carrier mode is the starting choice; the generic default setting or the request's
            // ShowGenericWindow flag switches to generic mode and clears the carrier text, which
            // the step further down may refill.
            rdbtnCarrierShipment.IsChecked = true;
            if (Config.SystemSetup.AdminOptions.DefaultCarrier.IsUnrecognizedShipViaDefaultsToGeneric || shipRequest.ShowGenericWindow)
            {
                rdbtnGenericShipment.IsChecked = true;
                txtCarrier.Text = "";
            }
            // The default service set below can only match an item once the carrier's services
            // have been loaded by the carrier selection handler.
            if (Config.SystemSetup.AdminOptions.DefaultCarrier.Carrier != string.Empty)
            {
                comboBoxCarrier.SelectedValue = Config.SystemSetup.AdminOptions.DefaultCarrier.Carrier;
            }

            if (Config.SystemSetup.AdminOptions.DefaultCarrier.Service != string.Empty)
            {
                comboBoxService.SelectedValue = Config.SystemSetup.AdminOptions.DefaultCarrier.Service;
            }

            // A carrier already stored on the shipment wins; otherwise the ship-via code is used,
            // but only outside generic-default mode, so generic mode keeps the box empty.
            if (!string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.Carrier))
            {
                txtCarrier.Text = shipRequest.ShipmentInformation.Carrier;
            }
            else if (!(Config.SystemSetup.AdminOptions.DefaultCarrier.IsUnrecognizedShipViaDefaultsToGeneric || shipRequest.ShowGenericWindow))
            {
                txtCarrier.Text = shipRequest.ParentOrder?.ShipViaCode;
            }
            if (!string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.ServiceName))
            {
                txtServiceName.Text = shipRequest.ShipmentInformation.ServiceName;
            }
            else
            {
                txtServiceName.Text = shipRequest.ParentOrder?.ShipViaDesc;
            }
            // Starts as the current parcel count; a stored NumberOfParcels further down overrides
            // it.
            txtPalletsParcels.Text = shipRequest.Parcels.Count.ToString();

            // EDI and packing-program shipments keep their existing parcels, because
            // PerformGenericShipment only rebuilds parcels for other shipments, so their count is
            // not editable.
            if (shipRequest.IsEdiShipment || shipRequest.IsPackingProgramShipment)
            {
                txtPalletsParcels.IsReadOnly = true;
            }

            if (shipRequest.ShipmentInformation.ShipmentNegotiatedCharge.HasValue)
            {
                txtFreightCharge.Text = shipRequest.ShipmentInformation.ShipmentNegotiatedCharge.Value.ToString();
            }

            // Both charges go into the same box, so a shipment-and-handling charge replaces the
            // plain negotiated charge when both are set.
            if (shipRequest.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge.HasValue)
            {
                txtFreightCharge.Text = shipRequest.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge.Value.ToString();
            }

            if (!string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.MasterTrackingNumber))
            {
                txtTrackingNumber.Text = shipRequest.ShipmentInformation.MasterTrackingNumber;
            }
            if (!string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.BOL))
            {
                txtBOLNumber.Text = shipRequest.ShipmentInformation.BOL;
            }
            if (shipRequest.ShipmentInformation.NumberOfParcels.HasValue)
            {
                txtPalletsParcels.Text = shipRequest.ShipmentInformation.NumberOfParcels.Value.ToString();
            }

            // These are the same strings PerformGenericShipment writes; any other value leaves the
            // radio buttons as the XAML sets them.
            if (shipRequest.ShipmentInformation.PackagingType == "Pallet")
            {
                rdbtnPallets.IsChecked = true;
            }
            else if (shipRequest.ShipmentInformation.PackagingType == "Parcel")
            {
                rdbtnParcels.IsChecked = true;
            }

            // In Syteline pack mode the packaging type cannot be changed here.
            if (IsSytelinePack())
            {
                rdbtnParcels.IsEnabled = rdbtnPallets.IsEnabled = false;
            }

            if (shipRequest.ShipmentInformation.ShipActualWeight.HasValue)
            {
                txtWeight.Text = shipRequest.ShipmentInformation.ShipActualWeight.Value.ToString();
            }
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Closing through the image marks the request cancelled and leaves DialogResult unset.
        /// </summary>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            shipRequest.IsCancelled = true;
            this.Close();
        }

        private void btnShip_Click(object sender, RoutedEventArgs e)
        {
            // The mode radio button decides which validation and write path runs.
            if (rdbtnGenericShipment.IsChecked.Value)
            {
                PerformGenericShipment();
            }
            else
            {
                PerformCarrierShipment();
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure; a package type is required only when
        /// the package-type grid is showing, which LoadCarrierServices does only for UPS.
        /// </summary>
        private void PerformCarrierShipment()
        {
            if (comboBoxCarrier.SelectedItem == null)
            {
                EvlaViaMessageBox.Show("Please select carrier", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else if (comboBoxService.SelectedItem == null)
            {
                EvlaViaMessageBox.Show("Please select service", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else if (gridPackageType.Visibility == Visibility.Visible)
            {
                if (comboBoxPackageType.SelectedItem == null)
                {
                    EvlaViaMessageBox.Show("Please select package type", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            // The "USPS - " prefix is removed here and in LoadCarrierServices so that the carrier
            // name compares equal to the Carriers enum names.
            shipRequest.Carrier = comboBoxCarrier.SelectedItem.ToString().Replace("USPS - ", "");
            var carrierService = (comboBoxService.SelectedItem as CarrierService);
            string packageType = "";
            
            // With no package type selected, an empty string is passed on to the transformer.
            if (comboBoxPackageType.SelectedValue != null)
            {
                packageType = comboBoxPackageType.SelectedValue.ToString();
            }

            var transformer = new CarrierServiceTransformer();
            transformer.SetCarrierService(shipRequest, carrierService, packageType);
            
            DialogResult = true;
            Close();
        }

        private void PerformGenericShipment()
        {
            if (txtLabels.Text.Trim() == string.Empty)
            {
                EvlaViaMessageBox.Show("Please enter Labels", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtLabels.Focus();
                return;
            }
            else if (txtPalletsParcels.Text.Trim() == string.Empty)
            {
                EvlaViaMessageBox.Show("Please enter Pallets/Parcels", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtPalletsParcels.Focus();
                return;
            }
            else if (!Utils.IsDecimal(txtWeight.Text))
            {
                EvlaViaMessageBox.Show("Invalid Total Weight", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtWeight.Focus();
                return;
            }
            else if (!Utils.IsDecimal(txtFreightCost.Text))
            {
                EvlaViaMessageBox.Show("Invalid Freight Cost", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtFreightCost.Focus();
                return;
            }
            else if (!Utils.IsDecimal(txtFreightCharge.Text))
            {
                EvlaViaMessageBox.Show("Invalid Freight Charge", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtFreightCharge.Focus();
                return;
            }

            // The package count must parse and be at least 1; this also keeps the weight division
            // by numberOfPackages below from dividing by zero.
            int numberOfPackages;
            if (!int.TryParse(txtPalletsParcels.Text, out numberOfPackages))
            {
                EvlaViaMessageBox.Show("Invalid Pallets/Parcels", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtPalletsParcels.Focus();
                return;
            }
            if (numberOfPackages < 1)
            {
                EvlaViaMessageBox.Show("Number of Parcels/Pallets can not be less than 1", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtPalletsParcels.Focus();
                return;
            }

            // Labels only need to parse as an integer; zero or negative counts are accepted.
            int numberOfLabels;
            if (!int.TryParse(txtLabels.Text, out numberOfLabels))
            {
                EvlaViaMessageBox.Show("Invalid Labels", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtLabels.Focus();
                return;
            }

            shipRequest.Carrier = Carriers.Generic.ToString();

            shipRequest.ShipmentInformation.Carrier = txtCarrier.Text;
            shipRequest.ShipmentInformation.ServiceName = txtServiceName.Text;

            // The one freight charge entry fills both negotiated fields, and the freight cost
            // fills both published fields.
            shipRequest.ShipmentInformation.ShipmentNegotiatedCharge = Convert.ToDouble(txtFreightCharge.Text);
            shipRequest.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = Convert.ToDouble(txtFreightCharge.Text);
            shipRequest.ShipmentInformation.ShipmentPublishedCharge = Convert.ToDouble(txtFreightCost.Text);
            shipRequest.ShipmentInformation.ShipmentAndHandlingPublishedCharge = Convert.ToDouble(txtFreightCost.Text);

            shipRequest.ShipmentInformation.MasterTrackingNumber = txtTrackingNumber.Text;
            shipRequest.ShipmentInformation.BOL = txtBOLNumber.Text;

            shipRequest.ShipmentInformation.NumberOfParcels = numberOfPackages;
            shipRequest.ShipmentInformation.NumberOfLabels = numberOfLabels;

            if (rdbtnPallets.IsChecked.Value)
            {
                shipRequest.ShipmentInformation.PackagingType = "Pallet";
            }
            else
            {
                shipRequest.ShipmentInformation.PackagingType = "Parcel";
            }

            // A BOL number marks the shipment as freight; an empty BOL leaves IsFreight as it was.
            if (!string.IsNullOrWhiteSpace(txtBOLNumber.Text))
            {
                shipRequest.ShipmentInformation.IsFreight = true;
            }

            // For shipments that are not EDI, packing-program or Syteline pack, the parcels are
            // rebuilt. Existing ERP package and shipment IDs are carried over by position, and the
            // total weight is split evenly. For example, a weight of 30 with 3 packages and 2
            // prior parcels gives three parcels of 10 each, and only the first two keep ERP IDs;
            // prior parcels beyond the new count lose their IDs.
            if (!shipRequest.IsEdiShipment && !shipRequest.IsPackingProgramShipment && !IsSytelinePack())
            {
                var erpPackages = shipRequest.Parcels.ToList();
                
                shipRequest.Parcels.Clear();

                shipRequest.ShipmentInformation.ShipActualWeight = Convert.ToDouble(txtWeight.Text);
                var weight = Convert.ToDouble(txtWeight.Text) / numberOfPackages;

                for (int i = 1; i <= numberOfPackages; i++)
                {
                    var parcel = new Parcel();
                    parcel.TrackingNumber = txtTrackingNumber.Text;
                    parcel.BOL = txtBOLNumber.Text;
                    
                    parcel.ParActualWeight = weight;

                    if (i <= erpPackages.Count)
                    {
                        parcel.ERPPackageId = erpPackages[i - 1].ERPPackageId;
                        parcel.ERPShipmentId = erpPackages[i - 1].ERPShipmentId;
                    }

                    shipRequest.Parcels.Add(parcel);
                }
            }
            
            // Syteline pack keeps its existing parcels and only spreads the entered total weight
            // evenly across them, for example 20 over 4 parcels gives 5 each.
            if (IsSytelinePack())
            {
                shipRequest.ShipmentInformation.ShipActualWeight = Convert.ToDouble(txtWeight.Text);
                var parWeight = shipRequest.ShipmentInformation.ShipActualWeight.Value / shipRequest.Parcels.Count;
                foreach (var item in shipRequest.Parcels)
                {
                    item.ParActualWeight = parWeight;
                }
            }
            
            DialogResult = true;
            Close();
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel behaves like the close image: the request is flagged cancelled and no
            // DialogResult is set.
            shipRequest.IsCancelled = true;
            this.Close();
        }

        private void rdbtnShipment_Checked(object sender, RoutedEventArgs e)
        {
            // Both panels are collapsed first, then the one matching the checked radio button is
            // shown and its first input gets focus.
            spCarrierShipment.Visibility = spGenericShipment.Visibility = Visibility.Collapsed;
            if (rdbtnCarrierShipment.IsChecked.Value)
            {
                spCarrierShipment.Visibility = Visibility.Visible;
                comboBoxCarrier.Focus();
            }
            else
            {
                spGenericShipment.Visibility = Visibility.Visible;
                txtCarrier.Focus();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void comboBoxCarrier_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadCarrierServices();
        }

        /// <summary>
        /// Each call resets the service list and hides the package-type grid, so with no carrier
        /// selected the service combo ends up empty.
        /// </summary>
        void LoadCarrierServices()
        {
            comboBoxService.ItemsSource = null;
            gridPackageType.Visibility = Visibility.Collapsed;

            if (comboBoxCarrier.SelectedItem == null)
            {
                return;
            }
            var carrier = comboBoxCarrier.SelectedItem.ToString().Replace("USPS - ", "");
            comboBoxService.IsEnabled = true;
            CarrierServicesRepository repo = new CarrierServicesRepository();

            // Puerto Rico destinations count as domestic for the USPS, UPS and UPSMI service
            // lookups, even when the request is international.
            bool isInternational = shipRequest.IsInternational;
            if (carrier == Carriers.USPS.ToString())
            {
                if (CountryHelper.IsCountryPR(shipRequest.ShipTo.CountryName, shipRequest.ShipTo.PostalCode))
                {
                    isInternational = false;
                }
            }
            else if (carrier == Carriers.UPS.ToString()
                || carrier == Carriers.UPSMI.ToString())
            {
                if (CountryHelper.IsCountryPR(shipRequest.ShipTo.CountryName, shipRequest.ShipTo.PostalCode))
                {
                    isInternational = false;
                }
            }

            // By default services are looked up by carrier, origin country and the international
            // flag.
            var carrierServices = repo.GetByCarrier(carrier, shipRequest.ShipFrom.CountryName, isInternational);

            // With the FreightPOP parcel licence, that lookup is replaced by the FreightPOP parcel
            // services whose names start with "carrier_", and the prefix is stripped on the
            // returned items; for example "FedEx_Ground" is shown as "Ground" when FedEx is
            // selected.
            if (Config.License.HasFreightPOParcel.Value)
            {
                carrierServices = repo.GetByCarrier(Carriers.FreightPOP.ToString())
                    .Where(p => p.ShipmentType == "Parcel" && p.ServiceName.StartsWith(carrier + "_")).ToList();

                foreach (var item in carrierServices)
                {
                    item.ServiceName = item.ServiceName.Replace(carrier + "_", "");
                }
            }
            else if (carrier == Carriers.FreightPOP.ToString())
            {
                carrierServices = carrierServices.Where(p => p.ShipmentType == "Freight").ToList();
            }    

            comboBoxService.ItemsSource = carrierServices;

            // When exactly one service is available, it is selected automatically.
            if (comboBoxService.Items.Count == 1)
            {
                comboBoxService.SelectedIndex = 0;
            }

            // Only UPS shows package types, which also makes a package type mandatory in
            // PerformCarrierShipment.
            if (carrier == Carriers.UPS.ToString())
            {
                PackagesRepository packageRepo = new PackagesRepository();
                comboBoxPackageType.ItemsSource = packageRepo.GetAll();
                gridPackageType.Visibility = Visibility.Visible;
            }
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Characters that Utils.IsIntegerTextAllowed rejects are swallowed before they reach
            // the text box.
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        private void TextBoxDecimal_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The decimal fields use Utils.IsTextAllowed as their filter in the same way.
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }

        /// <summary>
        /// True only when the licensed ERP is Syteline (matched by enum name) or SytelineCloud
        /// (matched by enum description), and the Syteline config is in ERP mode with Pack as its
        /// pick-pack-ship setting.
        /// </summary>
        bool IsSytelinePack()
        {
            bool result = false;

            var isSyteline = Config.License.ERPName == ERPName.Syteline.ToString();
            var isSytelineRest = Config.License.ERPName == ERPName.SytelineCloud.GetEnumDescription();
            if ((isSyteline || isSytelineRest)
                && Config.ERP.Syteline.Mode == SytelineConfigMode.ERP
                && Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Pack)
            {
                result = true;
            }

            return result;
        }
    }
}

/*
 * A WPF dialog collects batch rows (a box quantity, a weight and optional dimensions) into the
 * BatchItems list of the ShipRequest it is given, capped by an expected box count. The constructor
 * binds the grid straight to that list and loads package types into the combo box. Add validates a
 * row and appends it, delete removes a row, and a running count keeps the quantity total within
 * the cap. OK needs at least one row; for pack batches it first expands the rows into the
 * request's parcels and tags them with ERP package ids. Cancel confirms, then empties the list.
 */
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Utils = EvlaVia.Helpers.Utils;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for BatchShipmentWindow.xaml
    /// </summary>
    public partial class BatchShipmentWindow : Window
    {
        #region Private variables
        private ShipRequest shipRequest;
        /// <summary>
        /// Upper bound for the summed quantities of all rows; for pack batches it is also the total
        /// parcel count that CreateParcelsForPackBatch fills up to.
        /// </summary>
        private int expectedBoxCount;
        /// <summary>
        /// Running sum of row quantities; starts at zero, grows in btnAdd_Click and shrinks in
        /// imgDelete_MouseDown.
        /// </summary>
        private int currentBoxCount;
        private bool IsSytelinePackBatch;
        #endregion

        #region Constructor        

        public BatchShipmentWindow()
        {
            InitializeComponent();
            ShowHideControls();
        }

        public BatchShipmentWindow(ShipRequest shipRequest, int expectedCount, bool IsSytelinePackBatch = false)
        {
            InitializeComponent();
            this.shipRequest = shipRequest;
            this.IsSytelinePackBatch = IsSytelinePackBatch;
            this.expectedBoxCount = expectedCount;
            lblBoxes.Content = expectedBoxCount.ToString();

            // A fresh empty list lets the Count checks in OK and Cancel and the Add call run
            // without a null check.
            if (this.shipRequest.BatchItems == null)
            {
                this.shipRequest.BatchItems = new List<BatchItem>();
            }

            // The grid shows the caller's list itself, so a plain List raises no change events and
            // every add or remove must be followed by Items.Refresh.
            dgBatches.ItemsSource = shipRequest.BatchItems;
            ShowHideControls();
        }
        #endregion

        #region Methods
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left mouse button is pressed, so this handler must
            // stay attached to a mouse-down event.
            this.DragMove();
        }

        /// <summary>
        /// Runs from both constructors; when the repository returns null, the package-type combo
        /// box is left without items.
        /// </summary>
        private void ShowHideControls()
        {
            if(this.IsSytelinePackBatch)
            {
                txtTitle.Text = "Pack Batches";
            }
            else
            {
                txtTitle.Text = "Batch Shipment";
            }
            var rateShopPackageTypes = new RateShopPackageTypeRepository().GetAll();
            if (rateShopPackageTypes != null)
                cbPackageType.ItemsSource = rateShopPackageTypes;
        }


        #endregion

        #region Events
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Cancel();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // An empty list blocks closing with a true DialogResult and moves focus back to the
            // first input.
            if (shipRequest.BatchItems.Count < 1)
            {
                EvlaViaMessageBox.Show("Please enter minimum one batch.", "Validate Batch", MessageBoxButton.OK, MessageBoxImage.Error);
                txtQuantity.Focus();
                return;
            }
            // Parcels are rebuilt only for pack batches; otherwise the caller gets just the filled
            // BatchItems list.
            if (IsSytelinePackBatch)
            {
                CreateParcelsForPackBatch();
            }
            DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        private void Cancel()
        {
            // With no rows there is nothing to lose, so the window closes without asking.
            if (shipRequest.BatchItems.Count == 0)
            {
                this.Close();
                return;
            }
            if (EvlaViaMessageBox.Show("Are you sure you want to cancel ? ", "Cancel", MessageBoxButton.YesNo, MessageBoxImage.Question)
                == MessageBoxResult.Yes)
            {
                // Clearing here empties the caller's list as well, because the grid and the
                // request share the same list; answering No leaves the dialog open.
                shipRequest.BatchItems.Clear();
                this.Close();
            }
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each delete image sits in a grid row whose DataContext is that row's BatchItem.
            BatchItem objToFind = ((Image)sender).DataContext as BatchItem;

            // Handing the quantity back lets later rows use those boxes again under the expected
            // count.
            currentBoxCount = currentBoxCount - objToFind.Quantity;
            shipRequest.BatchItems.Remove(objToFind);
            dgBatches.Items.Refresh();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtQuantity.Focus();
        }

        private void TextBoxInteger_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true drops the typed text, so only characters the helper accepts
            // reach the box.
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        private void TextBoxDecimal_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {            
            int quantity;
            if (!Int32.TryParse(txtQuantity.Text.Trim(), out quantity))
            {
                EvlaViaMessageBox.Show("Please enter valid quantity", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            double weight;
            if (!double.TryParse(txtWeight.Text.Trim(), out weight))
            {
                EvlaViaMessageBox.Show("Please enter valid weight", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Example: with 10 expected and 7 already entered, a quantity of 4 gives 11 and is
            // rejected, while 3 is accepted.
            if (currentBoxCount + quantity > expectedBoxCount)
            {
                EvlaViaMessageBox.Show("You may not add more boxes than the value you entered on the main screen", "EvlaVia Warning", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // A zero or negative quantity or weight is ignored without any message, and no row is
            // added.
            if (quantity > 0 && weight > 0)
            {
                BatchItem item = new BatchItem();
                item.Quantity = quantity;
                item.Weight = weight;

                if (txtLength.Text.Trim() != string.Empty)
                {
                    int itemLength;
                    // A bad dimension returns before the Add call, so a partly filled row never
                    // reaches the list.
                    if (!Int32.TryParse(txtLength.Text.Trim(), out itemLength))
                    {
                        EvlaViaMessageBox.Show("Please enter valid length", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    item.Length = itemLength;
                }
                if (txtWidth.Text.Trim() != string.Empty)
                {
                    int itemWidth;
                    if (!Int32.TryParse(txtWidth.Text.Trim(), out itemWidth))
                    {
                        EvlaViaMessageBox.Show("Please enter valid width", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    item.Width = itemWidth;
                }
                if (txtHeight.Text.Trim() != string.Empty)
                {
                    int itemHeight;
                    if (!Int32.TryParse(txtHeight.Text.Trim(), out itemHeight))
                    {
                        EvlaViaMessageBox.Show("Please enter valid height", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    item.Height = itemHeight;
                }

                shipRequest.BatchItems.Add(item);
                dgBatches.Items.Refresh();

                currentBoxCount = currentBoxCount + quantity;
                // All inputs are cleared so the next row starts empty.
                txtQuantity.Text = txtWeight.Text = txtLength.Text = txtWidth.Text = txtHeight.Text = string.Empty;

                if (IsSytelinePackBatch)
                {
                    // Resetting the selection sets SelectedItem to null, which
                    // cbPackageType_SelectionChanged ignores, so the cleared dimension boxes stay
                    // empty.
                    cbPackageType.SelectedIndex = -1;
                }
                txtQuantity.Focus();
            }
        }

        private void CreateParcelsForPackBatch()
        {
            // Existing parcels are discarded, so the parcel list is rebuilt from the batch rows
            // alone each time OK is pressed.
            shipRequest.Parcels.RemoveRange(0, shipRequest.Parcels.Count);
            foreach (BatchItem batchItem in shipRequest.BatchItems)
            {
                // Each row becomes one parcel per unit of its quantity, all with the row's weight
                // and dimensions.
                for (int i = 0; i < batchItem.Quantity; i++)
                {
                    Parcel p = new Parcel();
                    p.ParActualWeight = batchItem.Weight;
                    p.Length = batchItem.Length;
                    p.Width = batchItem.Width;
                    p.Height = batchItem.Height;
                    shipRequest.Parcels.Add(p);
                }
            }

            // Pads with zero-weight, zero-size parcels up to the expected count. Example: rows
            // 2×5.0 and 1×3.0 with 4 expected give [5, 5, 3, 0], which the reverse below turns
            // into [0, 3, 5, 5].
            int remainingBoxes = expectedBoxCount - shipRequest.Parcels.Count;
            for (int i = 0; i < remainingBoxes; i++)
            {
                Parcel p = new Parcel();
                p.ParActualWeight = 0;
                p.Length = 0;
                p.Width = 0;
                p.Height = 0;
                shipRequest.Parcels.Add(p);
            }

            shipRequest.Parcels.Reverse();

            // The Syteline version in the configuration picks which entity name the package
            // records carry.
            var packageEntityName = (EvlaVia.Configuration.Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine) ? "shipment_package_mst" : "shipment_package";

            int parcelIndex = 0;
            // parcelIndex is not reset between orders, so package ids are handed out across all
            // orders in sequence to parcels in their reversed order.
            foreach (Order order in shipRequest.Orders)
            {
                var packageEntities = order.ERPEntities.Where(p => p.EntityName == packageEntityName).ToList();

                if (packageEntities != null)
                {
                    foreach (EvlaViaEntity packEntity in packageEntities)
                    {
                        shipRequest.Parcels[parcelIndex].ERPPackageId = Convert.ToString(packEntity.EntityObject["package_id"]);
                        shipRequest.Parcels[parcelIndex].ERPShipmentId = Convert.ToString(packEntity.EntityObject["shipment_id"]);
                        parcelIndex++;
                    }
                }
            }

            // The count is written both on the request and on its shipment information so that
            // both match the rebuilt list.
            shipRequest.NumberOfParcels = shipRequest.Parcels.Count;
            shipRequest.ShipmentInformation.NumberOfParcels = shipRequest.Parcels.Count;
        }

        private void cbPackageType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var packageType = cbPackageType.Text;
            var selectedItem = (RateShopPackageType)cbPackageType.SelectedItem;
            // A null selection, for example after the -1 reset in btnAdd_Click, leaves the
            // dimension boxes as they are.
            if (selectedItem == null)
            {
                return;
            }
            // The chosen type's dimensions are copied into the text boxes, where btnAdd_Click
            // parses them like typed values.
            txtLength.Text = selectedItem.Length;
            txtWidth.Text = selectedItem.Width;
            txtHeight.Text = selectedItem.Height;
        }

        #endregion
    }
}

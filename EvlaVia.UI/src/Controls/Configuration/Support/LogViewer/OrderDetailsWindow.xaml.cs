/*
 * Modal window showing one order as a vertical field list together with its order detail lines. It
 * loads everything once from LogViewerRepository, using the order key passed to the constructor.
 * The close image sets DialogResult to false, and the return-to-list button sets it to true.
 */
using EvlaVia.Common.Enums;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support.LogViewer
{
    /// <summary>
    /// Interaction logic for OrderDetailsWindow.xaml
    /// </summary>
    public partial class OrderDetailsWindow : Window
    {
        long orderId;
        public OrderDetailsWindow(long orderId)
        {
            InitializeComponent();

            LoadData(orderId);
        }

        private void LoadData(long orderId)
        {
            this.orderId = orderId;
            LogViewerRepository repo = new LogViewerRepository();
            var order = repo.LoadOrder(orderId);
            // A missing order leaves the title unchanged, but the vertical view and the detail
            // lines are still loaded for the same key.
            if (order != null)
            {
                lblPageTitle.Content = "Order ID " + order.SalesOrder;
            }

            var lstOrders = repo.LoadOrdersVerticalView(orderId);
            dgOrder.ItemsSource = lstOrders;

            List<OrderDetail> lstOrderDetails = repo.LoadOrderDetails(orderId);
            dgOrderDetails.ItemsSource = lstOrderDetails;
            // The count shown is the number of detail lines, not the number of rows in the
            // vertical view.
            lbResults.Content = lstOrderDetails.Count.ToString() + " Items";
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnReturnToList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void btnNextItem_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void btnPreviousItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}

/*
 * Shows one order in the log viewer: its fields go in one grid as a vertical view, its detail
 * lines go in another, and a label shows how many detail lines there are. When there is no order,
 * both grids are cleared and the label reads "0 Items".
 */
using System.Windows.Controls;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.UI.Controls.Configuration.Support.LogViewer
{
    /// <summary>
    /// Interaction logic for OrderDetailsControl.xaml
    /// </summary>
    public partial class OrderDetailsControl : UserControl
    {
        public OrderDetailsControl()
        {
            InitializeComponent();
        }

        public void LoadOrderDetailsByShipRequestId(ShipRequest shipRequest, bool isImportTransaction = false)
        {
			// Only the first order loaded for the ship request is shown; an empty list becomes
			// null and clears the view.
			List<Order> orders = new LogViewerRepository().LoadOrders(shipRequest, isImportTransaction);

			LoadData(orders.FirstOrDefault(), isImportTransaction);
        }

        public void LoadData(Order order, bool isImportTransaction = false)
        {
			if (order == null)
			{
				dgOrder.ItemsSource = null;
				dgOrderDetails.ItemsSource = null;
				lbResults.Content = "0 Items";
				return;
			}

			LogViewerRepository logViewerrepository = new LogViewerRepository();
			dgOrder.ItemsSource = logViewerrepository.LoadOrdersVerticalView(order);

			// The item label counts the loaded detail lines; for example, 3 details give "3
			// Items".
			List<OrderDetail> details = logViewerrepository.LoadOrderDetails(order.OrderDetails.ToList());

			dgOrderDetails.ItemsSource = details;

			lbResults.Content = details.Count.ToString() + " Items";
        }
    }
}

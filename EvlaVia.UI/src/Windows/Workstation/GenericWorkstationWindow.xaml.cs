/*
 * Generic workstation window whose constructor fills the order-number heading, multiple-orders
 * checkbox and database-value label with generic text.
 */
using System.Windows;

namespace EvlaVia.UI.Windows.Workstation
{
    /// <summary>
    /// Interaction logic for GenericWorkstationWindow.xaml
    /// </summary>
    public partial class GenericWorkstationWindow : BaseWorkstationWindow
    {
        public GenericWorkstationWindow()
        {
            InitializeWorkstationScreen();
        }

        protected override void InitializeWorkstationScreen()
        {
            lblOrderNumberHeading.Content = "Order Number";
            chkMultipleOrders.Content = "Multiple Orders";
            lblErpDBValue.Content = "Generic Database Value";
        }
        /// <summary>
        /// Left empty, so nothing happens when the ERP screen is activated for this window.
        /// </summary>
        protected override void ActivateERPScreen()
        {

        }
    }
}

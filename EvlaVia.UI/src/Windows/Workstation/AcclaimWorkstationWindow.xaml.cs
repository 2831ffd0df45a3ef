/*
 * Acclaim workstation window whose constructor fills the order-number heading, multiple-orders
 * checkbox and database-value label with Acclaim text.
 */
namespace EvlaVia.UI.Windows.Workstation
{
    /// <summary>
    /// Interaction logic for AcclaimWorkstationWindow.xaml
    /// </summary>
    public partial class AcclaimWorkstationWindow : BaseWorkstationWindow
    {
        public AcclaimWorkstationWindow()
        {
            InitializeWorkstationScreen();
        }

        protected override void InitializeWorkstationScreen()
        {
            lblOrderNumberHeading.Content = "Order Number";
            chkMultipleOrders.Content = "Multiple Orders";
            lblErpDBValue.Content = "Acclaim Database Value";
        }
        /// <summary>
        /// Left empty, so activating the ERP screen has no effect for this window.
        /// </summary>
        protected override void ActivateERPScreen()
        {

        }
    }
}

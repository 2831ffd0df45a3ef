/*
 * Builds a prompt asking the user for one named value, writing the parameter name into a message
 * block and a separate parameter block.
 */
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Endicia;
using EvlaVia.CarrierApi.FedEx;
using EvlaVia.CarrierApi.Models;
using EvlaVia.CarrierApi.PurolatorC;
using EvlaVia.CarrierApi.SpeeDeePortal;
using EvlaVia.CarrierApi.USPS;
using EvlaVia.Configuration.Models;
using System.Windows.Controls;

namespace EvlaVia.UI.Controls.Shared
{
    /// <summary>
    /// Interaction logic for DataInputControl.xaml
    /// </summary>
    public partial class DataInputControl : UserControl
    {
        public DataInputControl(string parameter)
        {
            // Must run first: the XAML load creates tbMessage and tbParamter, so they are null
            // before it.
            InitializeComponent();
            // A null parameter leaves the prompt ending in "for ".
            this.tbMessage.Text = "Please Enter the value for " + parameter;
            this.tbParamter.Text = parameter;
        }
    }
}

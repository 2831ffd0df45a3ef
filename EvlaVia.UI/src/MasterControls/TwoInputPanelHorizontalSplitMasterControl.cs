using System.Windows.Controls;

namespace EvlaVia.UI.MasterControls
{
    /// <summary>
    /// The frame of the log viewers: holds the filters and the list above, the page's detail part takes its place when shown.
    /// </summary>
    public class TwoInputPanelHorizontalSplitMasterControl : ContentControl
    {
    }
}

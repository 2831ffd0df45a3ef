/*
 * Shows one report parameter row with its name and default value. When a saved document parameter
 * is passed, that record's id, stored value and mapped field name are shown too, and the stored
 * value replaces the default.
 */
using System;
using System.Windows.Controls;
using SLCE = EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Reports;


namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for ParameterControl.xaml
    /// </summary>
    public partial class ParameterControl : UserControl
    {
        public ParameterControl(ReportParameter paramter, SLCE.DocumentParameter documentParemeter)
        {
            InitializeComponent();
            tbParameter.Text = paramter.Name;
            tbParameterValue.Text = Convert.ToString(paramter.Value);
            if (documentParemeter != null)
            {
                
                tbId.Text = documentParemeter.Id.ToString();
                tbParameterValue.Text = documentParemeter.ParameterValue;
                cmbParameter.Text = documentParemeter.MappedFieldName;
            }
        }
    }
}

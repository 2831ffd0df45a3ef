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
        public ParameterControl(ReportParameter parameter, SLCE.DocumentParameter documentParameter)
        {
            InitializeComponent();
            tbParameter.Text = parameter.Name;
            tbParameterValue.Text = Convert.ToString(parameter.Value);
            if (documentParameter != null)
            {
                
                tbId.Text = documentParameter.Id.ToString();
                tbParameterValue.Text = documentParameter.ParameterValue;
                cmbParameter.Text = documentParameter.MappedFieldName;
            }
        }
    }
}

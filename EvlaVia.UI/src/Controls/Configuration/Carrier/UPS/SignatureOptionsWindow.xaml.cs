using System;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.UPS;

/// <summary>
/// Interaction logic for SignatureOptionsWindow.xaml
/// </summary>
public partial class SignatureOptionsWindow : Window
{
	public SignatureOptionsWindow()
	{
		InitializeComponent();
	}

	private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
	{
		DragMove();
	}

	private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
	{
		Close();
	}

	private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
	{
		Point mousePosition = e.GetPosition(null);
		if (
			(mousePosition.X >= 0 && mousePosition.X <= 15) ||
			(mousePosition.X >= 1165 && mousePosition.X <= 1183) ||
			(mousePosition.Y >= 840 && mousePosition.Y <= 856))
		{
			DragMove();
		}
	}

	private void Window_Loaded(object sender, RoutedEventArgs e)
	{
		LoadSettings();
	}

	#region Settings

	private void LoadSettings()
	{
		cbxSignatureRequied.IsDisplayFormulaOnly = cbxAdultSignatureRequired.IsDisplayFormulaOnly = cbxNoSignatureRequired.IsDisplayFormulaOnly = true;
		cbxSignatureRequied.FormulaReturnType = cbxAdultSignatureRequired.FormulaReturnType = cbxNoSignatureRequired.FormulaReturnType = typeof(System.Boolean);
		cbxSignatureRequied.Bind();
		cbxAdultSignatureRequired.Bind();
		cbxNoSignatureRequired.Bind();
		cbxSignatureRequied.SetSelectedItemFromValue(EvlaVia.Configuration.Config.Carrier.UPS.SpecialService.General.SignatureRequiredIf);
		cbxAdultSignatureRequired.SetSelectedItemFromValue(EvlaVia.Configuration.Config.Carrier.UPS.SpecialService.General.AdultSignatureRequiredIf);
		cbxNoSignatureRequired.SetSelectedItemFromValue(EvlaVia.Configuration.Config.Carrier.UPS.SpecialService.General.NoSignatureRequiredIf);
	}

	#endregion

	private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
	{
		if (EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode != Common.Enums.ConfigMode.PC.ToString() &&
			EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode} Mode within this {EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode}." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
		{
			return;
		}

		if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
		{
			var window = new Windows.PasswordProtectionWindow("CustomerCofig");
			if (window.ShowDialog().Value == false) { return; }
		}

		EvlaVia.Configuration.Config.Carrier.UPS.SpecialService.General.SignatureRequiredIf = cbxSignatureRequied.GetValueFromSelectedHierarchy();
		EvlaVia.Configuration.Config.Carrier.UPS.SpecialService.General.AdultSignatureRequiredIf = cbxAdultSignatureRequired.GetValueFromSelectedHierarchy();
		EvlaVia.Configuration.Config.Carrier.UPS.SpecialService.General.NoSignatureRequiredIf = cbxNoSignatureRequired.GetValueFromSelectedHierarchy();
		EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Signature Options has saved successfully.");
	}
}

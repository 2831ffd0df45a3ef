/*
 * Runs the end-of-day closeout either for a chosen date or through a selected user-defined list
 * formula, and generates closeout-triggered documents on demand. On load it takes the host
 * window's title label, loading adorner and save image, and hooks the save image to store the
 * close max time in configuration. It then fills two grids, each padded with blank placeholder
 * rows. Closeout is validated first and then run as a task in a modal task window. Document
 * generation starts on a BackgroundWorker while the loading adorner is shown, but the report call
 * itself is marshalled back to the dispatcher.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library.Reporting;
using EvlaVia.Library.SLC;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Models;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.WPF.UserControls.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
  /// <summary>
  /// Interaction logic for UtilitiesControl.xaml
  /// </summary>
  public partial class UtilitiesControl : UserControl
  {
    #region Variables
    /// <summary>
    /// Set from the task window in PerformEndOfDayAndCloseout before ShowDialog; the closeout task
    /// passes it on and reports failures through it, so it must be assigned before that task runs.
    /// </summary>
    private IProgress<ProgressReportModel> Progress;
    /// <summary>
    /// Loaded replaces this with the host window's save image, and Unloaded detaches the handler
    /// from whichever instance is held.
    /// </summary>
    private Image img = new Image();
    AdornedControl loadingControl = new AdornedControl();
    /// <summary>
    /// Bound to dgFormulas1 and reused across loads; LoadSettings clears and refills it, and the
    /// checkbox handlers change BooleanFlag on its items.
    /// </summary>
    private ObservableCollection<EvlaViaCentralDocument> lstDocuments = new ObservableCollection<EvlaViaCentralDocument>();
    #endregion

    #region Constructor
    public UtilitiesControl()
    {
      InitializeComponent();
    }
    #endregion

    #region Event Handler
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      Window window = Window.GetWindow(this);

      // Loaded can fire before the control sits in a window, and then there is nothing to look up
      // or wire.
      if (window == null)
      {
        return;
      }

      var lblPageTitle = window.FindName("lblPageTitle") as Label;
      loadingControl = window.FindName("loadingControl") as AdornedControl;
      img = window.FindName("btnSave") as Image;
      img.Visibility = Visibility.Visible;

      // Paired with the unsubscribe in Unloaded, so a control that is loaded again does not pile
      // up duplicate handlers.
      img.MouseDown += Img_MouseDown;

      txtDate.DisplayDate = DateTime.Now;
      txtDate.SelectedDate = DateTime.Today;
      // Shows the selected date as abbreviated month, two-digit day, a comma and a four-digit
      // year, with no space after the comma.
      this.txtSelectedDate.Text = string.Format("{0:MMM dd,yyyy}", DateTime.Today);
      txtDate.Focus();
      rbDate.IsChecked = true;
      lblPageTitle.Content = "Close Day & Document Processing";
      txtEODCloseMaxTime.Text = Config.ERP.EvlaViaCentral.EndOfDayCloseProcess.CloseMaxTime;

      LoadSettings();

      // The control is disabled only when the flag is present and explicitly false; a null value
      // leaves it enabled.
      if (Config.License.CustomerPC.IsSLCSecurityEnable.HasValue)
      {
        if (Config.License.CustomerPC.IsSLCSecurityEnable.Value == false)
        {
          this.IsEnabled = false;
        }
      }
    }

    private void LoadSettings()
    {
      #region Load Closing Grid
      var formulas = Config.FormulaList.Where(p => p.FormulaType == FormulaType.UserDefined.ToString() && (p.IsEnabled == null || p.IsEnabled == true) && p.FormulaCategoryType == EvlaViaCentralFormulaType.EODCloseout.ToString() && p.DataType == typeof(List).Name).ToList();
      long count = 0;
      count = formulas.Count;

      // Pads the grid to at least seven rows with blank formulas of Id 0; for example, three real
      // formulas get four blanks. count keeps the real number from before padding.
      if (count < 7)
      {
        for (int i = 1; i <= (7 - count); i++)
        {
          formulas.Add(new Formula() { Id = 0, Name = "", IsEnabled = false });
        }
      }

      dgFormulas.ItemsSource = formulas;
      #endregion

      #region Load Document Grid
      CustomerReportingRepository customerReportingRepository = new CustomerReportingRepository();
      lstDocuments.Clear();

      // Each closeout-triggered report becomes a visible, unchecked document row.
      foreach (var customerReporting in customerReportingRepository.GetByTriggerEvent(TriggerEvent.Closeout.ToString()).ToList())
      {
        lstDocuments.Add(new EvlaViaCentralDocument()
        {
          Id = customerReporting.Id,
          ReportName = customerReporting.ReportName,
          Output = customerReporting.Output,
          ReportPath = customerReporting.ReportPath,
          DocumentIf = customerReporting.DocumentIf,
          TargetPrinter = customerReporting.TargetPrinter,
          TargetFolder = customerReporting.TargetFolder,
          TriggerEvent = customerReporting.TriggerEvent,
          OrderMethod = customerReporting.OrderMethod,
          ReportingType = customerReporting.ReportingType,
          NoOfCopies = customerReporting.NoOfCopies,
          EmailAddress = customerReporting.EmailAddress,
          IsProcessingFormula = customerReporting.IsProcessingFormula,
          ProcessingFormula = customerReporting.ProcessingFormula,
          Resource_Id = customerReporting.Resource_Id,
          Visibility = Visibility.Visible,
          BooleanFlag = false
        });
      }

      long documentCount = lstDocuments.Count;

      // Pads to six rows with hidden Id -1 placeholders, so two documents get four. Id -1 is what
      // the generate button rejects, and Hidden is what the select-all checkbox skips.
      if (documentCount < 6)
      {
        for (int i = 1; i <= (6 - documentCount); i++)
        {
          lstDocuments.Add(new EvlaViaCentralDocument() { Id = -1, ReportName = "", ProcessingFormula = "", Visibility = Visibility.Hidden, BooleanFlag = false });
        }
      }

      dgFormulas1.ItemsSource = lstDocuments;
      #endregion

      #region Load Closeout Formula Combo
      // The combo lists only EODCloseout formulas that return a List, and it must be configured
      // before Bind.
      cmbCloseoutFormulas.IsDisplayFormulaOnly = true;
      cmbCloseoutFormulas.FormulaReturnType = typeof(List);
      cmbCloseoutFormulas.IsDisplayStaticValues = false;
      cmbCloseoutFormulas.FormulaCategoryType = EvlaViaCentralFormulaType.EODCloseout.ToString();
      cmbCloseoutFormulas.Bind();
      #endregion

      #region Load Settings
      // Because count excludes padding, formula mode is preselected only when at least one real
      // formula exists; otherwise the date mode set in Loaded remains.
      if (count > 0)
      {
        rbFormula.IsChecked = true;
        ShowHideGrids();
      }
      #endregion
    }

    private void Img_MouseDown(object sender, MouseButtonEventArgs e)
    {
      Config.ERP.EvlaViaCentral.EndOfDayCloseProcess.CloseMaxTime = txtEODCloseMaxTime.Text;
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      img.MouseDown -= Img_MouseDown;
    }

    private void btnCloseShipment_MouseDown(object sender, MouseButtonEventArgs e)
    {
      PerformEndOfDayAndCloseout();
    }

    private void btnGenerateDocuments_MouseDown(object sender, MouseButtonEventArgs e)
    {
      // Rejects no selection and placeholder rows. Dispatcher.Invoke runs synchronously here, and
      // the return inside the lambda only leaves the lambda, so the outer return is what stops the
      // handler.
      if (dgFormulas1.SelectedItem == null || (dgFormulas1.SelectedItem as EvlaViaCentralDocument).Id == -1)
      {
        Dispatcher.Invoke(new Action(() =>
        {
          EvlaViaMessageBox.Show($"Please select EvlaViaCentral Document to process.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
          return;
        }));

        return;
      }

      // RunWorkerCompleted fires even when DoWork throws, so the adorner is hidden on failure as
      // well.
      BackgroundWorker backgroundWorker = new BackgroundWorker();

      backgroundWorker.DoWork += (o, ea) =>
      {
        GenerateDocuments();
      };

      backgroundWorker.RunWorkerCompleted += (o, ea) =>
      {
        loadingControl.IsAdornerVisible = false;
      };

      loadingControl.IsAdornerVisible = true;
      backgroundWorker.RunWorkerAsync();
    }

    private void PerformEndOfDayAndCloseout()
    {
      // Validation runs before any window opens; any failed check cancels the closeout.
      if (!IsValidateEndOfDayAndCloseout())
      {
        return;
      }

      Dispatcher.Invoke(new Action(() =>
      {
        var taskWindow = new TaskExecutorWindow("Closeout Task", PerformEndOfDayAndCloseoutTask);
        taskWindow.Owner = Window.GetWindow(this);
        // The progress reporter is copied before ShowDialog so that PerformEndOfDayAndCloseoutTask
        // can report through it.
        Progress = taskWindow.Progress;
        taskWindow.ShowDialog();
      }));
    }

    private bool IsValidateEndOfDayAndCloseout()
    {
      if (rbDate.IsChecked.Value)
      {
        // Counts only rows whose IsEnabled is exactly true. Padding rows are false, and formulas
        // with a null IsEnabled are not counted.
        if ((dgFormulas.ItemsSource as List<Formula>).Count(c => c.IsEnabled == true) > 0)
        {
          if (!EvlaViaConfirmationBox.Show("Are you sure you want to continue?", "EvlaVia Confirmation", "", 14, 150))
          {
            return false;
          }
        }
      }

      bool isFormula = rbFormula.IsChecked.Value;
      string eodFormulaName = "";

      if (isFormula)
      {
        // In formula mode this yields either "formula." plus the name or an empty string, and the
        // SLC manager's closeout check decides whether that is acceptable.
        eodFormulaName = GetFormulaName(dgFormulas);
      }

      SLCEventsManager sLCEventsManager = new SLCEventsManager(this.Dispatcher);

      // The schema is checked before the closeout check, and either failure returns false.
      if (!sLCEventsManager.IsValidSLCSchema())
      {
        return false;
      }

      if (!sLCEventsManager.IsValidCloseout(isFormula, eodFormulaName))
      {
        return false;
      }

      return true;
    }

    private async Task PerformEndOfDayAndCloseoutTask()
    {
      var model = new ProgressReportModel();
      bool isFormula = false;
      string eodFormulaName = "";
      DateTime eodDate = DateTime.Now;

      try
      {
        // The control values are read before Task.Run, because WPF controls cannot be touched from
        // the pool thread. In date mode the date falls back to the current time when nothing is
        // selected.
        isFormula = rbFormula.IsChecked.Value;

        if (isFormula)
        {
          eodFormulaName = GetFormulaName(dgFormulas);
        }
        else
        {
          eodDate = txtDate.SelectedDate.HasValue ? txtDate.SelectedDate.Value : eodDate;
        }

        await Task.Run(() =>
        {
          SLCEventsManager sLCEventsManager = new SLCEventsManager(this.Dispatcher);
          sLCEventsManager.PerformEndOfDayAndCloseout(isFormula, eodFormulaName, eodDate, Progress);
        });
      }
      catch (Exception ex)
      {
        // Exceptions thrown inside Task.Run surface at the await and are reported as a finished,
        // errored step, then logged.
        Progress.Report(new ProgressReportModel { Value = 100, Message = ex.Message, IsError = true });
        LogHelper.LogMessage(ex.ToString(), "", "PerformEndOfDayAndCloseoutTask");
      }
    }

    private string GetFormulaName(DataGrid dataGrid)
    {
      // Returns an empty string for no selection or a blank padding row; otherwise it prefixes the
      // name, so a formula named "Daily" gives "formula.Daily".
      if (dataGrid.SelectedItems.Count < 1)
      {
        return "";
      }

      if (string.IsNullOrWhiteSpace((dataGrid.SelectedItem as Formula).Name))
      {
        return "";
      }

      return $"formula.{(dataGrid.SelectedItem as Formula).Name}";
    }

    private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
    }

    private void txtDate_SelectedDatesChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      // Uses the same format as Loaded; a null SelectedDate formats as empty text.
      this.txtSelectedDate.Text = string.Format("{0:MMM dd,yyyy}", txtDate.SelectedDate);
    }

    private void btnCustomCloseShipment_MouseDown(object sender, MouseButtonEventArgs e)
    {
      loadingControl.IsAdornerVisible = true;
    }

    private void imgParamter_MouseUp(object sender, MouseButtonEventArgs e)
    {
      ViewFormula(sender, e, dgFormulas);
    }

    private void rbCloseBy_Checked(object sender, RoutedEventArgs e)
    {
      ShowHideGrids();
    }

    private void ShowHideGrids()
    {
      // Resets both areas, then enables one: date mode shows gridDate, and formula mode enables
      // spFormula and shows spDetails.
      this.spFormula.IsEnabled = false;
      this.gridDate.Visibility = this.spDetails.Visibility = Visibility.Collapsed;

      if (rbDate.IsChecked.Value)
      {
        this.gridDate.Visibility = Visibility.Visible;
      }
      else
      {
        this.spFormula.IsEnabled = true;
        this.spDetails.Visibility = Visibility.Visible;
      }
    }

    private void dgFormulas_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var sd = sender as DataGrid;

      if (sd.SelectedItem == null)
      {
        return;
      }

      var formula = (sd.SelectedItem as Formula);

      // Placeholder rows are unselected, and their empty Name and Description leave the labels
      // blank below.
      if (formula.Id == 0)
      {
        sd.UnselectAllCells();
      }

      // The handler tells the two grids apart by name; the else branch fills the document labels.
      if (sd.Name == "dgFormulas")
      {
        lblFormulaName.Content = "";
        lblFormulaDescription.Text = "";

        if (formula.Name != "")
        {
          lblFormulaName.Content = $"Formula Name: {formula.Name}";
        }

        if (!string.IsNullOrWhiteSpace(formula.Description))
        {
          lblFormulaDescription.Text = $"Description: {formula.Description}";
        }
      }
      else
      {
        lblDGFormulaName.Content = "";
        lblDGFormulaDescription.Text = "";

        if (formula.Name != "")
        {
          lblDGFormulaName.Content = $"Formula Name: {formula.Name}";
        }

        if (!string.IsNullOrWhiteSpace(formula.Description))
        {
          lblDGFormulaDescription.Text = $"Description: {formula.Description}";
        }
      }
    }

    private void imgParamter_MouseUp_1(object sender, MouseButtonEventArgs e)
    {
      ViewFormula(sender, e, dgFormulas1);
    }

    private void ViewFormula(object sender, MouseButtonEventArgs e, DataGrid dataGrid)
    {
      if (dataGrid.SelectedItem == null)
      {
        return;
      }

      var formula = (dataGrid.SelectedItem as Formula);

      // A failed cast or a placeholder row of Id 0 returns without opening the viewer.
      if (formula == null || formula.Id == 0)
      {
        return;
      }

      var formulaVieweWindow = new FormulaViewerWindow(formula.Name);
      formulaVieweWindow.Owner = Window.GetWindow(this);
      formulaVieweWindow.ShowDialog();
    }

    private void CheckBox_Checked(object sender, RoutedEventArgs e)
    {
      var cb = (sender as CheckBox);

      // Applies the header checkbox state to every visible row and skips the hidden padding rows;
      // the refresh redraws the grid so the row checkboxes show the new flags.
      foreach (var item in lstDocuments)
      {
        if (item.Visibility != Visibility.Hidden)
        {
          item.BooleanFlag = cb.IsChecked.Value;
        }
      }

      dgFormulas1.Items.Refresh();
    }

    private void chkDocument_Checked(object sender, RoutedEventArgs e)
    {
      var cb = (sender as CheckBox);
      // A row checkbox writes its state to the document bound to that row.
      var lSD_Selected = (sender as CheckBox).DataContext as EvlaViaCentralDocument;
      lSD_Selected.BooleanFlag = cb.IsChecked.Value;      
    }
    #endregion

    #region Document Processing 

    private void GenerateDocuments()
    {
      // Reading the selection and running the report both happen on the UI thread. The success
      // message is shown only if GenerateDocument does not throw.
      Dispatcher.Invoke(new Action(() =>
      {  
        var currentLoggedInUser = dgFormulas1.SelectedItem as EvlaViaCentralDocument;
        
        // Execute
        GenerateDocument(currentLoggedInUser);
      }));

      Dispatcher.Invoke(new Action(() =>
      {
        EvlaViaMessageBox.Show("Document has been successfully processed.");
      }));
    }

    private void GenerateDocument(EvlaViaCentralDocument packingSlipConfig)
    {
      try
      {
        var reporter = new PackingSlipReporter();

        var shipRequestInfo = new ShipRequest();
        // The selected document is placed in the ship request, which goes to the reporter along
        // with an empty shipment information object.
        shipRequestInfo.AddObjectAtCurrentIteration("EvlaViaCentralDocument", packingSlipConfig, EvlaViaEntityType.EvlaVia);

        reporter.EmailAndPrintPackingSlipReport(TriggerEvent.Closeout, new SLCShipmentInformation(), packingSlipConfig, shipRequestInfo, null);
      }
      catch (Exception ex)
      {
        Dispatcher.Invoke(new Action(() =>
        {
          EvlaViaMessageBox.Show(ex.Message);
        }));
        // Rethrowing after the message skips the success message and lets the worker's completion
        // handler hide the adorner.
        throw;
      }
    }
    #endregion

    private void dgFormulas1_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var sd = sender as DataGrid;

      if (sd.SelectedItem == null)
      {
        return;
      }

      var formula = (sd.SelectedItem as EvlaViaCentralDocument);

      if (formula.Id == 0)
      {
        sd.UnselectAllCells();
      }

      lblDGFormulaName.Content = "";
      lblDGFormulaDescription.Text = "";

      if (!string.IsNullOrWhiteSpace(formula.ProcessingFormula))
      {
        // ProcessingFormula is split on '.', and the second part is looked up as the formula name.
        // A value without a dot, or a name that is not found, leaves the labels blank.
        if (formula.ProcessingFormula.Split('.').Length > 1)
        {
          string formulaName = formula.ProcessingFormula.Split('.')[1];
          Formula selectedFormula = new FormulaRepository().GetByFormulaName(formulaName, false);

          if (selectedFormula != null)
          {
            lblDGFormulaName.Content = $"Formula Name: {selectedFormula.Name}";

            if (!string.IsNullOrWhiteSpace(selectedFormula.Description))
            {
              lblDGFormulaDescription.Text = $"Description: {selectedFormula.Description}";
            }
          }
        }
      }
    }

    private void rbDate_Click(object sender, RoutedEventArgs e)
    {
      if (dgFormulas.ItemsSource != null)
      {
        // Switching to date mode while any formula is enabled asks for confirmation, and declining
        // puts the control back into formula mode.
        if ((dgFormulas.ItemsSource as List<Formula>).Count(c => c.IsEnabled == true) > 0)
        {
          if (!EvlaViaConfirmationBox.Show("Are you sure to continue?", "EvlaVia Confirmation", "", 14, 150))
          {
            rbFormula.IsChecked = true;
          }
        }
      }
    }
  }
}

/*
 * Previews a support request, sends it to a remote API and closes with DialogResult true on
 * success. On load it copies the form state from the control passed to the constructor, then fills
 * labels with license, site, workstation, data source and version details. Sending checks the
 * message, reads any attachment, builds the subject from the category boxes and a <br>-separated
 * body from those labels, and posts it on a background worker. lblFileName.Content holds the
 * attachment's display name and its Tag holds the full path, with an empty string meaning no
 * attachment.
 */
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.UI.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Label = System.Windows.Controls.Label;

namespace EvlaVia.UI.Controls.Configuration.Support
{
	/// <summary>
	/// Interaction logic for SupportPreviewWindow.xaml
	/// </summary>
	public partial class SupportPreviewWindow : Window
	{
		FormulaRepository formulaRepository = new FormulaRepository();
		List<Formula> lstFormulas = new List<Formula>();
		/// <summary>
		/// This is the source form whose named elements seed this window at load. It may be null,
		/// and then only the sender details are filled.
		/// </summary>
		private Control _ctrl;

		public SupportPreviewWindow(Control ctrl)
		{
			InitializeComponent();
			_ctrl = ctrl;
		}

		private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (_ctrl != null)
			{
				// Each element is looked up under the same name it has here, so the source control
				// must define all ten names with matching element types.
				txtFrom.Text = (_ctrl.FindName("txtFrom") as TextBox).Text;
				chkBugProblem.IsChecked = (_ctrl.FindName("chkBugProblem") as CheckBox).IsChecked;
				chkQuestion.IsChecked = (_ctrl.FindName("chkQuestion") as CheckBox).IsChecked;
				chkSuggestion.IsChecked = (_ctrl.FindName("chkSuggestion") as CheckBox).IsChecked;
				rdbtnHigh.IsChecked = (_ctrl.FindName("rdbtnHigh") as RadioButton).IsChecked;
				rdbtnLow.IsChecked = (_ctrl.FindName("rdbtnLow") as RadioButton).IsChecked;
				rdbtnMedium.IsChecked = (_ctrl.FindName("rdbtnMedium") as RadioButton).IsChecked;
				txtMessage.Text = (_ctrl.FindName("txtMessage") as TextBox).Text;
				lblFileName.Content = (_ctrl.FindName("lblFileName") as Label).Content;
				lblFileName.Tag = (_ctrl.FindName("lblFileName") as Label).Tag;
				imgDelete.Visibility = (_ctrl.FindName("imgDelete") as Image).Visibility;
			}
			// Runs after the copy, so the labels that GenerateBodyText reads are set whether or
			// not there is a source control.
			LoadSenderDetails();
		}

		private void LoadSenderDetails()
		{
			// Only the first customer site is used. Without a site, the email comes from the
			// primary from-address if there is one, and the location, site and phone labels are
			// not set.
			CustomerSite csite = Config.License.CustomerSites.FirstOrDefault();
			lblCompany.Content = Config.License.CompanyName;
			lblEmail.Content = "";
			if (csite != null)
			{
				lblLocation.Content = csite.City + ", " + csite.State;
				lblSiteID.Content = "Site ID: " + csite.SiteName;
				lblPhoneNumber.Content = csite.ContactPhone;
				lblEmail.Content = csite.ContactEmail;
			}
			else
			{
				var fromAddress = new FromAddressRepository().GetPrimaryAddress();
				if (fromAddress != null)
				{
					lblEmail.Content = fromAddress.Email;
				}
			}

			if (Config.License.CustomerPC != null)
			{
				lblWorkstationId.Content = "Workstation ID: " + Config.License.CustomerPC.AID;
				lblPCName.Content = Config.License.CustomerPC.PCName;
				lblHardwareID.Content = Config.License.CustomerPC.HardwareID;
				lblOperatingSystem.Content = Config.License.CustomerPC.OSFullName + " " + Config.License.CustomerPC.OSPlatform;
			}

			var srcERP = new ERPDataSourceRepository().GetPrimaryConnection();
			if (srcERP != null)
			{
				lblServer.Content = "Server: " + srcERP.Server;
				lblDatabase.Content = "Database: " + srcERP.DatabaseName;
			}

			lblSerialKey.Content = "Serial Key: " + Config.License.SerialKey;
			lblERP.Content = "ERP: " + Config.License.ERPName;
			lblIntegration.Content = "Integration: ";

			// The ERP name is compared with the enum member name here, but with the enum
			// description in the next branch. On a match, the version adds a digit, e.g. Seven
			// gives "ERP: <name> 7".
			if (Config.License.ERPName == EvlaVia.Common.Enums.ERPName.BrironixE9.ToString())
			{
				lblIntegration.Content += "Direct Database query";
				switch (Config.ERP.Syspro.Version)
				{
					case Common.Enums.SysproVersions.Six:
						lblERP.Content += " 6";
						break;
					case Common.Enums.SysproVersions.Seven:
						lblERP.Content += " 7";
						break;
					case Common.Enums.SysproVersions.Eight:
						lblERP.Content += " 8";
						break;
				}
			}
			else if (Config.License.ERPName == Common.Enums.EnumHelper.GetEnumDescription(EvlaVia.Common.Enums.ERPName.WebServices))
			{
				lblIntegration.Content += "Web Services";
			}

			// Product is cast to the ProductName enum, so a value with no matching member prints
			// as its number.
			var productName = ((Common.Enums.ProductName)Config.License.Product).ToString();
			lblSoftware.Content = productName;
			lblSoftwareVersion.Content = "S/W Version: " + AppUtility.GetRunningVersion();
			lblDBVersion.Content = "DB Version: SQLite DB3";

			var fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
			lblLastUpdate.Content = "Last Update: " + fi.LastWriteTime.ToString();
		}

		private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// GetPosition(null) gives coordinates relative to the window. Clicks in the side
			// bands, in the top strip left of X=1052 or in the bottom band start a drag, e.g. (10,
			// 400) drags while (500, 400) does not.
			var point = e.GetPosition(null);
			if ((point.X >= 0 && point.X <= 15) || (point.X >= 1088 && point.X <= 1096) ||
				(point.Y >= 5 && point.Y <= 30 && point.X <= 1052) || (point.Y >= 735 && point.Y <= 856))
			{
				this.DragMove();
			}
		}

		private void btnAttachFile_MouseDown(object sender, MouseButtonEventArgs e)
		{
			Microsoft.Win32.OpenFileDialog openFileDlg = new Microsoft.Win32.OpenFileDialog();
			if (openFileDlg.ShowDialog() == true)
			{
				// Keeps the text after the last backslash, e.g. C:\Logs\app.txt shows as app.txt,
				// while Tag keeps the full path for the read at send time.
				lblFileName.Content = openFileDlg.FileName.Substring(openFileDlg.FileName.LastIndexOf(@"\") + 1);
				lblFileName.Tag = openFileDlg.FileName;
				imgDelete.Visibility = Visibility.Visible;
			}
		}

		private void btnSend_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// The placeholder text set by the focus handlers counts as an empty message.
			if (txtMessage.Text.Trim() == string.Empty || txtMessage.Text == "Enter message text here.")
			{
				EvlaViaMessageBox.Show("Please enter message", "", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			var apiHelper = new ApiHelper();
			var model = new SupportModel();
			model.From = txtFrom.Text;
			// txtFrom_PreviewKeyUp overwrites lblEmail with the From text on every key release, so
			// the typed sender wins over the license email.
			model.CustomerRegisterEmail = lblEmail.Content.ToString();
			model.IsBugProblem = chkBugProblem.IsChecked.Value;
			model.IsQuestion = chkQuestion.IsChecked.Value;
			model.IsSuggestion = chkSuggestion.IsChecked.Value;

			// The first checked button wins; with none checked, UrgencyLevel stays unset.
			if (rdbtnHigh.IsChecked.Value)
			{
				model.UrgencyLevel = "High";
			}
			else if (rdbtnLow.IsChecked.Value)
			{
				model.UrgencyLevel = "Low";
			}
			else if (rdbtnMedium.IsChecked.Value)
			{
				model.UrgencyLevel = "Medium";
			}

			// An IOException during the read shows its message and cancels the send before
			// anything is posted.
			if (lblFileName.Content.ToString() != "")
			{
				byte[] filebytes;
				try
				{
					filebytes = File.ReadAllBytes(lblFileName.Tag.ToString());
				}
				catch (IOException ex)
				{
					EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
					return;
				}
				model.AttachFileBytes = filebytes;
				model.FileName = lblFileName.Content.ToString();
			}

			// Categories are added in a fixed order, e.g. Question and Suggestion checked gives
			// "<company> | Question | Suggestion".
			var subject = Config.License.CompanyName;
			if (model.IsBugProblem)
			{
				subject += " | Bug Problem";
			}
			if (model.IsQuestion)
			{
				subject += " | Question";
			}
			if (model.IsSuggestion)
			{
				subject += " | Suggestion";
			}
			model.Subject = subject;
			model.Body = GenerateBodyText();
			// DoWork runs off the UI thread, so the message box and the close go through
			// Dispatcher.Invoke. RunWorkerCompleted then hides the adorner and re-enables the tabs
			// after either outcome.
			var bw = new BackgroundWorker();
			bw.DoWork += (o, ea) =>
			{
				var result = apiHelper.SendSupportMessage(model);
				if (result.IsSucceeded == false)
				{
					this.Dispatcher.Invoke(new System.Action(() =>
					{
						EvlaViaMessageBox.Show(result.Message.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
					}));
					return;
				}
				this.Dispatcher.Invoke(new System.Action(() =>
				{
					this.DialogResult = true;
					this.Close();
				}));
			};
			bw.RunWorkerCompleted += (o, ea) => 
			{ 
				loadingControl.IsAdornerVisible = false;
				tabContainer.IsEnabled = true;
			};
			// Blocks a second send while the worker runs.
			loadingControl.IsAdornerVisible = true;
			tabContainer.IsEnabled = false;
			bw.RunWorkerAsync();
		}

		/// <summary>
		/// Builds the body from the license and from the labels filled by LoadSenderDetails,
		/// followed by a row of asterisks and then the message.
		/// </summary>
		string GenerateBodyText()
		{
			string content = Config.License.CompanyName;
			CustomerSite csite = Config.License.CustomerSites.FirstOrDefault();
			if (csite != null)
			{
				content += "<br>" + csite.City + ", " + csite.State +
						"<br>Site ID: " + csite.SiteName +
						"<br>" + csite.ContactPhone +
						"<br>" + csite.ContactEmail +
						"<br><br>";
			}
			if (Config.License.CustomerPC != null)
			{
				content += "Workstation ID: " + Config.License.CustomerPC.AID +
						"<br>" + Config.License.CustomerPC.PCName +
						"<br>" + Config.License.CustomerPC.HardwareID +
						"<br>" + Config.License.CustomerPC.OSFullName + " " + Config.License.CustomerPC.OSPlatform +
						"<br>";
			}

			content += lblIntegration.Content.ToString() + "<br>" +
						lblServer.Content.ToString() + "<br>" +
						lblDatabase.Content.ToString() + "<br><br>";

			content += lblSoftware.Content.ToString() + "<br>" +
						lblSoftwareVersion.Content.ToString() + "<br>" +
						lblDBVersion.Content.ToString() + "<br>" +
						lblLastUpdate.Content.ToString() + "<br><br>";

			content += lblERP.Content.ToString() + "<br>" +
						lblSerialKey.Content.ToString() + "<br><br>";

			content += "************************************************************************" + "<br><br>";
			// Only \n is replaced, so the \r of a Windows line ending stays in front of its <br>.
			content += txtMessage.Text.Replace("\n", "<br>");

			return content;
		}

		private void txtMessage_GotFocus(object sender, RoutedEventArgs e)
		{
			// Clears the hint on focus so the user starts with an empty box.
			if (txtMessage.Text == "Enter message text here.")
				txtMessage.Text = "";
		}

		private void txtMessage_LostFocus(object sender, RoutedEventArgs e)
		{
			// Restores the hint when the box is left blank or only whitespace; btnSend rejects
			// that text.
			if (string.IsNullOrWhiteSpace(txtMessage.Text))
			{
				txtMessage.Text = "Enter message text here.";
			}
		}

		private void txtFrom_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
		{
			lblEmail.Content = txtFrom.Text;
		}

		private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// The chained assignment clears both the shown name and the stored path, so btnSend
			// skips the attachment.
			lblFileName.Content = lblFileName.Tag = "";
			imgDelete.Visibility = Visibility.Collapsed;
		}
	}
}

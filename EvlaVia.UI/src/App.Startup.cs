using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Formulas.Core;
using EvlaVia.Helpers;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI
{
    public partial class App
    {
        /// <summary>
        /// Activates the licence (the program ends when it is refused), loads the configuration and the formulas, starts the
        /// ERP, voiding and carriers, offers a pending update, then seeds; the seeding window opens the log-in or the workstation.
        /// </summary>
        partial void Start()
        {
            try
            {
                if (!new LicenseActivationManager().ActivateLicense())
                {
                    Shutdown();
                    return;
                }

                splashScreen.AddMessage("Loading Settings");
                Config.LoadSettings();
                EvlaViaAutoMapper.Configure();

                splashScreen.AddMessage("Compiling Formulas");
                FormulaPackages.RegisterAssemblyResolver();
                FormulaPackages.Restore(System.Threading.CancellationToken.None);
                new EvlaViaCompiler().CompileAndLoadAssembly(Config.FormulaList, Config.EvlaViaClassList);
                new Expressions.Compilation.EvlaViaCompiler().CompileAndLoadAssembly(Config.FormulaList);

                new CurrencyManager().InitializeConfiguration();
                new ERPManager().Startup();
                new VoiderManager().StartVoiding();
                HistoryImportStartupRunner.RunIfNeeded(splashScreen.AddMessage);
                new CarrierManager().Start();
                splashScreen.LoadComplete();

                if (!string.IsNullOrEmpty(Config.License.CustomerPC.AutoUpdateComments) && Config.License.CustomerPC.IsAutoUpdateIgnore.HasValue)
                {
                    new AutoUpdaterWindow().ShowDialog();
                }

                new ProgressWindow { Type = ProgressBarType.Seed }.Show();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                EvlaViaMessageBox.Show(ex.Message, "EvlaVia", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                Shutdown();
            }
        }
    }
}

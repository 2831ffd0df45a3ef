/*
 * A Syspro workstation window that sets the order-number labels for the configured Syspro mode and
 * starts the packing integration that matches the configured packaging type. The constructor
 * creates EDI file, Translution, RiteScan and DataScope managers for the shared ship request, then
 * builds the screen. InitializePackingServices then gives each manager true or false. Activating
 * the screen resets the Translution and RiteScan state. Stopping switches all four managers off
 * before the base class stops its own functions.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Models;
using System.Windows;
using static System.Windows.Forms.AxHost;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.UI.AppCode.Managers.Syspro;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Windows.Workstation
{
    public class SysproWorkstationWindow : BaseWorkstationWindow
    {
        #region Private Fields

        private readonly EdiFileManager ediFileManager;

        private readonly TranslutionManager translutionManager;

        /// <summary>
        /// Internal, so other classes in the assembly can reach the RiteScan manager.
        /// </summary>
        internal readonly RiteScanManager riteScanManager;

        private readonly DataScopeFileManager dataScopeFileManager;

        #endregion

        #region Constructor

        public SysproWorkstationWindow()
        {
            // The managers must exist before InitializeWorkstationScreen runs, since it
            // initializes them; each receives the base window's shipRequest and this window.
            ediFileManager = new EdiFileManager(shipRequest, this);
            translutionManager = new TranslutionManager(shipRequest, this);
            // RiteScanManager also receives the window's Dispatcher.
            riteScanManager = new RiteScanManager(shipRequest, this, this.Dispatcher);
            dataScopeFileManager = new DataScopeFileManager(shipRequest, this);
            InitializeWorkstationScreen();
        }

        #endregion

        #region Override

        protected override void InitializeWorkstationScreen()
        {
            if (Config.ERP.Syspro.Mode == SysproConfigMode.Return)
            {
                lblOrderNumberHeading.Content = "RMA Number";
                imgBulkShipping.Visibility = Visibility.Hidden;
            }
            else if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch)
            {
                lblOrderNumberHeading.Content = "Dispatch Number";
                chkMultipleOrders.Content = "Multiple Dispatches";
            }
            else
            {
                // Any mode other than Return or Dispatch uses the order wording.
                lblOrderNumberHeading.Content = "Order Number";
                chkMultipleOrders.Content = "Multiple Orders";
            }
            lblErpDBValue.Content = "Syspro Database Value";
            InitializePackingServices();
        }

        private void InitializePackingServices()
        {
            //EDi File
            bool isEdi = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.EDI.ToString();
            //Translution/Cardinal Service        
            bool isTranslution = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.Translution.ToString();
            //RiteScan Service
            bool isRiteScan = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.riteSCAN.ToString();
            //Data Scope File
            bool isDataScope = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.DataScope.ToString();

            // PackagingType is a string compared against enum names, and every manager is called
            // with its own flag, so managers whose type is not configured are initialized with
            // false.
            InitializeEdi(isEdi);

            InitializeTranslutionCadacusService(isTranslution);

            InitializeRiteScanService(isRiteScan);

            InitializeDataScope(isDataScope);
        }

        private void InitializeEdi(bool isEdi)
        {
            if (ediFileManager == null) return;

            ediFileManager.InitializeEdi(isEdi);
            // When EDI is active, the ADEIN file is deleted right after initialization.
            if (isEdi)
                ediFileManager.Delete_ADEIN_File();
        }

        private void InitializeDataScope(bool isDataScope)
        {
            if(dataScopeFileManager == null) return;

            dataScopeFileManager.Initialize(isDataScope);
        }

        private void InitializeTranslutionCadacusService(bool isTranslution)
        {
            if (translutionManager == null) return;

            translutionManager.Initialize(isTranslution);

        }

        private void InitializeRiteScanService(bool isRiteScan)
        {
            if (riteScanManager == null) return;

            riteScanManager.Initialize(isRiteScan);
        }

        protected override void ActivateERPScreen()
        {
            // These calls rely on the constructor having created both managers, as they are not
            // checked for null here.
            translutionManager.SetServiceInProcess(false);
            riteScanManager.ResetTcpService(false);
        }

        protected override void StopERPFunctions()
        {
            // Every manager is initialized with false whatever type was configured, and the base
            // class stops its functions last.
            if (ediFileManager != null)
                ediFileManager.InitializeEdi(false);
            
            if(dataScopeFileManager != null)
                dataScopeFileManager.Initialize(false);

            if (translutionManager != null)
                translutionManager.Initialize(false);

            if (riteScanManager != null)
                riteScanManager.Initialize(false);

            base.StopERPFunctions();
        }
        #endregion
    }
}

/*
 * Checks that the Spee Dee window title, app path and database directory are configured, builds an
 * import map from the ship request with SpeeDeeWriter, and hands that map to a SpeeDeeSimulator to
 * enter the order. The simulator's automation mode is fixed when the shipper is constructed, and
 * the window title is copied onto the simulator before each send.
 */
#region Using Directives

using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.SpeeDee;
using EvlaVia.Helpers.SpeeDee.Maps;
using System;
using System.Threading;
using System.Windows.Threading;

#endregion

namespace EvlaVia.Library.Shippers.SpeeDee
{
    /// <summary>
    /// SpeeDeeShipper class.
    /// </summary>
    public class SpeeDeeShipper : Shipper
    {
        #region Protected/Private fields

        /// <summary>
        /// SpeeDeeSimulator instance.
        /// </summary>
        private readonly SpeeDeeSimulator simulator;

        private SpeeDeeWriter speeDeeWriter = new SpeeDeeWriter();
        private AutoResetEvent cancelShipment;
        /// <summary>
        /// Read from configuration once, when the shipper is created, so a title changed later is
        /// not seen by this instance.
        /// </summary>
        private string speeDeeWindowTitle = Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeWindowTitle;

        #endregion

        #region Constructor

        public SpeeDeeShipper(ShipRequest shipRequest, Dispatcher dispatcher)
            : base(shipRequest, null)
        {
            // The base constructor receives null as its second argument, and the dispatcher is
            // then assigned to the inherited field.
            this.dispatcher = dispatcher;
            // FLAUI mode is chosen only when the option equals "FLAUI" exactly, because the string
            // comparison is case-sensitive.
            simulator = new SpeeDeeSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI");
        }
        #endregion

        #region Public methods
        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            if (string.IsNullOrWhiteSpace(speeDeeWindowTitle))
                throw new Exception("Spee Dee window title cannot be blank, please set its value in config manager.");

            if (string.IsNullOrWhiteSpace(Config.SystemSetup.AdminOptions.AutoStartup.SpeeDeePath))
                throw new Exception("Spee Dee App directory path cannot be blank, please set its value in config manager.");

            if (string.IsNullOrWhiteSpace(Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeDatabaseDirPath))
                throw new Exception("Spee Dee Database directory path cannot be blank, please set its value in config manager.");

            // The map is built before any state is stored, so if the writer throws, the exception
            // propagates and nothing is sent.
            var speeDeeImportMap = speeDeeWriter.WriteImportMap(shipRequest);

            this.cancelShipment = cancelShipment;
            simulator.SpeeDeeWindowTitle = speeDeeWindowTitle;
            simulator.BeginSendOrder(speeDeeImportMap);
            LogHelper.LogMessage("Shipment has been added.");
            // Set as soon as BeginSendOrder returns without throwing; no result from the simulator
            // is checked here.
            shipped = true;
            return shipped;
        }
        #endregion

        #region Protected/Private methods
        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {


        }
        #endregion

    }
}

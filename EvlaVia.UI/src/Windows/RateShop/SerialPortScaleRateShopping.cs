using EvlaVia.CarrierApi.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.UI.Windows.Workstation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;

namespace EvlaVia.UI.Windows.RateShop
{
    public class SerialPortScaleRateShopping : RateShoppingWorkStationWindow
    {
        public System.Timers.Timer timer;
        private SerialPortScale serialPortScale;
        private int rowIndex;
        private int columnIndex;
        private bool isWeightFromScale;

        public SerialPortScaleRateShopping(ShipRequest _shipRequest, string orderNumber, List<ServiceModel> excludeServices)
            : base(_shipRequest, orderNumber, excludeServices)
        {
            timer = new System.Timers.Timer();
            timer.Interval = 100;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // this bypasses the schedule dispatch thread and goes right to getting the weight from scale.
            rowIndex = RateShopActiveRow.RowIndex;
            columnIndex = RateShopActiveRow.ColumnIndex;
            isWeightFromScale = RateShopActiveRow.WeightFromScale;

            if (!DoWeightFromScale()) return;

            timer.Enabled = false;

            serialPortScale = new SerialPortScale();

            var weight = serialPortScale.GetWeightFromScale();

            if (timer == null) return;

            if (string.IsNullOrEmpty(weight))
            {
                timer.Enabled = true;
                return;
            }

            var numRowsWithEditAllowed = model.RateShopPackageCollection.Count(r => r.IsInputControlEnabled);

            if (model.RateShopPackageCollection.Count > 0
                && numRowsWithEditAllowed > 0)
            {
                model.RateShopPackageCollection[rowIndex].Weight = weight;
                model.RateShopPackageCollection[rowIndex].IsEmptyRow = false;
            }

            this.Dispatcher.Invoke(new Action(() =>
            {
                CalculateTotal();
            }));

            timer.Enabled = true;
        }

        private bool DoWeightFromScale()
        {
            if (timer == null || model.RateShopPackageCollection.Count < 1)
            {
                LogHelper.LogMessage("timer == null || model.RateShopPackageCollection.Count < 1", "", "DoWeightFromScale");
                return false;
            }

            var numRowsWithEditAllowed = model.RateShopPackageCollection.Count(r => r.IsInputControlEnabled);

            if (numRowsWithEditAllowed == 0)
            {
                return false;
            }
            else if (RateShopActiveRow.IsManualWeight)
            {
                LogHelper.LogMessage("RateShopActiveRow.IsManualWeight: No need to get scale weight", "", "DoWeightFromScale");
                return false;
            }
            else if (!isWeightFromScale)
            {
                LogHelper.LogMessage("! isWeightFromScale", "", "DoWeightFromScale");
                return false;
            }
            else if (columnIndex != 0)
            {
                LogHelper.LogMessage($"columnIndex != 0, Row, Col: {rowIndex}, {columnIndex}", "", "DoWeightFromScale");
                return false;
            }

            return true;
        }

        private int IdenticalWeightsCount(Queue<string> seriesOfWeights, string weight)
        {
            seriesOfWeights.Enqueue(weight);
            return seriesOfWeights.Count(w => w == weight);
        }

        public void Dispose()
        {
            if (timer != null)
            {
                timer.Elapsed -= Timer_Elapsed;
                timer.Stop();
                timer.Close();
                timer.Enabled = false;
                timer.Dispose();
                timer = null;
            }

            model.RateShopPackageCollection = null;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            Dispose();
            base.OnClosing(e);
        }
    }
}

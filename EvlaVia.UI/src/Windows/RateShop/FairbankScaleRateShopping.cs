/*
 * Polls a USB HID scale every half second and writes its reading into the first package of the
 * rate-shopping model while the window is open. Each tick disables the timer, and
 * GetWeightFromScale opens the device, parses one report through GetWeight and closes it; the tick
 * then re-enables the timer. Closing the window runs Dispose, which releases the timer and nulls
 * the package collection, so the tick handler checks both again after reading.
 */
using EvlaVia.CarrierApi.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Models;
using EvlaVia.UI.Windows.Workstation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;



namespace EvlaVia.UI.Windows.RateShop
{
    public class FairbankScaleRateShopping : RateShoppingWorkStationWindow
    {
        /// <summary>
        /// Null once Dispose has run; the tick handler treats null as a signal to stop.
        /// </summary>
        private System.Timers.Timer timer;

        public FairbankScaleRateShopping(Configuration.Entities.ShipRequest _shipRequest, string orderNumber, List<ServiceModel> excludeServices) : base(_shipRequest, orderNumber, excludeServices)
        {
            // Polling starts at construction; with no synchronizing object set, Elapsed is raised
            // on a thread-pool thread.
            timer = new System.Timers.Timer();
            timer.Interval = 500;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (timer == null || model.RateShopPackageCollection == null)
                return;

            if (model.RateShopPackageCollection.Count < 1)
                return;

            // Disabled so ticks cannot overlap while a read waits up to 250 ms.
            timer.Enabled = false;
            string weight;
            try
            {
                weight = GetWeightFromScale();
            }
            catch (Exception)
            {
                // A failed read just resumes polling, unless Dispose has already cleared the
                // timer.
                if (timer != null)
                    timer.Enabled = true;
                return;
            }
         
            // Checked again because the window may have closed during the read.
            if (timer == null || model.RateShopPackageCollection == null)
                return;

            if (model.RateShopPackageCollection.Count < 1)
                return;

            // Only the first package is updated; a missing scale or an unstable reading writes an
            // empty string here.
            model.RateShopPackageCollection[0].Weight = weight;
            timer.Enabled = true;
        }

        private string GetWeightFromScale()
        {
            // Only the first matching device is used; finding none leaves weight null, giving an
            // empty string.
            HidLibrary.HidDevice scale = HidLibrary.HidDevices.Enumerate(2919, new int[] { 21854 }).FirstOrDefault();

            decimal? weight = null;
            if ((scale is object) && scale.IsConnected)
            {
                scale.OpenDevice();
                try
                {
                    GetWeight(scale, out weight, out bool? isStable);
                    // An unstable reading is dropped rather than shown.
                    if (isStable is object && !(bool)isStable)
                        weight = null;
                }
                finally
                {
                    scale.CloseDevice();
                }
            }

            if (weight == null)
                return "";
            else
                return weight.ToString();
        }

        private void GetWeight(HidLibrary.HidDevice scale, out decimal? weight, out bool? isStable)
        {
            weight = null;
            isStable = false;

            if (scale.IsConnected)
            {
                var data = scale.Read(250);
                // Bytes 4 and 5 give a signed 16-bit raw value, scaled by ten to the power of byte
                // 3 read as signed; for example, raw 1234 with byte 3 = 0xFE gives 12.34.
                weight = BitConverter.ToInt16(new byte[] { data.Data[4], data.Data[5] }, 0) * Convert.ToDecimal(Math.Pow(10d, (sbyte)data.Data[3]));
                // Byte 2 selects a factor: code 3 multiplies by 2.2 and code 11 by 0.0625, while
                // code 12 and unlisted codes keep the value; for example, 16 under code 11 becomes
                // 1.
                switch (Convert.ToInt16(data.Data[2]))
                {
                    case 3:
                        {
                            weight = weight * 2.2m;
                            break;
                        }

                    case 11:
                        {
                            weight = weight * 0.0625m;
                            break;
                        }

                    case 12:
                        {
                            break;
                        }
                }

                // The reading counts as stable only when byte 1 equals 4.
                isStable = data.Data[1] == 4;
            }
        }

        private string InitializeWeight()
        {
            // Without a configured scale name, the device is not queried.
            if (string.IsNullOrEmpty(Config.SystemSetup.DeviceSetup.ScaleSetup.ScaleName))
                return "";
            else
                return GetWeightFromScale();
        }

        /// <summary>
        /// The null check lets this run more than once; nulling the collection makes any tick still
        /// in flight return without writing.
        /// </summary>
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

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            Dispose();
            base.OnClosing(e);
        }
    }
}

/*
 * Polls a HID scale every 500 ms and writes the weight it reads into the first package of the
 * rate-shopping window. Each tick pauses the timer, opens the first device matching the vendor and
 * product ids set in the constructor, and reads one report. The raw value is scaled and
 * unit-converted, and becomes an empty string when no device is found or the reading is unstable.
 * Closing the window disposes the timer and nulls the package collection, which each tick checks
 * before and after the read.
 */
using EvlaVia.CarrierApi.Models;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.UI.Windows.Workstation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows;

namespace EvlaVia.UI.Windows.RateShop
{
    public class HIDScaleRateShopping : RateShoppingWorkStationWindow
    {
        private Timer timer;

        private int vendorId;
        private int productId;

        public HIDScaleRateShopping(HIDScale hidScale, ShipRequest _shipRequest, string orderNumber, List<ServiceModel> excludeServices) : base(_shipRequest, orderNumber, excludeServices)
        {
            if(hidScale == HIDScale.Edlund)
            {
                vendorId = 2919;
                productId = 21854;
            }
            else if(hidScale == HIDScale.Optima)
            {
                vendorId = 3768;
                productId = 61440;
            }

            timer = new Timer();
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

            // Disabling the timer keeps ticks from overlapping while the device read blocks.
            timer.Enabled = false;

            string weight;
            try
            {
                weight = GetWeightFromScale();
            }
            catch (Exception)
            {
                if (timer != null)
                    timer.Enabled = true;
                return;
            }

            // Checked again because Dispose can run on the window thread while the read is in
            // progress.
            if (timer == null || model.RateShopPackageCollection == null)
                return;

            if (model.RateShopPackageCollection.Count < 1)
                return;

            // An empty string from an absent scale or an unstable reading replaces any weight
            // already shown.
            model.RateShopPackageCollection[0].Weight = weight;

            timer.Enabled = true;
        }

        private string GetWeightFromScale()
        {
            decimal? weight = null;

            var hidDevice = HidLibrary.HidDevices.Enumerate(vendorId, productId).FirstOrDefault();
            if (hidDevice != null && hidDevice.IsConnected)
            {
                hidDevice.OpenDevice();
                try
                {
                    GetWeight(hidDevice, out weight, out bool? isStable);

                    // GetWeight always assigns isStable, so Value never throws here.
                    if(isStable.Value == false)
                        weight = null;
                }
                finally
                {
                    hidDevice.CloseDevice();
                }
            }

            if (weight == null)
                return "";

            return weight.ToString(); ;
        }

        private void GetWeight(HidLibrary.HidDevice scale, out decimal? weight, out bool? isStable)
        {
            weight = null;
            isStable = false;

            if (scale.IsConnected)
            {
                // Waits up to 250 ms for a report.
                HidLibrary.HidDeviceData hidData = scale.Read(250);
                     
                // Bytes 4 and 5 form a 16-bit value in BitConverter's byte order, and byte 3 is a
                // signed power of ten. For example, bytes E8 03 give 1000, and an exponent byte of
                // FE (-2) turns that into 10.
                weight = BitConverter.ToInt16(new[] { hidData.Data[4], hidData.Data[5] }, 0) * Convert.ToDecimal(Math.Pow(10, (SByte)hidData.Data[3]));

                var weightUnitOfMeasure = Convert.ToInt16(hidData.Data[2]);
                // Codes other than the three listed leave the value unconverted, as 12 does. Code
                // 11 turns 32 into 2, and code 3 turns 10 into 22.
                switch (weightUnitOfMeasure)
                {
                    case 12:
                        break;
                    case 11:
                        weight = weight * 0.0625m;
                        break;
                    case 3:
                        weight = weight * 2.2m;
                        break;
                }

                // scale stable - flag
                isStable = (hidData.Data[1] == 4);                
            }
        }

        public void Dispose()
        {
            if(timer != null)
            {
                timer.Elapsed -= Timer_Elapsed;
                timer.Stop();
                timer.Close();
                timer.Enabled = false;
                timer.Dispose();
                timer = null;
            }

            // With the collection null, any tick still running returns before writing a weight.
            model.RateShopPackageCollection = null;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            Dispose();

            base.OnClosing(e);
        }
    }
}

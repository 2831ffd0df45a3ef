// Stand-in for HidLibrary's device list (the package is not served here, and no HID scale is attached): the
// members EvlaVia's HID scale windows call. It finds no device, so the windows read no weight.
using System.Collections.Generic;
using System.Linq;

namespace HidLibrary
{
    public static class HidDevices
    {
        /// <summary>The attached HID devices of this vendor and these products: none here.</summary>
        public static IEnumerable<HidDevice> Enumerate(int vendorId, params int[] productIds)
        {
            return Enumerable.Empty<HidDevice>();
        }
    }

    /// <summary>An attached HID device; the stand-in never creates one.</summary>
    public class HidDevice
    {
        public bool IsConnected { get; private set; }

        public void OpenDevice()
        {
        }

        public void CloseDevice()
        {
        }

        /// <summary>Reads one input report, waiting at most the timeout in milliseconds.</summary>
        public HidDeviceData Read(int timeout)
        {
            return new HidDeviceData(new byte[0]);
        }
    }

    /// <summary>One input report.</summary>
    public class HidDeviceData
    {
        public HidDeviceData(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }
    }
}

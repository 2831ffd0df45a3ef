/*
 * Supplies the scale's serial port parameters as typed values, converting the stored text on each
 * read and writing ToString output back. The port name, the numbers and the enum values each carry
 * a fallback text that is handed to the store. The integer getters use int.Parse and the enum
 * getters use Enum.Parse, so stored text that cannot be read throws instead of falling back.
 */
using System.IO.Ports;

namespace EvlaVia.Configuration.SystemSetup.DeviceSetup
{
    public class SerialPortScaleSetup
    {
        private string PortNamePropName = "SystemSetupScaleSetupSerialPortName";
        public string PortName
        {
            get => Config.GetKeyValue(PortNamePropName, "COM5");
            set => Config.SetKeyValue(PortNamePropName, value);
        }

        private string BaudRatePropName = "SystemSetupScaleSetupSerialBaudRate";
        public int BaudRate
        {
            get
            {
                var val = Config.GetKeyValue(BaudRatePropName, "9600");
                // Only null or empty text yields 0; text such as "96O0", or a value above
                // int.MaxValue, makes int.Parse throw FormatException or OverflowException, which
                // reaches the caller.
                if (!string.IsNullOrEmpty(val))
                {
                    return int.Parse(val);
                }
                return 0;
            }
            set => Config.SetKeyValue(BaudRatePropName, value.ToString());
        }

        private string ParityPropName = "SystemSetupScaleSetupSerialParity";
        public Parity Parity
        {
            get
            {
                var val = Config.GetKeyValue(ParityPropName, "None");
                // Parsing ignores case, so "even" and "Even" both give Parity.Even; a numeric
                // string such as "2" also parses, and a name that matches no member throws
                // ArgumentException.
                return (Parity)System.Enum.Parse(typeof(Parity), val, true);
            }
            set => Config.SetKeyValue(ParityPropName, value.ToString());
        }

        private string StopBitsPropName = "SystemSetupScaleSetupSerialStopBits";
        public StopBits StopBits
        {
            get
            {
                // The fallback "One" parses to the StopBits.One member, under the same
                // case-insensitive rules as Parity.
                var val = Config.GetKeyValue(StopBitsPropName, "One");
                return (StopBits)System.Enum.Parse(typeof(StopBits), val, true);
            }
            set => Config.SetKeyValue(StopBitsPropName, value.ToString());
        }

        private string DataBitsPropName = "SystemSetupScaleSetupSerialDataBits";
        public int DataBits
        {
            get
            {
                // The same path as BaudRate: empty gives 0, and anything else must be a valid int
                // or int.Parse throws.
                var val = Config.GetKeyValue(DataBitsPropName, "8");
                if (!string.IsNullOrEmpty(val))
                {
                    return int.Parse(val);
                }
                return 0;
            }
            set => Config.SetKeyValue(DataBitsPropName, value.ToString());
        }

        private string HandshakePropName = "SystemSetupScaleSetupSerialHandshake";
        public Handshake Handshake
        {
            get
            {
                var val = Config.GetKeyValue(HandshakePropName, "None");
                return (Handshake)System.Enum.Parse(typeof(Handshake), val, true);
            }
            set => Config.SetKeyValue(HandshakePropName, value.ToString());
        }

        private string ReadTimeoutPropName = "SystemSetupScaleSetupSerialReadTimeout";
        public int ReadTimeout
        {
            get
            {
                // The fallbacks here and in WriteTimeout are 2000 and 500; both go through the
                // same path as BaudRate, where empty means 0 and anything else goes to int.Parse.
                var val = Config.GetKeyValue(ReadTimeoutPropName, "2000");
                if (!string.IsNullOrEmpty(val))
                {
                    return int.Parse(val);
                }
                return 0;
            }
            set => Config.SetKeyValue(ReadTimeoutPropName, value.ToString());
        }

        private string WriteTimeoutPropName = "SystemSetupScaleSetupSerialWriteTimeout";
        public int WriteTimeout
        {
            get
            {
                var val = Config.GetKeyValue(WriteTimeoutPropName, "500");
                if (!string.IsNullOrEmpty(val))
                {
                    return int.Parse(val);
                }
                return 0;
            }
            set => Config.SetKeyValue(WriteTimeoutPropName, value.ToString());
        }

    }
}

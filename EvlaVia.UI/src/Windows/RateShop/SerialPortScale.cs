/*
 * Reads a weight from a serial scale and checks whether a scale port can be opened.
 * GetWeightFromScale takes the port name and baud rate from resource mappings, falling back to
 * COM5 and 9600, and the other line settings from Config. It opens the port, sends "P", reads one
 * line and hands it to ParseWeight, which returns pounds as a string. The two IsConnected
 * overloads only open and close a port: one uses caller-given settings, the other uses Config
 * settings with up to three attempts. Each method closes the port it opened and logs failures
 * instead of throwing.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.EvlaViaDB;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using System;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace EvlaVia.UI.Windows.RateShop
{
    public class SerialPortScale
    {
        /// <summary>
        /// Returns an empty string on any failure: no response, a timeout, an unparsable or
        /// negative reading, or an exception while configuring or opening the port.
        /// </summary>
        internal string GetWeightFromScale()
        {
            string weight = string.Empty;
            SerialPort serialPort = null;
            try
            {
                EvlaViaResourceRepository repository = new EvlaViaResourceRepository();
                string Port = "COM5";
                EvlaViaResourceMapping resourceMapping = repository.GetResourceMappingByConfigFieldName("Port");
                if (resourceMapping != null)
                {
                    Port = resourceMapping.ResourceValue;
                }
                int BaudRate = 9600;
                resourceMapping = repository.GetResourceMappingByConfigFieldName("BaudRate");
                if (resourceMapping != null)
                {
                    // A non-numeric BaudRate value throws here and lands in the outer catch, so
                    // the call returns an empty string.
                    BaudRate = Convert.ToInt32(resourceMapping.ResourceValue);
                }
                //apply Serial Port: All settings from Configuration
                Parity Parity = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.Parity;
                StopBits StopBits = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.StopBits;
                int DataBits = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.DataBits;
                Handshake Handshake = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.Handshake;
                int ReadTimeout = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.ReadTimeout;
                int WriteTimeout = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.WriteTimeout;
                serialPort = new SerialPort(Port, BaudRate, Parity, DataBits, StopBits);
                serialPort.Handshake = Handshake;
                serialPort.ReadTimeout = ReadTimeout;
                serialPort.WriteTimeout = WriteTimeout;
                serialPort.Open();
                //send Or-write command 
                serialPort.WriteLine("P");
                string response = "";
                try
                {
                    // ReadLine blocks until a full line arrives or ReadTimeout elapses.
                    response = serialPort.ReadLine();
                    if (string.IsNullOrEmpty(response))
                    {
                        LogHelper.LogMessage("Scale response is null or empty", "", "GetWeightFromScale");
                        return string.Empty;
                    }
                }
                catch (TimeoutException ex)
                {
                    // After a timeout the method goes on with the empty response, which
                    // ParseWeight turns into an empty string.
                    LogHelper.LogMessage("No response from scale (TimeoutException): " + ex.ToString(), "", "GetWeightFromScale");
                }
                weight = ParseWeight(response);
            }
            catch (Exception exp)
            {
                LogHelper.LogMessage("Error: " + exp.ToString(), "", "GetWeightFromScale");
                return string.Empty;
            }
            finally
            {
                // Runs on every exit, including the early returns above, so the port is not left
                // open for the next caller.
                if (serialPort != null && serialPort.IsOpen)
                {
                    serialPort.Close();
                }
            }
            return weight;
        }

        /// <summary>
        /// Parses the scale response; converts oz to lb
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private string ParseWeight(string response)
        {
            response = response.Trim();
            bool isOZ = response.ToUpper().Contains("OZ");
            // Takes the first number in the reply, with optional sign and decimal part, and treats
            // it as ounces if "OZ" appears anywhere in any case; e.g. " 40.0 oz " gives 40.0 / 16
            // = 2.5, returned as "2.5", while "5.256 LB" gives "5.26".
            if (decimal.TryParse(Regex.Match(response, @"-?\d+(\.\d+)?").Value, out decimal val))
            {
                // Negative readings are logged and rejected rather than converted.
                if (val < 0)
                {
                    LogHelper.LogMessage("Scale returned negative weight: " + val.ToString(), "", "ParseWeight");
                    return string.Empty;
                }
                if (isOZ)
                {
                    val = val / 16;
                }
                // The "#.##" format drops trailing zeros, so 2.50 becomes "2.5" and 3.00 becomes
                // "3".
                return Math.Round(val, 2).ToString("#.##");
            }
            // A reply with no number, including an empty one, gives an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Checks whether the port can be opened with the given settings.
        /// </summary>
        internal bool IsConnected(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits,
            Handshake handshake, int readTimeout, int writeTimeout)
        {
            // Reports only whether Open succeeds with the given settings; no data is exchanged,
            // and the finally block closes the port again.
            bool isConnected = false;
            SerialPort serialPort = null;
            try
            {
                serialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                serialPort.Handshake = handshake;
                serialPort.ReadTimeout = readTimeout;
                serialPort.WriteTimeout = writeTimeout;
                serialPort.Open();
                isConnected = true;
            }
            catch (Exception exp)
            {
                LogHelper.LogMessage("Error: " + exp.ToString(), "", "IsConnected");
            }
            finally
            {
                if (serialPort != null && serialPort.IsOpen)
                {
                    serialPort.Close();
                }
            }
            return isConnected;
        }

        /// <summary>
        /// Retry Port Connection for maximum of 3 times, with a 0.5 sec delay in case of UnauthorizedAccessException
        /// </summary>
        /// <returns></returns>
        internal bool IsConnected()
        {
            // Unlike GetWeightFromScale, this overload reads the port name and baud rate from
            // Config rather than from the resource mappings, so the two can address different
            // ports.
            bool isConnected = false;

            // Try 3 times
            for (int attempt = 0; attempt < 3; attempt++)
            {
                SerialPort serialPort = null;
                try
                {
                    // Get settings from Config
                    string portName = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.PortName;
                    // All settings are read again on each attempt.
                    int baudRate = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.BaudRate;
                    Parity parity = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.Parity;
                    StopBits stopBits = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.StopBits;
                    int dataBits = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.DataBits;
                    Handshake handshake = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.Handshake;
                    int readTimeout = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.ReadTimeout;
                    int writeTimeout = Config.SystemSetup.DeviceSetup.ScaleSetup.serialPortScaleSetup.WriteTimeout;

                    // Returning from inside the using block disposes the port, so a successful
                    // check leaves it closed.
                    using (serialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits))
                    {
                        serialPort.Handshake = handshake;
                        serialPort.ReadTimeout = readTimeout;
                        serialPort.WriteTimeout = writeTimeout;
                        serialPort.Open();
                        // Connection successful
                        return true;
                    }
                }
                catch (UnauthorizedAccessException uex)
                {
                    LogHelper.LogMessage("IsConnected::UnauthorizedAccessException: " + uex.ToString(), "", "IsConnected");
                    // Port is still being released from previous operation
                    // Wait before retrying
                    Thread.Sleep(500);
                    // The 500 ms wait applies only to UnauthorizedAccessException; any other
                    // exception starts the next attempt at once.
                    continue;
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage("IsConnected::Exception: " + ex.ToString(), "", "IsConnected");
                    continue;
                }
                finally
                {
                    if (serialPort != null && serialPort.IsOpen)
                    {
                        serialPort.Close();
                    }
                }
            }

            // Reached only after all three attempts fail, so this returns false.
            return isConnected;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Labels
{
    /// <summary>
    /// Prints a plain address label (ZPL) on the label printer of the printer setup: the ship-from and
    /// ship-to addresses of the carrier's answer and the order of the ship request.
    /// </summary>
    public class AddressLabel
    {
        public void Print(ShipRequest addresses, ShipRequest shipRequest)
        {
            string printerName = Config.SystemSetup.DeviceSetup.PrinterSetup.PrinterName;
            if (string.IsNullOrWhiteSpace(printerName))
            {
                LogHelper.LogMessage("No label printer is set up; the address label is not printed.", "", "AddressLabel.Print");
                return;
            }

            string label = Build(addresses, shipRequest);
            if (!RawPrinterHelper.SendStringToPrinter(printerName, label))
            {
                LogHelper.LogMessage($"The address label could not be sent to printer {printerName}.", "", "AddressLabel.Print");
            }
        }

        internal static string Build(ShipRequest addresses, ShipRequest shipRequest)
        {
            var from = addresses.ShipFrom;
            var to = addresses.ShipTo;
            var lines = new List<string> { "FROM:" };
            if (from != null)
                lines.AddRange(new[] { from.Company, from.Address1, from.Address2, $"{from.City} {from.StateProvinceCounty} {from.PostalCode}".Trim() });
            lines.Add("TO:");
            if (to != null)
                lines.AddRange(new[] { to.Company, to.Attention, to.Address1, to.Address2, $"{to.City} {to.StateProvinceCounty} {to.PostalCode}".Trim(), to.CountryName });
            lines.Add("ORDER: " + shipRequest.ParentOrder?.OrderId);

            var zpl = new StringBuilder("^XA^CI28");
            int y = 30;
            foreach (string line in lines.Where(l => !string.IsNullOrWhiteSpace(l)))
            {
                zpl.Append($"^FO30,{y}^A0N,30,30^FD{line.Replace("^", " ").Replace("~", " ")}^FS");
                y += 40;
            }
            return zpl.Append("^XZ").ToString();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;

namespace EvlaVia.Helpers.Cadacus
{
    /// <summary>The orders and package weights of one Cadacus EDI file.</summary>
    public class CadacusDetail
    {
        public List<string> Orders { get; } = new List<string>();

        public List<string> PackageWeights { get; } = new List<string>();
    }

    /// <summary>
    /// Reads the INI-style ADEIN.* file that the Cadacus packing station drops for Syspro. The code does not tell its
    /// key names: every key starting with "Order" is taken as an order number, every key holding "Weight" as the
    /// weight of one package, in the file's order.
    /// </summary>
    public static class CadacusReader
    {
        public static CadacusDetail GetCadacusDetail(string fileName)
        {
            var detail = new CadacusDetail();
            foreach (string rawLine in File.ReadAllLines(fileName))
            {
                int equals = rawLine.IndexOf('=');
                if (equals <= 0)
                {
                    continue;
                }

                string key = rawLine.Substring(0, equals).Trim();
                string value = rawLine.Substring(equals + 1).Trim();
                if (value.Length == 0)
                {
                    continue;
                }

                if (key.StartsWith("Order", StringComparison.OrdinalIgnoreCase))
                {
                    detail.Orders.Add(value);
                }
                else if (key.IndexOf("Weight", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    detail.PackageWeights.Add(value);
                }
            }
            return detail;
        }
    }
}

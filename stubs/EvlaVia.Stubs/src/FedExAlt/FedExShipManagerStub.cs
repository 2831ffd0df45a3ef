// Stand-in for the FedEx desktop shipping program's folder hand-off (what FedExAltShipper talks to): it takes each
// tagged transaction "*.in" from the IN folder, prices it from its weight and postal codes, and answers with a
// "*.out" of the same name in the OUT folder (a "2" error field when the recipient postal code is missing).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using EvlaVia.Stubs.Carriers;

namespace EvlaVia.Stubs.FedExAlt
{
    public class FedExShipManagerStub : IDisposable
    {
        private static readonly Regex Field = new Regex("(\\d+(?:-\\d+)?),\"([^\"]*)\"");
        private readonly string inFolder;
        private readonly string outFolder;
        private volatile bool running;
        private Thread thread;

        public FedExShipManagerStub(string inFolder, string outFolder)
        {
            this.inFolder = inFolder;
            this.outFolder = outFolder;
        }

        public FedExShipManagerStub Start()
        {
            running = true;
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
            return this;
        }

        private void Loop()
        {
            while (running)
            {
                foreach (string file in Directory.GetFiles(inFolder, "*.in"))
                {
                    string answer = Answer(File.ReadAllText(file));
                    string outFile = Path.Combine(outFolder, Path.GetFileNameWithoutExtension(file));
                    File.WriteAllText(outFile + ".tmp", answer);
                    File.Move(outFile + ".tmp", outFile + ".out");
                    File.Delete(file);
                }
                Thread.Sleep(200);
            }
        }

        /// <summary>The "120" answer to a "020" ship transaction.</summary>
        public static string Answer(string transaction)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Field.Matches(transaction))
            {
                fields[m.Groups[1].Value] = m.Groups[2].Value;
            }

            var answer = new StringBuilder("0,\"120\"");
            if (!fields.TryGetValue("17", out string toPostal) || toPostal.Length == 0)
            {
                return answer.Append("2,\"Recipient postal code is required\"99,\"\"").ToString();
            }

            foreach (string tag in new[] { "11", "12", "13", "14", "15", "16", "17", "18", "50", "2944", "24", "1274", "116", "75", "23", "25" })
            {
                if (fields.TryGetValue(tag, out string value))
                {
                    answer.Append(tag).Append(",\"").Append(value).Append('"');
                }
            }

            fields.TryGetValue("2460", out string weight);
            double pounds = double.Parse(string.IsNullOrEmpty(weight) ? "0" : weight, CultureInfo.InvariantCulture) / 100;
            fields.TryGetValue("9", out string fromPostal);
            decimal list = CarrierStub.Price(9.5m, 0.85m, pounds, CarrierStub.Zone(fromPostal, toPostal));
            decimal net = Math.Round(list * 0.8m, 2);
            answer.Append("34,\"").Append(Cents(list)).Append('"');
            answer.Append("35,\"").Append(Cents(list)).Append('"');
            answer.Append("36,\"").Append(Cents(net)).Append('"');
            answer.Append("37,\"").Append(Cents(net)).Append('"');
            return answer.Append("99,\"\"").ToString();
        }

        private static string Cents(decimal amount) => ((long)(amount * 100)).ToString(CultureInfo.InvariantCulture);

        public void Dispose()
        {
            running = false;
            thread?.Join(1000);
        }
    }
}

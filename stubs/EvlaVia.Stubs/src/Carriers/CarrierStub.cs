// Stand-in plumbing shared by the carrier web API stand-ins: zones from postal codes, rates from weight,
// zone and service, tracking numbers, and label data (a PNG drawn here, or ZPL text) for kept shipments.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace EvlaVia.Stubs.Carriers
{
    public abstract class CarrierStub : StubServer
    {
        private static long sequence = DateTime.UtcNow.Ticks % 1000000;

        /// <summary>Zone 2 to 8 from the distance of the first three digits of two US postal codes; 9 abroad.</summary>
        public static int Zone(string fromPostal, string toPostal, string fromCountry = "US", string toCountry = "US")
        {
            if (!string.Equals(fromCountry ?? "US", toCountry ?? "US", StringComparison.OrdinalIgnoreCase)) return 9;
            int a = Prefix(fromPostal), b = Prefix(toPostal);
            return 2 + Math.Min(6, Math.Abs(a - b) / 100);
        }

        private static int Prefix(string postal)
        {
            var digits = new string((postal ?? "").Where(char.IsDigit).Take(3).ToArray());
            return digits.Length == 0 ? 0 : int.Parse(digits.PadRight(3, '0'));
        }

        /// <summary>Price of one package: a service base, a rate per pound growing with the zone; weights round up to the pound.</summary>
        public static decimal Price(decimal serviceBase, decimal perPound, double weightLb, int zone)
        {
            var pounds = Math.Max(1, (int)Math.Ceiling(weightLb));
            return Math.Round(serviceBase + perPound * pounds * (1 + (zone - 2) * 0.12m), 2);
        }

        /// <summary>Business days in transit by service speed (0 = ground) and zone.</summary>
        public static int TransitDays(int speedDays, int zone) => speedDays > 0 ? speedDays : Math.Max(1, zone - 1);

        public static string NextNumber(string prefix, int digits)
        {
            var n = Interlocked.Increment(ref sequence);
            return prefix + (n % (long)Math.Pow(10, digits)).ToString(new string('0', digits));
        }

        public static byte[] LabelPng(params string[] lines)
        {
            using (var bitmap = new Bitmap(400, 600))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericMonospace, 14))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                graphics.DrawRectangle(Pens.Black, 5, 5, 389, 589);
                for (int i = 0; i < lines.Length; i++)
                    graphics.DrawString(lines[i] ?? "", font, Brushes.Black, 15, 20 + i * 28);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public static string LabelZpl(params string[] lines)
        {
            var zpl = new StringBuilder("^XA^CF0,30");
            for (int i = 0; i < lines.Length; i++)
                zpl.Append($"^FO30,{30 + i * 50}^FD{lines[i]}^FS");
            return zpl.Append("^XZ").ToString();
        }

        /// <summary>Label bytes in the format a request names: ZPL text for ZPL/EPL, else a PNG (PDF and GIF requests get a PNG too).</summary>
        public static byte[] Label(string format, params string[] lines) =>
            format != null && (format.IndexOf("ZPL", StringComparison.OrdinalIgnoreCase) >= 0 || format.IndexOf("EPL", StringComparison.OrdinalIgnoreCase) >= 0)
                ? Encoding.ASCII.GetBytes(LabelZpl(lines))
                : LabelPng(lines);

        /// <summary>The request path without its query and leading slash, and without <paramref name="root"/> when it starts with it.</summary>
        protected static string PathOf(HttpListenerContext ctx, string root = null)
        {
            var path = ctx.Request.Url.AbsolutePath.Trim('/');
            if (root != null && path.StartsWith(root + "/", StringComparison.OrdinalIgnoreCase)) path = path.Substring(root.Length + 1);
            return path;
        }

        protected static string BearerToken(HttpListenerContext ctx)
        {
            var header = ctx.Request.Headers["Authorization"] ?? "";
            var space = header.IndexOf(' ');
            return space < 0 ? "" : header.Substring(space + 1).Trim();
        }

        protected static bool BasicMatches(HttpListenerContext ctx, string user, string password)
        {
            var header = ctx.Request.Headers["Authorization"] ?? "";
            if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return false;
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())) == user + ":" + password; }
            catch (FormatException) { return false; }
        }

        protected static double ToDouble(object value)
        {
            double d;
            return value != null && double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
        }
    }
}

using System.IO;
using System.Text;

namespace EvlaVia.Helpers
{
    /// <summary>A StringWriter whose XML declares UTF-8.</summary>
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }
}

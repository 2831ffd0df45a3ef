using System;
using System.Drawing;
using System.IO;

namespace EvlaVia.Helpers
{
    public static class ImageHelper
    {
        public static string ImageToBase64(string imagePath)
        {
            return Convert.ToBase64String(File.ReadAllBytes(imagePath));
        }

        public static Image Base64ToImage(string base64)
        {
            var stream = new MemoryStream(Convert.FromBase64String(base64));
            return Image.FromStream(stream);
        }
    }
}

using System.IO;

namespace OblaLio.Api.V13
{
    internal static class ImageHelper
    {
        /// <summary>
        /// A null image gives null. The returned stream is left positioned at its end, so it must
        /// be rewound before reading.
        /// </summary>
        public static MemoryStream ToStream(System.Drawing.Image image)
        {
            if (image == null)
                return null;

            var stream = new MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            return stream;
        }

        public static System.Drawing.Image FromStream(MemoryStream stream)
        {
            // A null stream gives null instead of throwing.
            if (stream != null)
                return System.Drawing.Image.FromStream(stream);
            return null;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using Melmedex.Toolkit.Common.Extensions;

namespace Melmedex.Toolkit.Wpf.Extensions.Icon
{
    /// <summary>
    /// Writes an icon or cursor file. The layout is a header, then one directory entry per image,
    /// then each image's PNG bytes at the offset its entry records.
    /// </summary>
    public class IconFile
    {
        /// <summary>
        /// Raw IconFileDirectory structure used to write the beginning of the .ico file
        /// stream.
        /// </summary>
        private IconFileDirectory _header;

        /// <summary>
        /// Gets or sets value indicating type of icon file.
        /// </summary>
        public IconFileType Type
        {
            get { return _header.Type; }
            set { _header.Type = value; }
        }

        /// <summary>
        /// Gets or sets dictionary to manage and create the individual image
        /// raster representations of the icon object.
        /// </summary>
        public Dictionary<Bitmap, Point> Images { get; set; } = new Dictionary<Bitmap, Point>();

        /// <summary>
        /// Constructs a new IconFile object.
        /// </summary>
        public IconFile()
        {
        }

        /// <summary>
        /// Creates a new IconFileEntry for the icon resource.
        /// </summary>
        /// <param name="image">Image to reference in the entry.</param>
        /// <param name="type">File type of the icon resource.</param>
        /// <param name="hotspot">Hotspot location used only for cursor resource.</param>
        /// <param name="offset">Offset for the image raster representation.</param>
        /// <param name="size">Size of image  raster representation.</param>
        /// <returns>IconFileEntry for the image.</returns>
        private static IconFileEntry CreateEntry(Image image, IconFileType type, Point hotspot, int offset, int size)
        {
            // The format keeps width and height in one byte each, with 0 meaning 256. A 256x256
            // image is stored as 0,0 and a 48x48 one as 48,48. For cursors the two parameter
            // fields hold the hotspot. Otherwise Parameter2 holds bits per pixel, which is 32
            // because Write only accepts 32bpp ARGB.
            return new IconFileEntry
            {
                Width = Convert.ToByte(image.Width == 256 ? 0 : image.Width),
                Height = Convert.ToByte(image.Height == 256 ? 0 : image.Height),
                Colors = 0,
                Parameter1 = Convert.ToInt16(type == IconFileType.Cursor ? hotspot.X : 0),
                Parameter2 = Convert.ToInt16(type == IconFileType.Cursor ? hotspot.Y : Image.GetPixelFormatSize(image.PixelFormat)),
                Size = size,
                Offset = offset
            };
        }

        /// <summary>
        /// Creates the array of byte objects necessary for each image raster
        /// representation in the ico file.
        /// </summary>
        /// <param name="image">Image to write to byte array.</param>
        /// <returns>Byte array of image raster representation.</returns>
        private static byte[] CreateImageBuffer(Image image)
        {
            using (var stream = new MemoryStream())
            {
                // The image is saved in its own raw format, and Write accepts only PNG, so every
                // buffer holds PNG data.
                image.Save(stream, image.RawFormat);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Adds a new image to the icon file object with default hotspot.
        /// </summary>
        /// <param name="image">Bitmap image to add to the icon file.</param>
        public void AddImage(Bitmap image)
        {
            // Images is keyed by the Bitmap instance, so adding the same bitmap twice throws
            // ArgumentException.
            Images.Add(image, new Point());
        }

        /// <summary>
        /// Adds a new image to the icon file object with a specified hotspot.
        /// </summary>
        /// <param name="image">Bitmap image to add to the icon file.</param>
        /// <param name="hotspot">Hotspot location of the cursor.  Used only for the
        /// cursor icon file type and ignored in all others.</param>
        public void AddImage(Bitmap image, Point hotspot)
        {
            Images.Add(image, hotspot);
        }

        /// <summary>
        /// Writes the icon file component to a stream.
        /// </summary>
        /// <param name="stream">Stream to write out to.</param>
        public void Write(Stream stream)
        {
            Write(stream, false);
        }

        /// <summary>
        /// Writes the icon file component to a stream.
        /// </summary>
        /// <param name="stream">Stream to write out to.</param>
        /// <param name="leaveOpen">Leaves stream open.</param>
        public void Write(Stream stream, bool leaveOpen)
        {
            const int maxBound = 256;
            // Entries and image data are laid out smallest first, ordered by width and then
            // height.
            var images = Images.Select(i => i.Key).OrderBy(i => i.Width).ThenBy(i => i.Height).ToArray();

            // Validate the input image collection.
            foreach (var image in images)
            {
                // All images are validated before anything is written, so a rejected set leaves
                // the stream untouched.
                if (image.PixelFormat != PixelFormat.Format32bppArgb)
                {
                    throw new InvalidOperationException($"Required pixel format is PixelFormat.{nameof(PixelFormat.Format32bppArgb)}.");
                }

                if (image.RawFormat.Guid != ImageFormat.Png.Guid)
                {
                    throw new InvalidOperationException("Required image format is a portable network graphic (png).");
                }

                if (image.Width > maxBound || image.Height > maxBound)
                {
                    throw new InvalidOperationException($"Dimensions must be less than or equal to {maxBound}x{maxBound}");
                }
            }

            var buffers = new Dictionary<int, byte[]>();
            // Image data starts right after the header and all entries. For three images the first
            // buffer starts at _headerSize + 3 * _entrySize, and each later buffer starts where
            // the previous one ended.
            var offset = _headerSize + _entrySize * images.Count();

            // Disposing the writer closes the stream unless leaveOpen is true.
            using (var binaryWriter = new BinaryWriter(stream, Encoding.UTF8, leaveOpen))
            {
                // Update the header count and write it.
                _header.Count = Convert.ToInt16(images.Count());
                // The header count is a 16-bit field, so Convert.ToInt16 throws on more than 32767
                // images.
                binaryWriter.Write(_header.ToByteArray());

                // Now create and write out the file entries.
                foreach (var image in images)
                {
                    // Create the pixel buffer.
                    var buffer = CreateImageBuffer(image);

                    // Create the file entry and write
                    // it.
                    var entry = CreateEntry(image, Type, Images[image], offset, buffer.Length);
                    binaryWriter.Write(entry.ToByteArray());

                    // Now add the buffer to our dictionary for offset and buffer storage.
                    // We will come back to write these out in order.
                    buffers.Add(offset, buffer);

                    // Update offset.
                    offset += buffer.Length;
                }

                // Write out the buffers.
                foreach (var buffer in buffers)
                {
                    // Offsets are measured from the start of the stream, so the stream must be
                    // seekable and positioned at 0 when Write begins.
                    binaryWriter.BaseStream.Seek(buffer.Key, SeekOrigin.Begin);
                    binaryWriter.Write(buffer.Value);
                }
            }
        }

        // Header byte size of ico file.
        private static readonly int _headerSize = Marshal.SizeOf(typeof(IconFileDirectory));

        // Size of each entry header for ico file.
        private static readonly int _entrySize = Marshal.SizeOf(typeof(IconFileEntry));
    }
}

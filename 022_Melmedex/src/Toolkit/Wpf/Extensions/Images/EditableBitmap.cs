using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Melmedex.Toolkit.Wpf.Extensions.Images
{
    /// <summary>
    /// Editable bitmap (use carefully)
    /// </summary>
    /// <remarks>
    /// After updating the bits in this bitmap, do not forget to update the targetted image source invalidation.
    /// </remarks>
    public sealed class EditableBitmap : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditableBitmap"/> class.
        /// </summary>
        /// <param name="width">Width of the bitmap.</param>
        /// <param name="height">Height of the bitmap.</param>
        public EditableBitmap(int width, int height)
        {
            Width = width;
            Height = height;
            // One int per pixel, stored row by row, so pixel (x, y) sits at index x + y * Width.
            // For example, with Width 10, pixel (3, 2) is at index 23.
            Bits = new int[width * height];
            // The array is pinned so the garbage collector cannot move it while the GDI+ bitmap
            // reads from its address. It must stay pinned until Bitmap is disposed.
            BitsHandle = GCHandle.Alloc(Bits, GCHandleType.Pinned);
            // A stride of width * 4 bytes means rows have no padding, which matches the int array.
            // The bitmap shares this memory, so writes to Bits appear in Bitmap without a copy.
            Bitmap = new Bitmap(width, height, width * 4, PixelFormat.Format32bppArgb, BitsHandle.AddrOfPinnedObject());
        }

        /// <summary>
        /// Gets the wrapped bitmap instance.
        /// </summary>
        public Bitmap Bitmap { get; }

        /// <summary>
        /// Gets bits handle.
        /// </summary>
        private GCHandle BitsHandle { get; }

        /// <summary>
        /// Gets the bitmap bits.
        /// </summary>
        private int[] Bits { get; }

        /// <summary>
        /// Gets if object was disposed or not.
        /// </summary>
        private bool IsDisposed { get; set; }

        /// <summary>
        /// Gets the bitmap height.
        /// </summary>
        private int Height { get; }

        /// <summary>
        /// Gets the bitmap width.
        /// </summary>
        private int Width { get; }

        /// <summary>
        /// Updates a pixel color.
        /// </summary>
        /// <param name="x">Position X</param>
        /// <param name="y">Position Y</param>
        /// <param name="color">Pixel's color.</param>
        public void SetPixel(int x, int y, Color color)
        {
            // X is not checked against Width, so an x past the row lands on the next row. For
            // example, with Width 10, (12, 0) reaches pixel (2, 1). Only an index outside the
            // array throws.
            var index = x + (y * Width);
            var value = color.ToArgb();
            Bits[index] = value;
        }

        /// <summary>
        /// Retrieves color from bit structure in bitmap.
        /// </summary>
        /// <param name="x">Position X</param>
        /// <param name="y">Position Y</param>
        /// <returns>Pixel's color.</returns>
        public Color GetPixel(int x, int y)
        {
            var index = x + (y * Width);
            var color = Color.FromArgb(Bits[index]);
            return color;
        }

        /// <summary>
        /// Disposes allocated structures.
        /// </summary>
        public void Dispose()
        {
            // Already disposed?
            if (IsDisposed)
            {
                return;
            }

            // The flag is set before freeing, so a second call returns early and the handle is
            // never freed twice.
            IsDisposed = true;

            // Dispose native structures.
            Bitmap.Dispose();
            // The bitmap is disposed before the array is unpinned, so it never points at memory
            // that can move.
            BitsHandle.Free();
        }
    }
}

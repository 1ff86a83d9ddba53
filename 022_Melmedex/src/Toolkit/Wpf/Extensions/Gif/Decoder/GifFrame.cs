namespace Melmedex.Toolkit.Wpf.Extensions.Gif.Decoder
{
    /// <summary>
    /// A frame of a decoded GIF file, composed onto the canvas.
    /// </summary>
    internal class GifFrame : IGifFrame
    {
        public GifFrame(byte[] data, int dataStride)
        {
            Data = data;
            DataStride = dataStride;
        }

        public byte[] Data { get; }

        public int DataStride { get; }
    }
}

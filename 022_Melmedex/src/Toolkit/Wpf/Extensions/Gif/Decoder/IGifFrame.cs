namespace Melmedex.Toolkit.Wpf.Extensions.Gif.Decoder
{
    /// <summary>
    /// One frame of a decoded GIF file: the pixels of the whole canvas as Bgra32.
    /// </summary>
    public interface IGifFrame
    {
        byte[] Data { get; }

        /// <summary>
        /// Gets the number of bytes of one row of <see cref="Data"/>.
        /// </summary>
        int DataStride { get; }
    }
}

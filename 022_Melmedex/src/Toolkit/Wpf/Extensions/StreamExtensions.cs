namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System.IO;

    /// <summary>
    /// <see cref="System.IO.Stream"/> extensions.
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// Peeking a byte from a stream.
        /// </summary>
        /// <param name="stream"><see cref="System.IO.Stream"/> to be peeked.</param>
        /// <returns>The peeked byte.</returns>
        public static int PeekByte(this Stream stream)
        {
            // The stream must be seekable, or reading or setting Position throws
            // NotSupportedException. At the end of the stream -1 is returned and the position is
            // left unchanged.
            var position = stream.Position;
            var value = stream.ReadByte();
            stream.Position = position;
            return value;
        }
    }
}

using System.IO;

namespace OblaLio
{
    /// <summary>
    /// Copying between streams, and aborting a stream so that what it wraps is closed without being
    /// completed. A stream type that needs its own abort registers ExtendedMethods for itself in
    /// Extensions.
    /// </summary>
    public static class StreamHelper
    {
        public static readonly ExtensionManager<Stream, ExtendedMethods> Extensions = CreateExtensions();

        private static ExtensionManager<Stream, ExtendedMethods> CreateExtensions()
        {
            ExtensionManager<Stream, ExtendedMethods> extensions = new ExtensionManager<Stream, ExtendedMethods>();
            extensions.AddExtension<Stream>(new ExtendedMethods());
            return extensions;
        }

        /// <summary>
        /// Copies the rest of input, from its current position, to output.
        /// </summary>
        public static void Copy(Stream input, Stream output)
        {
            input.CopyTo(output);
        }

        /// <summary>
        /// Aborts the stream through the extension registered for its type.
        /// </summary>
        public static void Abort(Stream stream)
        {
            Extensions.GetExtension(stream).AbortStream(stream);
        }

        public class ExtendedMethods
        {
            public virtual void AbortStream(Stream stream)
            {
                stream.Close();
            }
        }
    }
}

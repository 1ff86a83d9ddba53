/*
 * Hashes the data passing through a CryptoStream and, when disposed through IDisposable, turns the
 * finished hash into a checksum string. The stream and algorithm fields are kept so the hash can
 * be read after closing. Nulling both fields marks the object as disposed. An extension class
 * registered with StreamHelper lets an abort reach the wrapped stream.
 */
namespace OblaLio
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    internal class ChecksumStream : CryptoStream, IDisposable
    {
        Stream stream;
        HashAlgorithm transform;
        string checksum;

        static ChecksumStream()
        {
            // Runs once per type, so the abort override is registered before any instance is used.
            StreamHelper.Extensions.AddExtension(new ExtendedMethods());
        }

        public ChecksumStream(Stream stream, HashAlgorithm transform, CryptoStreamMode mode)
          : base(stream, transform, mode)
        {
            this.stream = stream;
            this.transform = transform;
        }

        public string Checksum
        {
            get
            {
                // Empty until IDisposable.Dispose has run, and also when disposal came only
                // through the public Dispose or an abort.
                return checksum ?? string.Empty;
            }
        }

        internal static bool ValidateChecksumFormat(string checksum)
        {
            return !string.IsNullOrEmpty(checksum) && checksum.StartsWith("C");
        }

        string FormatChecksum()
        {
            if (IsDisposed)
                return string.Empty;
            // Closing finalizes the hash; transform.Hash is read only after this.
            Close();
            StringBuilder builder = new StringBuilder("C");
            foreach (byte b in transform.Hash)
                builder.Append(b.ToString("x2"));
            return builder.ToString();
        }

        public void Dispose()
        {
            try
            {
                base.Dispose();
            }
            finally
            {
                stream = null;
                transform = null;
            }
        }

        bool IsDisposed
        {
            get
            {
                return stream == null && transform == null;
            }
        }

        void IDisposable.Dispose()
        {
            if (IsDisposed) return;
            try
            {
                // Failures are swallowed so disposal below still happens; the checksum then stays
                // empty.
                checksum = FormatChecksum();
            }
            catch
            {
            }
            Dispose();
        }

        [ExtensionAttribute(typeof(ChecksumStream))]
        class ExtendedMethods : StreamHelper.ExtendedMethods
        {
            public override void AbortStream(Stream stream)
            {
                ChecksumStream chk = stream as ChecksumStream;
                if (chk != null)
                {
                    // Aborts the inner stream directly and then disposes without formatting a
                    // checksum.
                    base.AbortStream(chk.stream);
                    chk.Dispose();
                }
                else
                    base.AbortStream(stream);
            }
        }
    }
}

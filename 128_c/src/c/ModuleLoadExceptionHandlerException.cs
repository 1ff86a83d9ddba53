/*
 * An exception that carries a second, nested exception besides its inner one. ToString prints both
 * in marked blocks, and serialization keeps the nested one.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace c
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : b.ModuleLoadException
    {
        /// <summary>
        /// The placeholders take the type, the message, the inner text and the nested text, in that
        /// order; each block is printed even when it is empty.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n" +
            "--- Start of primary exception ---\n{2}\n" +
            "--- End of primary exception ---\n\n" +
            "--- Start of nested exception ---\n{3}\n" +
            "--- End of nested exception ---\n";

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the value that GetObjectData stores under the same key, so the two keys must
            // stay equal.
            NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; set; }

        public override string ToString()
        {
            // A missing inner or nested exception prints as an empty block rather than being left
            // out.
            string innerExceptionMsg = InnerException != null ? InnerException.ToString() : string.Empty;
            string nestedExceptionMsg = NestedException != null ? NestedException.ToString() : string.Empty;
            return string.Format(formatString, GetType(),
                (Message != null) ? (object)Message : string.Empty,
                (innerExceptionMsg != null) ? (object)innerExceptionMsg : string.Empty,
                (nestedExceptionMsg != null) ? (object)nestedExceptionMsg : string.Empty);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The nested exception is stored with its declared type Exception, which is the type
            // the deserializing constructor asks for.
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
    }
}

using System;
using System.Runtime.Serialization;

namespace d
{
    // An exception that can be distinguished from other .NET
    // exceptions when a module fails to load.
    [Serializable]
    class ModuleLoadException : Exception
    {
        // Constructors required to honor the CLS on exceptions.
        protected ModuleLoadException(SerializationInfo info, 
            StreamingContext context) : base (info, context){}

        /// <summary>
        /// This exception should be thrown when a module fails to load, with the failure that
        /// caused it passed as the inner exception.
        /// </summary>
        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException){}

        public ModuleLoadException(string message) : base(message) {}

        /// <summary>
        /// Message prefix for the case where a second exception is raised while the first load
        /// failure is being handled.
        /// </summary>
        public const string Nested = "A nested exception occurred after " +
            "the primary exception that caused the C++ module to fail to " +
            "load.\n";
    }

    // An exception that carries a nested exception raised while
    // handling the primary exception.
    [Serializable]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        // This stores the nested exception. The nested exception
        // is an exception that occurred within the exception handler
        // for the main exception.

        private Exception m_NestedException;

        public Exception NestedException
        {
            get
            {
                return m_NestedException;
            }
            set
            {
                m_NestedException = value;
            }
        }

        /// <summary>
        /// Arguments are the exception type, the message, the primary exception text and the nested
        /// exception text, each placed in its own delimited block.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n"
            + "--- Start of primary exception ---\n{2}\n"
            + "--- End of primary exception ---\n\n"
            + "--- Start of nested exception ---\n{3}\n"
            + "--- End of nested exception ---\n";

        public override string ToString()
        {
            // A missing inner or nested exception becomes an empty block rather than causing a
            // null reference.
            string innerExceptionString = 
                (this.InnerException == null ? 
                String.Empty : this.InnerException.ToString());

            string nestedExceptionString = 
                (this.m_NestedException == null ? 
                String.Empty : this.m_NestedException.ToString());
            return String.Format(formatString, this.GetType(), 
                (this.Message == null ? String.Empty : this.Message), 
                (innerExceptionString == null ? String.Empty : innerExceptionString), 
                (nestedExceptionString == null ? String.Empty : nestedExceptionString));
        }

        // Standard constructors.
        public ModuleLoadExceptionHandlerException(string message, 
            Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        // Serialization constructor and GetObjectData to honor the CLS on exceptions.
        protected ModuleLoadExceptionHandlerException(SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            // The key "NestedException" must match the one written in GetObjectData, or
            // deserialization throws.
            this.NestedException = 
                (Exception)info.GetValue("NestedException", 
                typeof(Exception));
        }

        [System.Security.SecurityCritical]
        override public void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            // The base data is written first so that the message and the inner exception survive
            // serialization.
            base.GetObjectData(info, context);

            info.AddValue("NestedException", this.NestedException,
                typeof(Exception));
        }
    }
}

/*
 * Defines two serializable exception types: ModuleLoadException, and a subclass that carries a
 * second, nested exception beside the usual inner one. The subclass keeps the nested exception in
 * a field, writes it into SerializationInfo under the key NestedException in GetObjectData and
 * reads it back under that key in its deserializing constructor. Its ToString prints the type,
 * message, inner and nested exceptions between marker lines.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace ab
{
    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }
    }
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders 0 to 3 take the type, message, inner exception text and nested exception
        /// text, in the order ToString fills its array.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private System.Exception nestedException;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // This key must match the one GetObjectData writes, otherwise GetValue cannot find the
            // entry and deserialization fails.
            string text = "NestedException";
            Type typeFromHandle = typeof(System.Exception);
            this.nestedException = (System.Exception)info.GetValue(text, typeFromHandle);
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
        {
            this.nestedException = nestedException;
        }

        public System.Exception NestedException
        {
            get
            {
                return nestedException;
            }
            set
            {
                nestedException = value;
            }
        }

        public override string ToString()
        {
            object[] array = new object[4];
            array[0] = GetType();
            // Null parts become empty strings, so the format still yields all four sections, just
            // empty ones.
            array[1] = ((Message != null) ? Message : string.Empty);
            array[2] = ((InnerException != null) ? InnerException.ToString() : string.Empty);
            array[3] = ((NestedException != null) ? NestedException.ToString() : string.Empty);
            return string.Format(formatString, array);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            Type typeFromHandle = typeof(System.Exception);
            System.Exception value = NestedException;
            // Stored typed as System.Exception, the same type the deserializing constructor asks
            // for when reading it back.
            info.AddValue("NestedException", value, typeFromHandle);
        }
    }
}

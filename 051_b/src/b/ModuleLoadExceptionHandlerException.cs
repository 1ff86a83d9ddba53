/*
 * Extends ModuleLoadException with a second exception carried beside InnerException, and keeps it
 * both through serialization and in ToString output. GetObjectData stores it under the key
 * "NestedException" and the protected constructor reads that key back, so the two strings must
 * match.
 */
#pragma warning disable 0105
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


namespace b
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Slots: {0} is the runtime type, {1} the message, {2} the inner exception text and {3}
        /// the nested exception text, each block framed by start and end marker lines.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        private System.Exception nestedException;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            string name = "NestedException";
            Type type = typeof(System.Exception);
            // GetValue throws SerializationException when the key is absent, so data written
            // without this entry cannot be restored as this type.
            this.NestedException = (System.Exception)info.GetValue(name, type);
            return;
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
        {
            this.NestedException = nestedException;
            return;
        }

        public System.Exception NestedException
        {
            get
            {
                return this.nestedException;
            }
            set
            {
                this.nestedException = value;
                return;
            }
        }

        public override string ToString()
        {
            // A null Message, inner exception or nested exception each becomes an empty string, so
            // the marker lines still print, with nothing between them.
            string innerText = this.InnerException == null ? string.Empty : this.InnerException.ToString();
            string nestedText = this.NestedException == null ? string.Empty : this.NestedException.ToString();
            return string.Format(formatString, new object[] { this.GetType(), this.Message == null ? string.Empty : this.Message, innerText ?? string.Empty, nestedText ?? string.Empty });
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Lets System.Exception store its own fields first. The nested exception is then added
            // under its own key, with System.Exception as its declared type.
            base.GetObjectData(info, context);
            string name = "NestedException";
            System.Exception nested = this.NestedException;
            Type type = typeof(System.Exception);
            info.AddValue(name, (object)nested, type);
            return;
        }
    }
}

/*
 * Exception for a second failure raised while a module load failure was being handled: the primary
 * exception is kept as InnerException and the later one as NestedException. The nested exception
 * travels through serialization under the key NestedException, written by GetObjectData and read
 * back by the protected constructor, so both must use the same name and type. ToString lays out
 * type, message and both exceptions in marked sections.
 */
using System;

namespace f
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        private System.Exception _nestedException;

        /// <summary>
        /// Placeholders: {0} the exception's runtime type, {1} its message, {2} the inner, primary
        /// exception's text, {3} the nested exception's text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
            Type type;
            string name;
            type = typeof(System.Exception);
            name = "NestedException";
            this.NestedException = (System.Exception)info.GetValue(name, type);
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
          : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        public System.Exception NestedException
        {
            get
            {
                return this._nestedException;
            }
            set
            {
                this._nestedException = value;
            }
        }

        public override string ToString()
        {
            object[] formatArgs;
            string nestedText;
            string innerText;
            // A missing inner or nested exception becomes an empty string, so the start and end
            // markers are still printed with nothing between them.
            if (InnerException != null)
            {
                innerText = this.InnerException.ToString();
            }
            else
            {
                innerText = string.Empty;
            }
            if (NestedException != null)
            {
                nestedText = this.NestedException.ToString();
            }
            else
            {
                nestedText = string.Empty;
            }
            formatArgs = new object[4];
            string nestedSection;
            string innerSection;
            string messageText;
            // GetType gives the runtime type, so a subclass shows its own name on the first line.
            Type type = GetType();
            formatArgs[0] = type;
            if (this.Message != null)
            {
                messageText = this.Message;
            }
            else
            {
                messageText = string.Empty;
            }
            formatArgs[1] = messageText;
            if (innerText != null)
            {
                innerSection = innerText;
            }
            else
            {
                innerSection = string.Empty;
            }
            formatArgs[2] = innerSection;
            if (nestedText != null)
            {
                nestedSection = nestedText;
            }
            else
            {
                nestedSection = string.Empty;
            }
            formatArgs[3] = nestedSection;
            return string.Format(formatString, formatArgs);
        }

        [System.Security.SecurityCritical]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            System.Exception exception;
            Type type;
            base.GetObjectData(info, context);
            type = typeof(System.Exception);
            exception = this.NestedException;
            // Stored as System.Exception so the deserializing constructor's GetValue with that
            // same type can read it back.
            info.AddValue("NestedException", exception, type);
        }
    }
}

using System;

namespace f
{
    /// <summary>
    /// Keeps both the primary load failure as InnerException and a later handler failure as
    /// NestedException.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        private System.Exception _nestedException;

        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
            Type type;
            string name;
            type = typeof(System.Exception);
            name = "NestedException";
            // Reads the nested exception under the same key GetObjectData writes; the two keys
            // must match or deserialization fails.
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

        /// <summary>
        /// Null inner, nested or message become empty strings, so the format never receives null
        /// and both sections always print.
        /// </summary>
        public override string ToString()
        {
            object[] objArray;
            string str2;
            string str3;
            if (InnerException != null)
            {
                str3 = this.InnerException.ToString();
            }
            else
            {
                str3 = string.Empty;
            }
            if (NestedException != null)
            {
                str2 = this.NestedException.ToString();
            }
            else
            {
                str2 = string.Empty;
            }
            objArray = new object[4];
            string str;
            string str4;
            string str5;
            Type type = GetType();
            objArray[0] = type;
            if (this.Message != null)
            {
                str5 = this.Message;
            }
            else
            {
                str5 = string.Empty;
            }
            objArray[1] = str5;
            if (str3 != null)
            {
                str4 = str3;
            }
            else
            {
                str4 = string.Empty;
            }
            objArray[2] = str4;
            if (str2 != null)
            {
                str = str2;
            }
            else
            {
                str = string.Empty;
            }
            objArray[3] = str;
            return string.Format(formatString, objArray);
        }

        [System.Security.SecurityCritical]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            System.Exception exception;
            Type type;
            base.GetObjectData(info, context);
            type = typeof(System.Exception);
            exception = this.NestedException;
            // Saved as System.Exception so the deserializing constructor can read it back with
            // that type.
            info.AddValue("NestedException", exception, type);
        }
    }
}

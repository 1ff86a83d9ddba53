/*
 * Serializable exception whose constructors pass message, inner exception or serialization data to
 * System.Exception unchanged. The Nested constant holds fixed message text about a further
 * exception that followed the primary one while the module was loading.
 */
using System;

namespace f
{
    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
        }

        public ModuleLoadException(string message, System.Exception innerException)
          : base(message, innerException)
        {
        }

        public ModuleLoadException(string message)
          : base(message)
        {
        }
    }
}

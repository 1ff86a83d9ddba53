/*
 * Serializable exception whose three constructors only forward to System.Exception.
 * ModuleLoadExceptionHandlerException derives from it to add a second exception.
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
    internal class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Being a public const, this text is copied into every assembly that reads it, so changing
        /// it means rebuilding those assemblies.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            return;
        }

        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)
        {
            return;
        }

        public ModuleLoadException(string message) : base(message)
        {
            return;
        }
    }
}

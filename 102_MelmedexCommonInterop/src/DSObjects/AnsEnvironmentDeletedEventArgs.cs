/*
 * Wraps a COM event-arguments class in a managed subclass whose unmanaged object is created
 * through MiniCom instead of standard COM activation.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("70ac59fe-f128-4a08-ab21-a3b71ab4ef89")]
    public class AnsEnvironmentDeletedEventArgs : _AnsEnvironmentDeletedEventArgsClass
    {
        static AnsEnvironmentDeletedEventArgs()
        {
            // The runtime accepts this registration only from the class's static constructor, so
            // it is in place before the first instance is built.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsEnvironmentDeletedEventArgs), IntPtr.Zero);
        }

        public AnsEnvironmentDeletedEventArgs()
        {
        }
    }
}

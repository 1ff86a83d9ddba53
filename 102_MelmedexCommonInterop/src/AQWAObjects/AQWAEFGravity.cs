using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// strongly typed coclass wrapper class
    /// </summary>
    [Guid("22ba386e-c025-4d1e-8786-d4a319f9bf05")]
    public class AQWAEFGravity : _AQWAEFGravityClass
    {
        static AQWAEFGravity()
        {
            // Registration must happen in the static constructor, once per class, before any
            // instance exists.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// NOTE: This function is used by the framework only.
        /// Call the default constructor to create the object.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The object comes from the host component system, not the system registry.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AQWAEFGravity), IntPtr.Zero);
        }
        public AQWAEFGravity()
        {
        }
    }
}

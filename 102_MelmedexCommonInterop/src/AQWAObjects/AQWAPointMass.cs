using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// strongly typed coclass wrapper class
    /// </summary>
    [Guid("bb1049b2-4531-4631-814f-592de3f58e0c")]
    public class AQWAPointMass : _AQWAPointMassClass
    {
        static AQWAPointMass()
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
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AQWAPointMass), IntPtr.Zero);
        }
        public AQWAPointMass()
        {
        }
    }
}

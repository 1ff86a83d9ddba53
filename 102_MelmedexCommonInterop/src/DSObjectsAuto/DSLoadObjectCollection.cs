/*
 * Wraps a COM coclass so that constructing the managed object gets its unmanaged instance from
 * MiniCom.AnsCoCreateInstance, through a callback registered once when the type is first
 * initialized.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [Guid("a5ef7a60-dafe-47df-a2fb-317000f69fe1")]
    public class DSLoadObjectCollection : _DSLoadObjectCollectionClass
    {
        static DSLoadObjectCollection()
        {
            // The runtime requires this registration inside the static constructor, before any
            // instance exists, so each later construction goes through the callback.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSLoadObjectCollection), IntPtr.Zero);
        }

        public DSLoadObjectCollection()
        {
        }
    }
}

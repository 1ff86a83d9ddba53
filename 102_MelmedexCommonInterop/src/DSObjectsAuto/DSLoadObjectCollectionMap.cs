/*
 * Wraps a COM coclass so that each new managed instance gets its unmanaged object from
 * MiniCom.AnsCoCreateInstance, using a creation callback registered in the static constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [Guid("a0005a9c-a9c6-4619-a069-98d88dd31188")]
    public class DSLoadObjectCollectionMap : _DSLoadObjectCollectionMapClass
    {
        static DSLoadObjectCollectionMap()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Returns the unmanaged object pointer that the runtime attaches to the managed
            // instance being constructed.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSLoadObjectCollectionMap), IntPtr.Zero);
        }

        public DSLoadObjectCollectionMap()
        {
        }
    }
}

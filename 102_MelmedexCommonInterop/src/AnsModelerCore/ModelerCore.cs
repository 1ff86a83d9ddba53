/*
 * Supplies the unmanaged object behind each new ModelerCore through a creation callback, which the
 * static constructor registers before any instance is built.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.AnsModelerCore
{
    //
    //An internal helper class for creating a CoClass directly.
    //
    [Guid("576fcbca-b264-41c9-b676-218d261b7b4b")]
    public class ModelerCore : _ModelerCoreClass
    {
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ModelerCore), IntPtr.Zero);
        }

        static ModelerCore()
        {
            // ExtensibleClassFactory accepts this call only from the static constructor of the
            // class that extends the COM type.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new
                System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        public ModelerCore() :
            base()
        {
        }
    }
}

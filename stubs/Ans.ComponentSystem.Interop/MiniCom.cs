// Stand-in for Ans.ComponentSystem.Interop.MiniCom, the simulation suite's component system (a host that is not
// here). It starts and stops like the real one, but has no native classes to create: creating one fails as COM
// does when a class is not registered.
using System;
using System.Runtime.InteropServices;

namespace Ans.ComponentSystem.Interop
{
    public static class MiniCom
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        /// <summary>Starts the component system for the calling thread; returns an HRESULT.</summary>
        public static uint AnsCoInitialize(IntPtr reserved)
        {
            return 0;
        }

        /// <summary>Stops the component system for the calling thread; returns an HRESULT.</summary>
        public static uint AnsCoUninitialize()
        {
            return 0;
        }

        /// <summary>Creates the native object behind the interop class <paramref name="type"/> and returns its
        /// IUnknown. No native class is registered here.</summary>
        public static IntPtr AnsCoCreateInstance(Type type, IntPtr outer)
        {
            throw new COMException("Class not registered: " + type.FullName + " {" + type.GUID + "}", REGDB_E_CLASSNOTREG);
        }

        /// <summary>Creates the class <paramref name="clsid"/> and gives its interface <paramref name="iid"/>; returns an
        /// HRESULT. No native class is registered here: it answers REGDB_E_CLASSNOTREG and a null pointer.</summary>
        public static uint AnsCoCreateInstance(Guid clsid, object outer, uint clsContext, Guid iid, out IntPtr ppv)
        {
            ppv = IntPtr.Zero;
            return unchecked((uint)REGDB_E_CLASSNOTREG);
        }
    }
}

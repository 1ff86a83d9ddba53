// Stand-in for Melviren.ComponentSystem.Interop.MiniCom, the simulation suite's component system (a host that is not
// here) under its later name. It has no native classes to create: creating one fails as COM does when a class is
// not registered.
using System;
using System.Runtime.InteropServices;

namespace Melviren.ComponentSystem.Interop
{
    public static class MiniCom
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        /// <summary>Creates the native object behind the interop class <paramref name="type"/> and returns its
        /// IUnknown. No native class is registered here.</summary>
        public static IntPtr MelvirenCoCreateInstance(Type type, IntPtr outer)
        {
            throw new COMException("Class not registered: " + type.FullName + " {" + type.GUID + "}", REGDB_E_CLASSNOTREG);
        }
    }
}

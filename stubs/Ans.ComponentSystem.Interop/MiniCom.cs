// Stand-in for Ans.ComponentSystem.Interop.MiniCom, the simulation suite's component system (a host that is not
// here). It starts and stops like the real one and creates the suite's classes from their stand-ins in the assembly
// Ans.ComponentSystem.Servers (Servers/): the class whose Guid is the class id asked for, handed out as a COM object
// (its IUnknown, or the interface asked for). A class with no stand-in there fails as COM does when a class is not
// registered. The native ComponentSystem.231 (stubs/ComponentSystem) hands its calls on to these members.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
        /// IUnknown.</summary>
        public static IntPtr AnsCoCreateInstance(Type type, IntPtr outer)
        {
            object instance = CreateClass(type.GUID);
            if (instance == null)
            {
                throw new COMException("Class not registered: " + type.FullName + " {" + type.GUID + "}", REGDB_E_CLASSNOTREG);
            }
            return Marshal.GetIUnknownForObject(instance);
        }

        /// <summary>Creates the class <paramref name="clsid"/> and gives its interface <paramref name="iid"/>; returns an
        /// HRESULT: REGDB_E_CLASSNOTREG and a null pointer for a class that is not registered, E_NOINTERFACE for an
        /// interface the class does not have.</summary>
        public static uint AnsCoCreateInstance(Guid clsid, object outer, uint clsContext, Guid iid, out IntPtr ppv)
        {
            ppv = IntPtr.Zero;
            object instance = CreateClass(clsid);
            if (instance == null)
            {
                return unchecked((uint)REGDB_E_CLASSNOTREG);
            }
            IntPtr unknown = Marshal.GetIUnknownForObject(instance);
            int result = Marshal.QueryInterface(unknown, ref iid, out ppv);
            Marshal.Release(unknown);
            return unchecked((uint)result);
        }

        /// <summary>A new object of the stand-in class registered under <paramref name="clsid"/>, or null. The stand-ins
        /// lie beside this assembly (a program's folder, or an add-in's inside the main program).</summary>
        private static object CreateClass(Guid clsid)
        {
            Assembly servers;
            try
            {
                servers = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(MiniCom).Assembly.Location), "Ans.ComponentSystem.Servers.dll"));
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            Type server = servers.GetTypes().FirstOrDefault(t => t.IsDefined(typeof(GuidAttribute), false) && t.GUID == clsid);
            return server == null ? null : Activator.CreateInstance(server, true);
        }
    }
}

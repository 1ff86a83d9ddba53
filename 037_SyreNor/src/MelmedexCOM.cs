/*
 * Creates a COM object through the Ans component system, using TClass's GUID as the class ID and
 * TInterface's GUID as the requested interface, and returns it as a managed interface.
 */
using System;
using Ans.ComponentSystem.Interop;
using System.Runtime.InteropServices;


using TheReflection = System.Reflection;
using System.Runtime.Remoting.Messaging;

namespace SyreNor
{
    internal static class MelmedexCOM
    {
        public static TInterface CreateInstance<TClass, TInterface>(CLSCTX context)
        {
            object outObject;
            IntPtr outIntPtr;

            Guid clsid = typeof(TClass).GUID;
            Guid IID_IUnknown = typeof(TInterface).GUID;
            uint dwClsContext = (uint)context;

            Marshal.ThrowExceptionForHR((int)MiniCom.AnsCoCreateInstance(clsid, null, dwClsContext, IID_IUnknown, out outIntPtr));

            outObject = Marshal.GetObjectForIUnknown(outIntPtr);
            // The runtime wrapper holds its own reference, so this drops the one the create call
            // returned.
            Marshal.Release(outIntPtr);
            return (TInterface)outObject;
        }
    }
}

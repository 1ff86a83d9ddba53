using System;
using System.Runtime.InteropServices;

using Ans.ComponentSystem.Interop;

namespace SyreNor
{
    /// <summary>
    /// Creates COM objects through the Melmedex activation call instead of the standard COM
    /// activation.
    /// </summary>
    internal static class MelmedexCOM
    {
        public static TInterface CreateInstance<TClass, TInterface>(CLSCTX context)
        {
            IntPtr pObj = IntPtr.Zero;
            // A failing HRESULT throws before the pointer is used, so callers see a COMException.
            Marshal.ThrowExceptionForHR((int)MiniCom.AnsCoCreateInstance(typeof(TClass).GUID, null, (uint)context, typeof(TInterface).GUID, out pObj));
            try
            {
                return (TInterface)Marshal.GetObjectForIUnknown(pObj);
            }
            finally
            {
                Marshal.Release(pObj);
            }
        }
    }
}

/*
 * Creates objects through the native ComponentSystem.231.dll entry points instead of the system
 * COM runtime. CreateInstance takes the class and interface GUIDs from Type.GUID of TClass and
 * TInterface, turns a failing result into an exception, and hands back a runtime callable wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace OblaLio.CyroTra.Utilities
{
    internal static class MelmedexCOMUtilities
    {
        #region COM Interop

        [DllImport("ComponentSystem.231.dll")]
        internal static extern UInt32 AnsCoCreateInstance(
            [In, MarshalAs(UnmanagedType.LPStruct)] Guid rclsid,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter,
            UInt32 dwClsContext,
            [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid,
                           out IntPtr ppv);

        [DllImport("ComponentSystem.231.dll")]
        internal static extern UInt32 AnsCoInitialize(IntPtr pvoid);

        [DllImport("ComponentSystem.231.dll")]
        internal static extern UInt32 AnsCoUninitialize();

        [DllImport("ComponentSystem.231.dll")]
        internal static extern int AnsRegInstallAppend(string fileName, string xmlToWrite, int userAccess);
        #endregion

        public static TInterface CreateInstance<TClass, TInterface>()
        {
            return MelmedexCOMUtilities.CreateInstance<TClass, TInterface>(CLSCTX.INPROC_SERVER);
        }

        public static TInterface CreateInstance<TClass, TInterface>(CLSCTX context)
        {
            IntPtr intPtr;
            // Casting the unsigned result to int makes failure codes negative, so
            // ThrowExceptionForHR throws; it throws before the try, so nothing is released on
            // failure.
            Marshal.ThrowExceptionForHR((int)AnsCoCreateInstance(typeof(TClass).GUID, null, (uint)context, typeof(TInterface).GUID, out intPtr));
            try
            {
                return (TInterface)Marshal.GetObjectForIUnknown(intPtr);
            }
            finally
            {
                // GetObjectForIUnknown adds its own reference, so this drops the one returned by
                // AnsCoCreateInstance.
                Marshal.Release(intPtr);
            }
        }
    }
}

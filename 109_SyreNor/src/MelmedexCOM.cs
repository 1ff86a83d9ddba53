/*
 * Creates COM objects through a native library's activation call, with the class and interface
 * chosen by two type parameters. CreateInstance reads the GUIDs attached to those two types and
 * passes them to AnsCoCreateInstance. A failing HRESULT becomes an exception; otherwise the
 * returned interface pointer is wrapped in a managed object and the raw reference is released.
 */
using System;
using System.Runtime.InteropServices;

namespace SyreNor
{
    static class MelmedexCOM
    {
        //Instantiate an object of a class
        [DllImport("ComponentSystem.193.dll")]
        internal extern static uint AnsCoCreateInstance([In, MarshalAs(UnmanagedType.LPStruct)]Guid rclsid,
                                                        [In, MarshalAs(UnmanagedType.IUnknown)]object pUnkOuter,
                                                        uint dwClsContext,
                                                        [In, MarshalAs(UnmanagedType.LPStruct)]Guid riid,
                                                        out IntPtr ppv);

        //Initialize COM library on the current thread
        [DllImport("ComponentSystem.193.dll")]
        internal extern static uint AnsCoInitialize(IntPtr pvoid);

        //Close down the COM library on the current thread.
        [DllImport("ComponentSystem.193.dll")]
        internal extern static uint AnsCoUninitialize();

        //Utility function for admins to register the component in the registry
        [DllImport("ComponentSystem.193.dll")]
        internal extern static int AnsRegInstallAppend(string fileName,
                                                       string xmlToWrite,
                                                       int userAccess);

        public static TInterface CreateInstance<TClass, TInterface>()
        {
            // Defaults to an in-process server; PluginAddin.Connect passes CLSCTX.ALL instead.
            return CreateInstance<TClass, TInterface>(CLSCTX.INPROC_SERVER);
        }

        public static TInterface CreateInstance<TClass, TInterface>(CLSCTX context)
        {
            IntPtr pObj;
            // ThrowExceptionForHR throws only for failure codes, so pObj is used only after a
            // successful call.
            Marshal.ThrowExceptionForHR((int)AnsCoCreateInstance(typeof(TClass).GUID, // see ClsIdAttribute in TClass
                                                                 null,
                                                                 (uint)context,
                                                                 typeof(TInterface).GUID, // see GuidAttribute in TInterface
                                                                 out pObj));

            try
            {
                return (TInterface)(Marshal.GetObjectForIUnknown(pObj));
            }
            finally
            {
                // GetObjectForIUnknown takes its own reference for the wrapper, so this releases
                // only the reference the native call handed back. Being in finally, it also runs
                // if the cast to TInterface fails.
                Marshal.Release(pObj);
            }
        }
    }
}

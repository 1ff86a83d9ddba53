/*
 * Each of the three classes registers an ExtensibleClassFactory callback in its static
 * constructor, before the first instance exists. On every construction that callback returns what
 * MiniCom.AnsCoCreateInstance gives for the class's own type, called with IntPtr.Zero.
 */
using Melmedex.Common.Interop.MeshingController;
using Ans.ComponentSystem.Interop;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Melmedex.Common.Interop.MeshingController
{
    [Guid("e22c57b7-6e2d-4458-9f19-90f5d3099564")]
    public class MeshingDriver : _MeshingDriverClass
    {
        static MeshingDriver()
        {
            // Only a static constructor may make this call, and only once, or
            // ExtensibleClassFactory throws.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // aggr is not forwarded; the type must stay MeshingDriver for this class.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.MeshingController.MeshingDriver), System.IntPtr.Zero);
        }
    }
    [Guid("ed0520d5-e114-40ba-a3b5-1fa2053d237f")]
    public class ProgressHandler : _ProgressHandlerClass
    {
        static ProgressHandler()
        {
            // An exception here becomes TypeInitializationException, and ProgressHandler stays
            // unusable in this domain.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.MeshingController.ProgressHandler), System.IntPtr.Zero);
        }
    }
    [Guid("f40e151f-bb64-4e00-9f2b-5947dadb6864")]
    public class MeshDefaultAttributes : _MeshDefaultAttributesClass
    {
        static MeshDefaultAttributes()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // Each MeshDefaultAttributes instance gets whatever this call returns as its unmanaged
           // object.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.MeshingController.MeshDefaultAttributes), System.IntPtr.Zero);
        }
    }
}

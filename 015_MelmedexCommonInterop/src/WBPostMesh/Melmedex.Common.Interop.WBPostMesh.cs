/*
 * Eight classes get their unmanaged COM objects from MiniCom.AnsCoCreateInstance. Each class's
 * static constructor registers ClassFactoryCreateObjectDelegate with ExtensibleClassFactory, and
 * the runtime calls it for each new instance's unmanaged part. The method passes the class's own
 * Type to MiniCom and returns the pointer. The classes share no state, and registration always
 * happens before the first construction of each type.
 */
using Ans.ComponentSystem.Interop;
using Melmedex.Common.Interop;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.WBPostMesh
{
    /// <summary>
    /// This Guid becomes MeshBeamSection's Type.GUID and reaches MiniCom through
    /// typeof(MeshBeamSection); it must stay distinct from the other classes' values.
    /// </summary>
    [Guid("AC6B4F56-1901-45ED-948A-94F57FA76E23")]
    public class MeshBeamSection : _MeshBeamSectionClass
    {
        static MeshBeamSection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(MeshBeamSection), IntPtr.Zero);
        }
    }
    
    [Guid("C3867EF7-E715-4950-AE48-26F6B4DEBC34")]
    public class WBMesh : _WBMeshClass
    {
        /// <summary>
        /// The runtime runs this once per type, before the first WBMesh is created, so the callback
        /// exists for every construction.
        /// </summary>
        static WBMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(WBMesh), IntPtr.Zero);
        }
    }
    
    [Guid("B6F1542B-022D-4F4F-A334-23773C881AE4")]
    public class WBExtMesh : _WBExtMeshClass
    {
        static WBExtMesh()
        {
            // ExtensibleClassFactory allows one callback per class and expects the call from the
            // class initializer.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(WBExtMesh), IntPtr.Zero);
        }
    }
    
    [Guid("EB000B3D-AA64-48B8-9F0E-06616911A1EA")]
    public class WBExtMeshContainer : _WBExtMeshContainerClass
    {
        static WBExtMeshContainer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime gives aggr as the outer managed object's IUnknown and uses the returned
        /// IntPtr as the inner unmanaged object's IUnknown.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(WBExtMeshContainer), IntPtr.Zero);
        }
    }
    
    [Guid("D06BCD0F-1F43-431C-BB41-FFE06BBCC0BD")]
    public class WBMeshHelper : _WBMeshHelperClass
    {
        static WBMeshHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // The typeof must name WBMeshHelper itself, since the Type is the only argument that
             // selects the object MiniCom makes.
             return MiniCom.AnsCoCreateInstance(typeof(WBMeshHelper), IntPtr.Zero);
        }
    }
    
    [Guid("26C56311-99A0-48BB-BBF3-BE1EC154DABB")]
    public class WBResultRepository : _WBResultRepositoryClass
    {
        static WBResultRepository()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(WBResultRepository), IntPtr.Zero);
        }
    }
    
    [Guid("08969047-08D0-40CF-8B4D-2146133DE33B")]
    public class WBMeshLocator : _WBMeshLocatorClass
    {
        static WBMeshLocator()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(WBMeshLocator), IntPtr.Zero);
        }
    }

    [Guid("10D2B979-1F83-4566-B267-2FD7487E4B45")]
    public class WBPostSynchronizer : _WBPostSynchronizerClass
    {
        static WBPostSynchronizer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // This runs for each new WBPostSynchronizer, and the returned pointer becomes its
             // unmanaged part.
             return MiniCom.AnsCoCreateInstance(typeof(WBPostSynchronizer), IntPtr.Zero);
        }
    }
}

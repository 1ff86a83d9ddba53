/*
 * Gives fourteen interop classes one shared construction pattern: each carries a GuidAttribute,
 * derives from its underscore-prefixed base class, and registers a creation callback with
 * ExtensibleClassFactory in its static constructor. When a new instance of any of these types is
 * constructed, the runtime calls that callback. The callback asks MiniCom.AnsCoCreateInstance for
 * the unmanaged object of that type and hands back its pointer. The classes share no state. The
 * only ordering the code relies on is that registration happens in the static constructor, before
 * the first instance of the type exists.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// The GuidAttribute fixes Type.GUID for this managed type, so the value stays with the type
    /// whatever its namespace or assembly is called.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1f14a0b4-97e1-4e25-8b4d-893314102604")]
    public class AssemblyMeshingDriver : _AssemblyMeshingDriverClass
    {
        /// <summary>
        /// Runs once per type, before the first instance is created or any static member is used,
        /// so the callback is in place before the runtime ever builds an AssemblyMeshingDriver.
        /// </summary>
        static AssemblyMeshingDriver()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AssemblyMeshingDriver), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("3f54ac30-ed03-400b-920b-c1ec87f80eb3")]
    public class PrimeScaffoldingDriver : _PrimeScaffoldingDriverClass
    {
        static PrimeScaffoldingDriver()
        {
            // The runtime expects this registration from the type's static initializer; moving it
            // into an instance constructor or a helper method would leave new objects without this
            // creation path.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PrimeScaffoldingDriver), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("38ad5f05-e745-4d53-986c-4bea32dce582")]
    public class PrimeSlicingDriver : _PrimeSlicingDriverClass
    {
        static PrimeSlicingDriver()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        /// <summary>
        /// Called by the runtime while a new PrimeSlicingDriver is being constructed; the pointer
        /// it returns is taken as the unmanaged object that the managed instance then wraps.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PrimeSlicingDriver), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("a185fc22-e4b1-4c80-8b3c-f8171b41b62c")]
    public class PrimeMeshEditDriver : _PrimeMeshEditDriverClass
    {
        static PrimeMeshEditDriver()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passes the class's own type, as every class in this file does. A block copied from
            // elsewhere that kept another class's name would build new instances of this type from
            // that other type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PrimeMeshEditDriver), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("1256a274-ca7d-4b14-af13-95aa837de7fa")]
    public class FractureMeshingDriver : _FractureMeshingDriverClass
    {
        static FractureMeshingDriver()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        /// <summary>
        /// aggr is the IUnknown of the managed object under construction; it is not passed on, and
        /// IntPtr.Zero goes to AnsCoCreateInstance as the second argument instead.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FractureMeshingDriver), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("f8f2a0ae-631d-4365-9726-69b0c0771626")]
    public class PinchCreationDriver : _PinchCreationDriverClass
    {
        static PinchCreationDriver()
        {
            // The registration applies to the type whose static initializer makes the call, which
            // is why each class here repeats it rather than sharing one helper.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PinchCreationDriver), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("e70380e0-a764-4f08-be81-27b55d7f28ba")]
    public class MeshingAttributes : _MeshingAttributesClass
    {
        static MeshingAttributes()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The result of AnsCoCreateInstance is returned as is, so the runtime receives exactly
            // the pointer produced for the MeshingAttributes type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshingAttributes), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("56bc5922-ad2d-4083-affd-b20d3cc19448")]
    public class MeshingProgress : _MeshingProgressClass
    {
        /// <summary>
        /// The first construction of a MeshingProgress runs this constructor. The runtime then
        /// calls ClassFactoryCreateObjectDelegate for that object and for each later one.
        /// </summary>
        static MeshingProgress()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshingProgress), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("60e28108-0baa-49b8-a764-eac627edd60e")]
    public class PostMeshConnections : _PostMeshConnectionsClass
    {
        static PostMeshConnections()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        /// <summary>
        /// Kept private and static because the runtime reaches it only through the delegate
        /// registered above, never by name.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PostMeshConnections), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("cc734c41-132c-45ba-8c13-8e36757454c5")]
    public class AssemblyDisplayMeshModProvider : _AssemblyDisplayMeshModProviderClass
    {
        static AssemblyDisplayMeshModProvider()
        {
            // The ObjectCreationDelegate built here refers to a static method, so the registration
            // does not depend on any instance being alive.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AssemblyDisplayMeshModProvider), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("e5cacbc8-de92-4034-ad80-bb85febe347b")]
    public class PartDisplayMeshModProvider : _PartDisplayMeshModProviderClass
    {
        static PartDisplayMeshModProvider()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The type passed is PartDisplayMeshModProvider, the same class that carries the
            // GuidAttribute above.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PartDisplayMeshModProvider), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("4ca69a3f-2dc1-4c62-a6da-babe427baa3b")]
    public class MeshProgressDisplayProvider : _MeshProgressDisplayProviderClass
    {
        /// <summary>
        /// Creating an instance or touching a static member runs this first, so no other code in
        /// the type executes before registration.
        /// </summary>
        static MeshProgressDisplayProvider()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshProgressDisplayProvider), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("1f3f0270-611e-49ee-9741-3aa7f7e373fc")]
    public class MeshMessageTranslationService : _MeshMessageTranslationServiceClass
    {
        static MeshMessageTranslationService()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        /// <summary>
        /// The signature must match ObjectCreationDelegate: it takes the aggregator pointer and
        /// returns the IUnknown pointer of the unmanaged object as an IntPtr.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshMessageTranslationService), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    [System.Runtime.InteropServices.GuidAttribute("cf1077d2-6140-462a-8fe0-51c2b1995217")]
    public class SolverMeshingIO : _SolverMeshingIOClass
    {
        static SolverMeshingIO()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Same creation call as the other classes in this file, differing only in naming
            // SolverMeshingIO as the type to create.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(SolverMeshingIO), System.IntPtr.Zero);
        }
    }
}

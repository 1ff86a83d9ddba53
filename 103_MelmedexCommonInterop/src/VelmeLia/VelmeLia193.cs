/*
 * Declares twelve managed classes that take their unmanaged objects from the component system
 * instead of default activation. Each class pairs a Guid with a static constructor that registers
 * ClassFactoryCreateObjectDelegate through ExtensibleClassFactory. When an instance is built, the
 * runtime invokes that delegate, which forwards the class's own type to
 * MiniCom.AnsCoCreateInstance and returns the resulting pointer. Registration happens once per
 * type on first use; after that, only the callback runs for each new object.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// The Guid identifies AnsTopoListPair to the runtime and must differ from the identifiers of
    /// the other classes here.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("bcd6deb1-acc9-400d-ae7f-199a2aed0ea8")]
    public class AnsTopoListPair : _AnsTopoListPairClass
    {
        /// <summary>
        /// The static constructor is the only place the callback is registered, so every
        /// AnsTopoListPair instance relies on this having run first.
        /// </summary>
        static AnsTopoListPair()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // The pointer returned here becomes the unmanaged object backing the new
            // AnsTopoListPair.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTopoListPair), global::System.IntPtr.Zero);
        }

        public AnsTopoListPair()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("270ed310-4a89-4586-a988-19e7b9f9731b")]
    public class AnsSymmetry : _AnsSymmetryClass
    {
        /// <summary>
        /// Runs once for AnsSymmetry; creating ten instances still registers the callback just
        /// once, while the callback itself runs ten times.
        /// </summary>
        static AnsSymmetry()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsSymmetry), global::System.IntPtr.Zero);
        }

        public AnsSymmetry()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("80fa9a77-08dc-44ed-ac9c-47eeb38acd2a")]
    public class AnsTopoListPairCollection : _AnsTopoListPairCollectionClass
    {
        static AnsTopoListPairCollection()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // typeof(AnsTopoListPairCollection) must name the enclosing class; reusing the
            // AnsTopoListPair line here would request the other component.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTopoListPairCollection), global::System.IntPtr.Zero);
        }

        public AnsTopoListPairCollection()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("a152cd56-80db-46f3-9d70-ae222a1af564")]
    public class AnsInformation : _AnsInformationClass
    {
        static AnsInformation()
        {
            // Wraps the private static method in an ObjectCreationDelegate so the runtime can call
            // it without an AnsInformation instance.
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsInformation), global::System.IntPtr.Zero);
        }

        public AnsInformation()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("1208b826-a8f2-4b83-983f-a59a7166ba4c")]
    public class AnsInformationCollection : _AnsInformationCollectionClass
    {
        static AnsInformationCollection()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsInformationCollection), global::System.IntPtr.Zero);
        }

        /// <summary>
        /// No code in the constructor body; the unmanaged object is supplied through the callback
        /// registered in the static constructor.
        /// </summary>
        public AnsInformationCollection()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("8da11a11-ce1f-4d19-a154-186639353b6f")]
    public class MeshAlgorithm : _MeshAlgorithmClass
    {
        static MeshAlgorithm()
        {
            // An exception here would surface as a TypeInitializationException each time
            // MeshAlgorithm is used later.
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshAlgorithm), global::System.IntPtr.Zero);
        }

        public MeshAlgorithm()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("e0ec93d1-f487-41e2-a99d-7a7d9d70cfaf")]
    public class CoordinateSystem : _CoordinateSystemClass
    {
        static CoordinateSystem()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // Hands back the pointer from AnsCoCreateInstance unchanged; nothing else in this
            // callback inspects or alters it.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CoordinateSystem), global::System.IntPtr.Zero);
        }

        public CoordinateSystem()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("222ab9a9-62e3-40ad-840c-918ac57f437d")]
    public class FilteredBodyMesh : _FilteredBodyMeshClass
    {
        static FilteredBodyMesh()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // The second argument is IntPtr.Zero here, as in every callback in this file.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FilteredBodyMesh), global::System.IntPtr.Zero);
        }

        public FilteredBodyMesh()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("0c8893fb-a47b-4464-82df-48bb622e8b83")]
    public class AnsEventIDArg : _AnsEventIDArgClass
    {
        static AnsEventIDArg()
        {
            // Registers the callback for AnsEventIDArg only; the registrations of the other
            // classes here neither replace nor affect it.
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsEventIDArg), global::System.IntPtr.Zero);
        }

        public AnsEventIDArg()
        {
        }
    }

    /// <summary>
    /// Unlike the other classes here, this base type's name does not follow the class name, but the
    /// pattern below is unchanged.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("90b4969c-60f8-4701-83c2-e203f3aba5e9")]
    public class AnsPoint : _MelvirenPointClass
    {
        static AnsPoint()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // Passes typeof(AnsPoint), the derived type, not its base type.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsPoint), global::System.IntPtr.Zero);
        }

        public AnsPoint()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("8a1a41eb-e496-42e8-8322-e6a249054b82")]
    public class AnsNamedReferenceCollColl : _AnsNamedReferenceCollCollClass
    {
        static AnsNamedReferenceCollColl()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // The static method returns the unmanaged object for AnsNamedReferenceCollColl; it is
            // private and reached only through the registered delegate.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsNamedReferenceCollColl), global::System.IntPtr.Zero);
        }

        public AnsNamedReferenceCollColl()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("d03c163d-359f-45a5-ac04-1c9b0ef6699c")]
    public class AnsNamedReferenceColl : _AnsNamedReferenceCollClass
    {
        static AnsNamedReferenceColl()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsNamedReferenceColl), global::System.IntPtr.Zero);
        }

        /// <summary>
        /// Creating an AnsNamedReferenceColl first triggers the static constructor if it has not
        /// yet run, then the runtime calls the callback.
        /// </summary>
        public AnsNamedReferenceColl()
        {
        }
    }
}

/*
 * Wraps a further set of COM classes the same way: each class carries a GUID, extends an imported
 * _...Class base, and registers a callback with ExtensibleClassFactory in its static constructor.
 * That callback returns the pointer from MiniCom.AnsCoCreateInstance for its own type with a zero
 * second argument, so creating any of these wrappers with new gets its unmanaged object through
 * that call.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    using System;
    using System.Runtime.InteropServices;
    using Ans.ComponentSystem.Interop;


    /// <summary>
    /// AssemblyMesh, PartMesh and BodyMesh each register a callback in their own static
    /// constructors, and each passes only its own type.
    /// </summary>
    [Guid("f0933bb8-c4d2-4a22-9598-571cae136593")]
    public class AssemblyMesh
    : _AssemblyMeshClass
    {
        static AssemblyMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this for each new instance and uses the returned IntPtr as that
        /// instance's unmanaged object.
        /// </summary>
        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AssemblyMesh), System.IntPtr.Zero);
        }

    };

    [Guid("f20b76a8-0f56-403d-8e94-79f91d6092da")]
    public class PartMesh
    : _PartMeshClass
    {
        static PartMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(PartMesh), System.IntPtr.Zero);
        }

    };

    [Guid("7f6ba84f-dd98-4442-ad7a-e74396481f2b")]
    public class BodyMesh
    : _BodyMeshClass
    {
        static BodyMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(BodyMesh), System.IntPtr.Zero);
        }

    };

    [Guid("270fe616-0b75-4748-a232-60803f7362f8")]
    public class IndependentMesh
    : _IndependentMeshClass
    {
        static IndependentMesh()
        {
            // The factory accepts registration only inside the static constructor; doing it in an
            // instance constructor would come too late for the first instance.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(IndependentMesh), System.IntPtr.Zero);
        }

    };

    [Guid("df3aaf66-37b3-45fa-a5e7-db0b147563d2")]
    public class AnsMeshCOM
    : _AnsMeshCOMClass
    {
        static AnsMeshCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsMeshCOM), System.IntPtr.Zero);
        }

    };

    [Guid("5597c748-287e-4f6d-ae69-494ee7707bee")]
    public class MimeLixonentCOM
    : _MimeLixonentCOMClass
    {
        static MimeLixonentCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // typeof(MimeLixonentCOM) matches the enclosing class, which keeps this wrapper tied
            // to an unmanaged object for its own type.
            return MiniCom.AnsCoCreateInstance(typeof(MimeLixonentCOM), System.IntPtr.Zero);
        }

    };

    [Guid("2e94fd67-9cf5-477e-bdb1-ec52dbad1949")]
    public class MimeLixonentCollection
    : _MimeLixonentCollectionClass
    {
        static MimeLixonentCollection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MimeLixonentCollection), System.IntPtr.Zero);
        }

    };

    /// <summary>
    /// Longs and Floats follow the same pattern; everything beyond construction comes from their
    /// base classes, not from here.
    /// </summary>
    [Guid("0ced4025-c5cf-4a09-9d08-607ee7566183")]
    public class Longs
    : _LongsClass
    {
        static Longs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // System.IntPtr.Zero is the second argument here, as in every other callback in both
            // files.
            return MiniCom.AnsCoCreateInstance(typeof(Longs), System.IntPtr.Zero);
        }

    };

    [Guid("a490425d-a05e-435c-b4ee-fd85c08fe2ad")]
    public class Floats
    : _FloatsClass
    {
        static Floats()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(Floats), System.IntPtr.Zero);
        }

    };

    [Guid("db553f2f-72e0-41ff-9770-c9fae4129fe0")]
    public class AnsMeshControlCOM
    : _AnsMeshControlCOMClass
    {
        /// <summary>
        /// Each static constructor runs only once, so concurrent first uses of AnsMeshControlCOM
        /// still register just one callback.
        /// </summary>
        static AnsMeshControlCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsMeshControlCOM), System.IntPtr.Zero);
        }

    };

    [Guid("8d1877bc-f493-48f4-9236-82cc461489bc")]
    public class AnsMeshControlColl
    : _AnsMeshControlCollClass
    {
        static AnsMeshControlColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // This is the last wrapper in the namespace; adding another needs a new GUID, a
            // matching base class, and a static constructor plus a callback that passes the new
            // type.
            return MiniCom.AnsCoCreateInstance(typeof(AnsMeshControlColl), System.IntPtr.Zero);
        }

    };

}

/*
 * The same pattern of a static constructor and callback is repeated for the classes in this
 * namespace. Constructing any of them makes the runtime run the static constructor once, which
 * registers ClassFactoryCreateObjectDelegate with ExtensibleClassFactory. The runtime then calls
 * that delegate to get the unmanaged object, and the delegate returns what
 * MiniCom.AnsCoCreateInstance yields for the class's own Type. Each class differs only in its
 * GUID, base class and the Type it passes.
 */
namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The GUID gives this managed class its own Type.GUID; every class in this namespace uses a
    /// different value.
    /// </summary>
    [System.Runtime.InteropServices.Guid("efdc1b8f-6aa1-4c8e-bc9a-5a5d08fcf776")]
    public class IGMBE : _IGMBEClass
    {
        // Static constructor to register creation callback.
        static IGMBE()
        {
            // Registration must happen in the static constructor and only once per type; the
            // runtime's once-only static constructor satisfies both.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof(IGMBE) is the only part that changes between callbacks here; a copied class
            // must update it to its own type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(IGMBE), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("d004dc9d-1f29-4c6f-a09a-b601751d77a9")]
    public class IGTranslator : _IGTranslatorClass
    {
        // Static constructor to register creation callback.
        static IGTranslator()
        {
            // Because the runtime runs the static constructor before the first instance, the
            // callback is registered before IGTranslator first needs its unmanaged object.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The pointer returned here is used as the unmanaged object behind the IGTranslator
            // being constructed.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(IGTranslator), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("11377194-a0fe-4ac2-8984-c62f830c3c46")]
    public class IGDomainWriter : _IGDomainWriterClass
    {
        // Static constructor to register creation callback.
        static IGDomainWriter()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The aggr value the runtime supplies is not used; only typeof(IGDomainWriter) and
            // IntPtr.Zero go to the creation call.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(IGDomainWriter), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("d128af88-8c93-4c9a-b453-2d36fb41e4eb")]
    public class IGRegionMesh : _IGRegionMeshClass
    {
        // Static constructor to register creation callback.
        static IGRegionMesh()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Each construction of IGRegionMesh triggers one call to this method and one call to
            // MiniCom.AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(IGRegionMesh), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("01e4a454-a7cd-4732-9e02-f65e35bdcb73")]
    public class IGIcemToExternalGeometryAndMesh : _IGIcemToExternalGeometryAndMeshClass
    {
        // Static constructor to register creation callback.
        static IGIcemToExternalGeometryAndMesh()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The derived Type is what gets passed, so the request names
            // IGIcemToExternalGeometryAndMesh rather than its base class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(IGIcemToExternalGeometryAndMesh), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("8c945be0-297e-4dd0-a3e5-68bf8e8feca7")]
    public class IcemWBMeshService : _IcemWBMeshServiceClass
    {
        // Static constructor to register creation callback.
        static IcemWBMeshService()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // An exception from this call stops construction, so no IcemWBMeshService instance
            // reaches the caller.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(IcemWBMeshService), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("c8aa3213-3741-4ffa-81d7-fcc865684494")]
    public class IGAssemblyMesh : _IGAssemblyMeshClass
    {
        // Static constructor to register creation callback.
        static IGAssemblyMesh()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The IntPtr is returned unchanged, with no reference counting in this method.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(IGAssemblyMesh), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("7c23ec46-58c2-48d7-9c70-5fb0f70c6bd5")]
    public class IcemHexaBlocking : _IcemHexaBlockingClass
    {
        // Static constructor to register creation callback.
        static IcemHexaBlocking()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // As in the sibling callbacks, the second argument is fixed at IntPtr.Zero.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(IcemHexaBlocking), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("2d5c45b1-d15c-4529-8424-065f842d4fee")]
    public class AnsBlockingServer : _AnsBlockingServerClass
    {
        // Static constructor to register creation callback.
        static AnsBlockingServer()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // AnsBlockingServer is the last class in this namespace and follows the same steps as
            // the ones above.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBlockingServer), System.IntPtr.Zero);
        }
    }
}

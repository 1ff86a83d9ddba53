/*
 * The classes in this namespace give the runtime a creation callback through
 * ExtensibleClassFactory, each in its own static constructor. The first use of a class runs that
 * constructor once, and from then on every `new` makes the runtime call
 * ClassFactoryCreateObjectDelegate to obtain the unmanaged object. The delegate forwards only the
 * class's own Type and IntPtr.Zero to MiniCom.AnsCoCreateInstance and returns its pointer
 * unchanged. The classes share no fields, so each depends only on its own registration.
 */
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    /// <summary>
    /// This GUID is AddinObj's Type.GUID and must stay unique among these classes, since a
    /// duplicate would make two types report the same identity.
    /// </summary>
    [System.Runtime.InteropServices.Guid("41717c05-8a72-4168-8783-91700b74c31f")]
    public class AddinObj : _AddinObjClass
    {
        // Static constructor to register creation callback.
        static AddinObj()
        {
            // Only a static constructor may make this call for a type extending an imported COM
            // class, and only once; moving it elsewhere would fail at run time.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passing typeof(AddinObj) ties the request to this class; a copied class that kept
            // this line would request AddinObj instead of itself.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AddinObj), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("4e751c9f-f8ee-4ddf-9f09-97b43806b362")]
    public class WB2Handler : _WB2HandlerClass
    {
        // Static constructor to register creation callback.
        static WB2Handler()
        {
            // The callback is registered before the first WB2Handler is built, because the static
            // constructor runs before any instance exists.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The result is the unmanaged object the runtime wraps for the new WB2Handler; this
            // method does not inspect it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WB2Handler), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("599938e5-bb08-4116-8157-8637c240119e")]
    public class ParaMeshAssembly : _ParaMeshAssemblyClass
    {
        // Static constructor to register creation callback.
        static ParaMeshAssembly()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Every ParaMeshAssembly construction calls this method once, so each instance gets
            // the pointer from its own call.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParaMeshAssembly), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("76ce6378-4764-4116-889c-26bc03a4458e")]
    public class ParaMeshGfx : _ParaMeshGfxClass
    {
        // Static constructor to register creation callback.
        static ParaMeshGfx()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The aggr argument, the managed object's own pointer, is not forwarded; IntPtr.Zero
            // goes in its place.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParaMeshGfx), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("fdd5e38b-c995-4a5d-acad-f9e5073d86d2")]
    public class ParaMeshMessages : _ParaMeshMessagesClass
    {
        // Static constructor to register creation callback.
        static ParaMeshMessages()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // ParaMeshMessages differs from its siblings only in the Type named here, its GUID and
            // its base class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParaMeshMessages), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("cdcd755a-b51b-4a9d-94fc-6d311f44d5bb")]
    public class DeleteEventArgs : _DeleteEventArgsClass
    {
        // Static constructor to register creation callback.
        static DeleteEventArgs()
        {
            // Concurrent first uses of DeleteEventArgs still register once, since the runtime
            // serializes static constructor execution.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The call requests DeleteEventArgs itself, not its base class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DeleteEventArgs), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("980a3d98-8dea-4dbb-b400-829234bf5ed2")]
    public class ModelChangedEventArgs : _ModelChangedEventArgsClass
    {
        // Static constructor to register creation callback.
        static ModelChangedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // An exception thrown here surfaces during construction of ModelChangedEventArgs, and
            // no instance is returned.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelChangedEventArgs), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("ad7962a1-2899-46cf-80ae-942cffae65cd")]
    public class ParameterCreatedEventArgs : _ParameterCreatedEventArgsClass
    {
        // Static constructor to register creation callback.
        static ParameterCreatedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // ParameterCreatedEventArgs, ParameterDeletedEventArgs, ParameterLinkedEventArgs and
            // ParameterUnlinkedEventArgs each pass their own Type, which keeps these similar
            // classes apart.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterCreatedEventArgs), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("03fb50ab-851f-4199-a350-5aa3b5ef6362")]
    public class ParameterDeletedEventArgs : _ParameterDeletedEventArgsClass
    {
        // Static constructor to register creation callback.
        static ParameterDeletedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passing a sibling's type here would still compile, so this argument needs checking
            // whenever the class is copied or renamed.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterDeletedEventArgs), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("81665f46-23b6-4011-9054-af19806f2d9e")]
    public class ParameterLinkedEventArgs : _ParameterLinkedEventArgsClass
    {
        // Static constructor to register creation callback.
        static ParameterLinkedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The returned IntPtr goes back to the runtime unchanged; this method adds no
            // reference counting.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterLinkedEventArgs), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("cc62d6ec-1c96-48c5-bd9b-66f74387ca36")]
    public class ParameterUnlinkedEventArgs : _ParameterUnlinkedEventArgsClass
    {
        // Static constructor to register creation callback.
        static ParameterUnlinkedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // As in the sibling callbacks, only the Type and IntPtr.Zero reach
            // MiniCom.AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterUnlinkedEventArgs), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("f6fdc715-9069-483e-b752-be8fc24ed342")]
    public class ProgressUpdatedEventArgs : _ProgressUpdatedEventArgsClass
    {
        // Static constructor to register creation callback.
        static ProgressUpdatedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // ProgressUpdatedEventArgs uses the same creation path as the other event argument
            // classes here.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProgressUpdatedEventArgs), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("284ecb8d-ef9a-42cd-8f2e-6b0395040716")]
    public class RequestACLEReleaseEventArgs : _RequestACLEReleaseEventArgsClass
    {
        // Static constructor to register creation callback.
        static RequestACLEReleaseEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // RequestACLEReleaseEventArgs is named as it stands, and this call requests exactly
            // that type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(RequestACLEReleaseEventArgs), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("529d6e4f-e90c-421e-bf66-0fea71f15163")]
    public class ParaMeshLegacyParameter : _ParaMeshLegacyParameterClass
    {
        // Static constructor to register creation callback.
        static ParaMeshLegacyParameter()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // ParaMeshLegacyParameter is the last class here and follows the same steps as those
            // above.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParaMeshLegacyParameter), System.IntPtr.Zero);
        }
    }
}

/*
 * Each class here derives from an interop base class and gives the runtime a creation callback
 * through ExtensibleClassFactory. When code constructs one of these classes, the runtime first
 * runs the static constructor, which registers the callback. It then calls the callback to get the
 * unmanaged object behind the new instance, and the callback returns whatever
 * MiniCom.AnsCoCreateInstance yields for the class's own Type. The classes share no fields; they
 * differ only in GUID, base class and the Type they pass.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    /// <summary>
    /// The GUID becomes Type.GUID for this class, so it is the identity that COM interop and any
    /// lookup keyed on type GUID see; every class in this namespace carries a distinct value.
    /// </summary>
    [System.Runtime.InteropServices.Guid("b93744e7-3e99-411c-9d85-e66380ed6d0a")]
    public class AnsUINTColl : _AnsUINTCollClass
    {
        // Static constructor to register creation callback.
        static AnsUINTColl()
        {
            // ExtensibleClassFactory accepts this registration only from the static constructor of
            // a class extending an imported COM type, and only once per type; the runtime running
            // a static constructor once per type keeps both rules.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The runtime passes aggr, the new managed object's own pointer, but this call
            // receives IntPtr.Zero as its second argument; the pointer returned becomes the
            // unmanaged part of the instance being built.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsUINTColl), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("44cb8cd0-d5c9-4c86-a941-995ee36ba6fb")]
    public class AnsVARIANTColl : _AnsVARIANTCollClass
    {
        // Static constructor to register creation callback.
        static AnsVARIANTColl()
        {
            // The static constructor runs before the first instance is created, so the callback is
            // already registered when the runtime asks for that instance's unmanaged object.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof(AnsVARIANTColl) is the only argument that differs from the sibling classes; a
            // class copied from this one must change it, or its callback would request the
            // sibling's type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVARIANTColl), System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    /// This GUID is set on the managed subclass, so it is independent of whatever GUID the base
    /// class carries; changing it changes how this type is identified.
    /// </summary>
    [System.Runtime.InteropServices.Guid("bd6b2406-d5d3-4108-b885-83795bad990e")]
    public class AnsIDispColl : _AnsIDispCollClass
    {
        // Static constructor to register creation callback.
        static AnsIDispColl()
        {
            // The registration replaces the runtime's default way of creating the base class's
            // unmanaged object with ClassFactoryCreateObjectDelegate below.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The runtime calls this once for each constructed AnsIDispColl and keeps whatever
            // pointer MiniCom.AnsCoCreateInstance returns, without this code checking or changing
            // it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsIDispColl), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("a2eef3b3-a13f-4b56-8a8b-a6450bc54101")]
    public class AnsBoundingBox : _AnsBoundingBoxClass
    {
        // Static constructor to register creation callback.
        static AnsBoundingBox()
        {
            // Moving this registration into an instance constructor or a helper method would break
            // it, since the factory requires it to run during the class's static initialization.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The callback is private and static, so the only way in is through the delegate that
            // the static constructor hands to the runtime.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoundingBox), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("81d1c3ff-3677-4a9b-8b0e-ee90376c1c95")]
    public class AnsTensor : _AnsTensorClass
    {
        // Static constructor to register creation callback.
        static AnsTensor()
        {
            // The runtime keeps the delegate built here for the type, so the private method it
            // points at must keep the ObjectCreationDelegate signature of one IntPtr in and one
            // IntPtr out.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The argument is the derived type, AnsTensor, not its base class, so
            // MiniCom.AnsCoCreateInstance is handed the managed type the caller asked for.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTensor), System.IntPtr.Zero);
        }
    }
    
    /// <summary>
    /// Two classes with the same GUID would report the same Type.GUID, so a new class needs a value
    /// of its own rather than one copied from here.
    /// </summary>
    [System.Runtime.InteropServices.Guid("752d6bc9-e05c-4b3c-a394-8bdf3901002e")]
    public class AnsCancelEventArgs : _AnsCancelEventArgsClass
    {
        // Static constructor to register creation callback.
        static AnsCancelEventArgs()
        {
            // A second registration for the same type fails; the static constructor runs once per
            // type in an application domain, so this line executes exactly once.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Even though aggr is given to this method, only the Type and IntPtr.Zero reach
            // MiniCom.AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCancelEventArgs), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("981eaf12-b494-482e-a3f3-8d753076bf5a")]
    public class AnsPropertyChangeEventArgs : _AnsPropertyChangeEventArgsClass
    {
        // Static constructor to register creation callback.
        static AnsPropertyChangeEventArgs()
        {
            // Only the first use of AnsPropertyChangeEventArgs, whether new or a static access,
            // triggers this registration; later instances reuse the registered callback.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The IntPtr returned here goes straight back to the runtime as the unmanaged object
            // for the new AnsPropertyChangeEventArgs.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsPropertyChangeEventArgs), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("0932ccb9-505c-4dac-8882-4b4b0c84487f")]
    public class AnsTransform : _AnsTransformClass
    {
        // Static constructor to register creation callback.
        static AnsTransform()
        {
            // The registration binds to this class only; AnsTransformColl below registers its own
            // callback even though the pattern is the same.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // If this call throws, the exception surfaces while the runtime is building the
            // instance, so the new AnsTransform is never handed to its caller.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTransform), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("ed4e05ea-4b1d-41d9-9d17-10c61dbe965f")]
    public class AnsTransformColl : _AnsTransformCollClass
    {
        // Static constructor to register creation callback.
        static AnsTransformColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passing typeof(AnsTransformColl) rather than typeof(AnsTransform) is what keeps the
            // collection class separate from the class above it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTransformColl), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("002fdf03-6157-47bf-a905-d00ca6375c36")]
    public class AnsProgress : _AnsProgressClass
    {
        // Static constructor to register creation callback.
        static AnsProgress()
        {
            // No lock guards this call; the runtime itself runs the static constructor exactly
            // once even when several threads construct AnsProgress at the same time.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Each AnsProgress instance triggers its own call here, so each gets the pointer from
            // a separate MiniCom.AnsCoCreateInstance call.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsProgress), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("6068296d-5ffd-42a1-8ef5-45729d5014d8")]
    public class AnsEnumerator : _AnsEnumeratorClass
    {
        // Static constructor to register creation callback.
        static AnsEnumerator()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The pattern is identical to the other callbacks; only typeof(AnsEnumerator) sets
            // this class apart.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsEnumerator), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("fd06f2c4-6287-49e2-9ae1-bd742e75f5c4")]
    public class AnsEnumerable : _AnsEnumerableClass
    {
        // Static constructor to register creation callback.
        static AnsEnumerable()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The aggr argument is ignored, as in every callback here, and the Type alone tells
            // MiniCom.AnsCoCreateInstance what to build.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsEnumerable), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("12adfc33-ebc7-4bd0-8cdb-773647ff786b")]
    public class AnsWorksheetColumnData : _AnsWorksheetColumnDataClass
    {
        // Static constructor to register creation callback.
        static AnsWorksheetColumnData()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // AnsWorksheetColumnData, AnsWorksheetInitialData, AnsWorksheetData and
            // AnsWorksheetController each pass their own Type, so each is created as its own kind.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetColumnData), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("0f19319a-b237-4224-82db-e1a759c1d36e")]
    public class AnsWorksheetInitialData : _AnsWorksheetInitialDataClass
    {
        // Static constructor to register creation callback.
        static AnsWorksheetInitialData()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Swapping this Type for a sibling's would still compile but would request the
            // sibling's type for an AnsWorksheetInitialData instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetInitialData), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("20533dcd-38db-4a6b-91ac-35454ebaf5e8")]
    public class AnsWorksheetData : _AnsWorksheetDataClass
    {
        // Static constructor to register creation callback.
        static AnsWorksheetData()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The returned IntPtr is passed through unchanged; this method does no reference
            // counting of its own.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetData), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("59c37d4b-ba27-42e2-9470-2bbad71fe308")]
    public class AnsWorksheetController : _AnsWorksheetControllerClass
    {
        // Static constructor to register creation callback.
        static AnsWorksheetController()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // As with the other classes, the outer pointer aggr is not forwarded; the second
            // argument is fixed at IntPtr.Zero.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetController), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("4399e56e-0787-4d1f-a1f8-aabc536f728c")]
    public class AnsSingletonManager : _AnsSingletonManagerClass
    {
        // Static constructor to register creation callback.
        static AnsSingletonManager()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Like every class here, AnsSingletonManager gets its unmanaged object through this
            // callback; the code itself holds no shared instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsSingletonManager), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("7608f26b-5bde-4a6f-805f-16f1526c8277")]
    public class AnsPropertyBag : _AnsPropertyBagClass
    {
        // Static constructor to register creation callback.
        static AnsPropertyBag()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The call names AnsPropertyBag itself, so an instance of it asks for this exact type
            // and not its base class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsPropertyBag), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("0ed27533-fbea-4ed5-aa58-2df146d3cdf6")]
    public class DUMMYACO : _DUMMYACOClass
    {
        // Static constructor to register creation callback.
        static DUMMYACO()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // DUMMYACO follows the same registration and creation steps as every other class in
            // this namespace.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYACO), System.IntPtr.Zero);
        }
    }
}

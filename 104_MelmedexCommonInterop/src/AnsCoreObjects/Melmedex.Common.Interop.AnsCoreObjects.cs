/*
 * Wraps ten COM classes as managed types whose unmanaged objects come from
 * Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance rather than from ordinary COM
 * activation. Every class follows one pattern: its static constructor registers a private callback
 * with ExtensibleClassFactory, and when the public constructor runs, the runtime calls that
 * callback to get the object behind the new instance. The callback passes the class's own Type,
 * which carries the GuidAttribute declared on it, and passes IntPtr.Zero in place of the
 * aggregation pointer it receives. Because registration sits in the static constructor, it always
 * happens before the first instance exists.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// GuidAttribute sets AnsDelegate's Type.GUID, which is what COM sees as this managed type's
    /// identity; each wrapper in the document carries a different value.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("86c5b9ae-07c9-4b20-a37e-43ad4007b0d1")]
    public class AnsDelegate : _AnsDelegateClass
    {
        /// <summary>
        /// ExtensibleClassFactory accepts a registration only from the class's static constructor,
        /// and the runtime runs this constructor once per type, before the first instance, so the
        /// callback is always in place before any object is needed.
        /// </summary>
        static AnsDelegate()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The runtime passes aggr as the outer object's pointer for aggregation; the method does
        /// not use it and sends IntPtr.Zero to AnsCoCreateInstance instead. The pointer it returns
        /// becomes the unmanaged object wrapped by the new instance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsDelegate), System.IntPtr.Zero);
        }
        
        /// <summary>
        /// The body is empty because constructing the COM base class is what makes the runtime
        /// invoke the registered callback.
        /// </summary>
        public AnsDelegate()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("66fc9bdb-d995-44ea-9e3f-1a530617ea38")]
    public class AnsCoordinateSystem : _AnsCoordinateSystemClass
    {
        /// <summary>
        /// A registration covers only the class whose static constructor makes it, so
        /// AnsCoordinateSystem needs its own even though the code matches its neighbours.
        /// </summary>
        static AnsCoordinateSystem()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof must name this class. A wrapper copied from here without changing it
            // would pass another class's Type to AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsCoordinateSystem), System.IntPtr.Zero);
        }
        
        public AnsCoordinateSystem()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("6c25f23a-d459-421c-8509-448a11326635")]
    public class AnsCoordinateSystemColl : _AnsCoordinateSystemCollClass
    {
        static AnsCoordinateSystemColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// Unlike the once-per-type registration above it, this runs once for every
        /// AnsCoordinateSystemColl that is constructed, so each instance gets its own unmanaged
        /// object.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsCoordinateSystemColl), System.IntPtr.Zero);
        }
        
        public AnsCoordinateSystemColl()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("7bc36496-3a50-47c3-85c2-14af7867a6d5")]
    public class AnsTransformableCoordinateSystem : _AnsTransformableCoordinateSystemClass
    {
        static AnsTransformableCoordinateSystem()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// Private and static, the method is reached only through the delegate built in the static
        /// constructor.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsTransformableCoordinateSystem), System.IntPtr.Zero);
        }
        
        public AnsTransformableCoordinateSystem()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("4d808574-59d1-4b24-892f-584c622345af")]
    public class AnsXYZ : _AnsXYZClass
    {
        /// <summary>
        /// Without this registration, the runtime would create the base COM class through its
        /// default activation instead of through MiniCom.
        /// </summary>
        static AnsXYZ()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsXYZ), System.IntPtr.Zero);
        }
        
        public AnsXYZ()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("88a5a56d-fa1e-46cb-bb65-edeb7cefb632")]
    public class AnsUINTUINTPair : _AnsUINTUINTPairClass
    {
        /// <summary>
        /// The runtime runs a static constructor exactly once, even when several threads touch the
        /// type at the same moment, so the callback is never registered twice.
        /// </summary>
        static AnsUINTUINTPair()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsUINTUINTPair), System.IntPtr.Zero);
        }
        
        public AnsUINTUINTPair()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("f9c2d2c7-e8e4-435e-a3ea-21a68f1944cb")]
    public class AnsUINTUINTPairColl : _AnsUINTUINTPairCollClass
    {
        static AnsUINTUINTPairColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The collection type is created by the same route as its element type
            // AnsUINTUINTPair, each with a separate callback and its own Type argument.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsUINTUINTPairColl), System.IntPtr.Zero);
        }
        
        public AnsUINTUINTPairColl()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("a8d529cf-bab1-416f-923b-63c9100af8a1")]
    public class AnsBSTRVARIANTPair : _AnsBSTRVARIANTPairClass
    {
        static AnsBSTRVARIANTPair()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof is written with its full namespace, so it cannot resolve to a same-named
            // type from another namespace.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsBSTRVARIANTPair), System.IntPtr.Zero);
        }
        
        public AnsBSTRVARIANTPair()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("4380473b-b7c5-4223-a980-960a9d057854")]
    public class AnsBSTRVARIANTPairColl : _AnsBSTRVARIANTPairCollClass
    {
        static AnsBSTRVARIANTPairColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsBSTRVARIANTPairColl), System.IntPtr.Zero);
        }
        
        public AnsBSTRVARIANTPairColl()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("570b6200-3ffe-4675-a67d-fbab7261897a")]
    public class AnsXYZColl : _AnsXYZCollClass
    {
        static AnsXYZColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Same route as AnsXYZ: the Type given here decides what AnsCoCreateInstance is asked
            // for, and the incoming aggr is dropped.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsXYZColl), System.IntPtr.Zero);
        }
        
        public AnsXYZColl()
        {
        }
    }
}

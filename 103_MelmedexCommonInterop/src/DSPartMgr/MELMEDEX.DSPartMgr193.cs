/*
 * Declares thirteen managed classes, each tied to a base type and a class identifier, whose
 * instances obtain their unmanaged object from the component system. For every class the path is
 * the same. The first use of the type runs the static constructor, which registers
 * ClassFactoryCreateObjectDelegate with ExtensibleClassFactory. Each later construction makes the
 * runtime call that delegate, which returns the pointer produced by MiniCom.AnsCoCreateInstance
 * for the class's own type. No static state is shared between the classes in this file.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// Sets the class identifier for DSPartMgr; giving the same Guid to another class would leave
    /// two types with one identifier.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("bce7e2ec-c6cc-40d1-a79b-1f2acf2b9283")]
    public class DSPartMgr : _DSPartMgrClass
    {
        static DSPartMgr()
        {
            // The delegate wraps a private static method, so the runtime can call it before any
            // DSPartMgr object exists.
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // Whatever pointer this call returns becomes the unmanaged object for the new
            // DSPartMgr instance.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSPartMgr), global::System.IntPtr.Zero);
        }

        public DSPartMgr()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("f453910b-b861-4e56-a583-6d08a520df94")]
    public class PmAttribute : _PmAttributeClass
    {
        /// <summary>
        /// Example: constructing PmAttribute three times runs this static constructor once and the
        /// creation callback three times.
        /// </summary>
        static PmAttribute()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // Only the type argument differs from the other callbacks in this file; the second
            // argument is IntPtr.Zero in each of them.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmAttribute), global::System.IntPtr.Zero);
        }

        public PmAttribute()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("7eb236f8-d333-4c5b-9847-60fb25a945ba")]
    public class PmAttributeColl : _PmAttributeCollClass
    {
        static PmAttributeColl()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmAttributeColl), global::System.IntPtr.Zero);
        }

        /// <summary>
        /// The constructor body is empty; the object's unmanaged side comes from the registered
        /// callback, not from code here.
        /// </summary>
        public PmAttributeColl()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("e10d7f7e-0b10-4d27-a749-7daaa79fba10")]
    public class PmAttributeCreator : _PmAttributeCreatorClass
    {
        static PmAttributeCreator()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // typeof(PmAttributeCreator) matches the enclosing class; a mismatch would ask
            // AnsCoCreateInstance for a different type.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmAttributeCreator), global::System.IntPtr.Zero);
        }

        public PmAttributeCreator()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("7fc1959f-2267-4223-86e2-11b39f7dae00")]
    public class PmParameter : _PmParameterClass
    {
        /// <summary>
        /// As a static constructor it runs at most once per application domain, and the runtime
        /// serialises it, even if several threads create PmParameter at the same moment.
        /// </summary>
        static PmParameter()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmParameter), global::System.IntPtr.Zero);
        }

        public PmParameter()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("3fd60c67-fab0-4189-ab72-37ace4672a50")]
    public class PmParameterColl : _PmParameterCollClass
    {
        /// <summary>
        /// If this static constructor throws, the runtime reports a TypeInitializationException on
        /// every later use of PmParameterColl, so no instance could be created.
        /// </summary>
        static PmParameterColl()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmParameterColl), global::System.IntPtr.Zero);
        }

        public PmParameterColl()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("f9d03e1f-b7ba-4457-beba-dcb7617ea7ed")]
    public class PmPartColl : _PmPartCollClass
    {
        static PmPartColl()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Reached only through the delegate built in the static constructor, since the method is
        /// private.
        /// </summary>
        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmPartColl), global::System.IntPtr.Zero);
        }

        public PmPartColl()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("04999453-8130-4819-87a5-0fe2e45592ca")]
    public class PmAssemblyColl : _PmAssemblyCollClass
    {
        /// <summary>
        /// The registration must precede the first construction of PmAssemblyColl; the language
        /// guarantees that by running this static constructor before the instance constructor.
        /// </summary>
        static PmAssemblyColl()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmAssemblyColl), global::System.IntPtr.Zero);
        }

        public PmAssemblyColl()
        {
        }
    }

    /// <summary>
    /// Class identifier for PmPreferenceObject; changing it changes the identity the runtime
    /// reports for this type.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("2de7c429-74ef-4472-bebc-c2400d0db6c8")]
    public class PmPreferenceObject : _PmPreferenceObjectClass
    {
        static PmPreferenceObject()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmPreferenceObject), global::System.IntPtr.Zero);
        }

        public PmPreferenceObject()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("feffd928-430b-4df2-86b1-fac87c45587e")]
    public class DSPlugInMgr : _DSPlugInMgrClass
    {
        static DSPlugInMgr()
        {
            // Registers the callback for DSPlugInMgr alone; the registration in DUMMYDSPlugInMgr's
            // static constructor is separate and does not affect this type.
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSPlugInMgr), global::System.IntPtr.Zero);
        }

        public DSPlugInMgr()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("af6e89c9-3129-49c5-8eea-1f05ab0c5f17")]
    public class PmPartMgrEventArgs : _PmPartMgrEventArgsClass
    {
        static PmPartMgrEventArgs()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // Returns the unmanaged object for a new PmPartMgrEventArgs, created for this exact
            // type rather than for its base type.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmPartMgrEventArgs), global::System.IntPtr.Zero);
        }

        public PmPartMgrEventArgs()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("377770f4-03e8-4615-a7cb-8de7e1287d09")]
    public class PmSaveOptionsCOM : _PmSaveOptionsCOMClass
    {
        static PmSaveOptionsCOM()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmSaveOptionsCOM), global::System.IntPtr.Zero);
        }

        /// <summary>
        /// Building a PmSaveOptionsCOM runs the static constructor on first use, then the base
        /// constructor, during which the runtime asks the registered callback for the unmanaged
        /// object.
        /// </summary>
        public PmSaveOptionsCOM()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("63e2589f-e2e5-421a-9d06-d3e643f945b2")]
    public class DUMMYDSPlugInMgr : _DUMMYDSPlugInMgrClass
    {
        static DUMMYDSPlugInMgr()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // Same call shape as every other callback in this file, with typeof(DUMMYDSPlugInMgr)
            // as the only varying part.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYDSPlugInMgr), global::System.IntPtr.Zero);
        }

        public DUMMYDSPlugInMgr()
        {
        }
    }
}

/*
 * Declares nine managed classes whose unmanaged objects are produced by the component system. In
 * each class, the static constructor registers ClassFactoryCreateObjectDelegate with
 * ExtensibleClassFactory the first time the type is used. The runtime then calls that delegate for
 * each new instance, and the delegate returns what MiniCom.AnsCoCreateInstance yields for the
 * class's own type. The classes keep no state of their own beyond that per-type registration.
 */
namespace Melmedex.Common.Interop.WBKernel
{
    /// <summary>
    /// Class identifier for AnsWBKernelEntityData; every class in this file carries its own
    /// distinct Guid.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("f66b8faa-4583-46af-a7f1-3aa19751bbe8")]
    public class AnsWBKernelEntityData : _AnsWBKernelEntityDataClass
    {
        /// <summary>
        /// Static, so it runs once and before the first instance; the callback must already be
        /// registered when the runtime creates that instance's unmanaged object.
        /// </summary>
        static AnsWBKernelEntityData()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // The returned pointer becomes the unmanaged object behind the new
            // AnsWBKernelEntityData.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWBKernelEntityData), global::System.IntPtr.Zero);
        }

        public AnsWBKernelEntityData()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("cd515f66-ab1f-4b7f-b4bb-04aa89a00044")]
    public class AnsWBKernelEntityDataColl : _AnsWBKernelEntityDataCollClass
    {
        static AnsWBKernelEntityDataColl()
        {
            // Kept separate from the registration in AnsWBKernelEntityData; each type needs its
            // own callback for its own instances.
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWBKernelEntityDataColl), global::System.IntPtr.Zero);
        }

        public AnsWBKernelEntityDataColl()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("d987a8f0-f5a5-4a45-9666-5c9ef6c37813")]
    public class AnsVRepairResult : _AnsVRepairResultClass
    {
        static AnsVRepairResult()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // typeof(AnsVRepairResult) has to match the class, since this is the only place the
            // requested type is chosen.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVRepairResult), global::System.IntPtr.Zero);
        }

        public AnsVRepairResult()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("41de80a6-3cf3-42fe-b323-c45fa01594e9")]
    public class AnsVRepairResultColl : _AnsVRepairResultCollClass
    {
        static AnsVRepairResultColl()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVRepairResultColl), global::System.IntPtr.Zero);
        }

        /// <summary>
        /// The empty body means construction depends entirely on the static registration and the
        /// runtime callback.
        /// </summary>
        public AnsVRepairResultColl()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("c135860d-dd36-4a57-a365-a8ae9fa5c00f")]
    public class DUMMYWBCO : _DUMMYWBCOClass
    {
        static DUMMYWBCO()
        {
            // For DUMMYWBCO this works as for the other classes: register once, then the callback
            // runs for each new instance.
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYWBCO), global::System.IntPtr.Zero);
        }

        public DUMMYWBCO()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("74b9dd3e-485a-4246-b4ef-7da5003d1094")]
    public class AnsVFaultCollection : _AnsVFaultCollectionClass
    {
        static AnsVFaultCollection()
        {
            // A failure here makes later uses of AnsVFaultCollection throw
            // TypeInitializationException, so no instance could be made.
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVFaultCollection), global::System.IntPtr.Zero);
        }

        public AnsVFaultCollection()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("5c999334-68cd-43bc-bb96-474938debb01")]
    public class AnsVFaultCollectionColl : _AnsVFaultCollectionCollClass
    {
        static AnsVFaultCollectionColl()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // Private and static; only the delegate registered above calls it, with IntPtr.Zero
            // passed on as the second argument.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVFaultCollectionColl), global::System.IntPtr.Zero);
        }

        public AnsVFaultCollectionColl()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("4d1b4222-a88e-4684-8666-85ef0d23063a")]
    public class DUMMYWBCO1 : _DUMMYWBCO1Class
    {
        static DUMMYWBCO1()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // Asks for DUMMYWBCO1, not DUMMYWBCO, even though the two classes differ only in type
            // and Guid.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYWBCO1), global::System.IntPtr.Zero);
        }

        public DUMMYWBCO1()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("e9ec4c85-1e90-4062-9d0a-42cec1c637d4")]
    public class WBKernel : _WBKernelClass
    {
        static WBKernel()
        {
            // Example: three calls to new WBKernel run this line once and the creation callback
            // three times.
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // The pointer handed back here is what the runtime attaches to the new WBKernel as its
            // unmanaged object.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBKernel), global::System.IntPtr.Zero);
        }

        public WBKernel()
        {
        }
    }
}

/*
 * Declares four COM wrapper classes whose instances get their unmanaged objects from
 * MiniCom.AnsCoCreateInstance: each static constructor registers a callback with
 * ExtensibleClassFactory before first use, and each callback passes its own type and IntPtr.Zero.
 * Constructor bodies are empty, so construction does nothing beyond obtaining that object.
 */
namespace Melmedex.Common.Interop.SimulationFilters
{
    [System.Runtime.InteropServices.GuidAttribute("e56f6b55-32db-4d77-aa68-55c381ef3417")]
    public class SimulationFilter : global::Melmedex.Common.Interop.SimulationFilters._SimulationFilterClass
    {
        /// <summary>
        /// Registers once, before the first SimulationFilter is constructed; ExtensibleClassFactory
        /// accepts this only from a static constructor.
        /// </summary>
        static SimulationFilter()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Example: new SimulationFilter() runs the static constructor, then this callback with
            // typeof(SimulationFilter) and IntPtr.Zero, then the empty constructor; aggr is
            // ignored.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.SimulationFilters.SimulationFilter), System.IntPtr.Zero);
        }

        public SimulationFilter()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("ec500fc0-d57f-45d8-b2fb-775e073bcc39")]
    public class SimulationFilterCollection : global::Melmedex.Common.Interop.SimulationFilters._SimulationFilterCollectionClass
    {
        /// <summary>
        /// Registration covers SimulationFilterCollection alone.
        /// </summary>
        static SimulationFilterCollection()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match this class, or construction would request another
            // type's object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.SimulationFilters.SimulationFilterCollection), System.IntPtr.Zero);
        }

        public SimulationFilterCollection()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("6fc002c2-edb3-433a-8f3b-f55c76fa1363")]
    public class ISimulationFilterConsumer_DUMMY : global::Melmedex.Common.Interop.SimulationFilters._ISimulationFilterConsumer_DUMMYClass
    {
        /// <summary>
        /// If this registration throws, the type cannot be created or used again in the application
        /// domain.
        /// </summary>
        static ISimulationFilterConsumer_DUMMY()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns AnsCoCreateInstance's pointer unchanged as the instance's unmanaged object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.SimulationFilters.ISimulationFilterConsumer_DUMMY), System.IntPtr.Zero);
        }

        public ISimulationFilterConsumer_DUMMY()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("735cc82a-7acc-4b7c-9304-af00404be148")]
    public class SimulationFilterManagerWrapper : global::Melmedex.Common.Interop.SimulationFilters._SimulationFilterManagerWrapperClass
    {
        /// <summary>
        /// Same one-time registration as the other three wrappers.
        /// </summary>
        static SimulationFilterManagerWrapper()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Stateless: each new instance triggers its own AnsCoCreateInstance call.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.SimulationFilters.SimulationFilterManagerWrapper), System.IntPtr.Zero);
        }

        public SimulationFilterManagerWrapper()
        {
            return;
        }
    }
}

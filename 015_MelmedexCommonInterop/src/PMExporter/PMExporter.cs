/*
 * Supplies seven COM wrapper classes that share one creation pattern: each static constructor
 * registers, through ExtensibleClassFactory, a callback that MiniCom.AnsCoCreateInstance answers
 * with the unmanaged object for that exact type, while the public constructors add nothing. The
 * runtime calls a class's callback on each construction, after the static constructor has run
 * once, and the callback passes IntPtr.Zero instead of the aggr pointer it receives.
 */
namespace Melmedex.Common.Interop.PMExporter
{
    /// <summary>
    /// GUID fixes BrExport's COM class identifier; each class here has a different one.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("5ce6480e-9dab-4b80-bb1d-936db01b0675")]
    public class BrExport : global::Melmedex.Common.Interop.PMExporter._BrExportClass
    {
        /// <summary>
        /// Registers before any BrExport is constructed; registration is accepted only from a
        /// static constructor.
        /// </summary>
        static BrExport()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Example: new BrExport() runs the static constructor once, then this call with
            // typeof(BrExport) and IntPtr.Zero, then the empty constructor body.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.PMExporter.BrExport), System.IntPtr.Zero);
        }

        public BrExport()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("1a287dd3-a95b-4ed7-b09d-78ab38a3cd23")]
    public class PCurve : global::Melmedex.Common.Interop.PMExporter._PCurveClass
    {
        /// <summary>
        /// Registers PCurve's own callback; type initialization is per class, so no sibling's
        /// registration covers it.
        /// </summary>
        static PCurve()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // aggr is ignored, and the created object depends only on typeof(PCurve).
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.PMExporter.PCurve), System.IntPtr.Zero);
        }

        public PCurve()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("10bfa5f2-587d-4588-a2b4-a4a4ba045f65")]
    public class BCurve : global::Melmedex.Common.Interop.PMExporter._BCurveClass
    {
        /// <summary>
        /// If this throws, every later construction of BCurve fails with a
        /// TypeInitializationException.
        /// </summary>
        static BCurve()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must name BCurve itself, or construction would request another
            // type's object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.PMExporter.BCurve), System.IntPtr.Zero);
        }

        public BCurve()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("f914f5f3-77e9-4d14-ba0e-20fc4e327bd7")]
    public class BSurface : global::Melmedex.Common.Interop.PMExporter._BSurfaceClass
    {
        /// <summary>
        /// Only one creation callback may be registered per type; this is BSurface's.
        /// </summary>
        static BSurface()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns AnsCoCreateInstance's pointer as given, as the unmanaged object of the new
            // instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.PMExporter.BSurface), System.IntPtr.Zero);
        }

        public BSurface()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("941a2669-25e3-4090-ad3c-d0ef398406ec")]
    public class TrimmedSurface : global::Melmedex.Common.Interop.PMExporter._TrimmedSurfaceClass
    {
        /// <summary>
        /// Runs once per application domain, before the first TrimmedSurface.
        /// </summary>
        static TrimmedSurface()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Each call is independent; the callback keeps no state between constructions.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.PMExporter.TrimmedSurface), System.IntPtr.Zero);
        }

        public TrimmedSurface()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("e9770766-97c9-449a-a998-99b20efc54cc")]
    public class PCurveColl : global::Melmedex.Common.Interop.PMExporter._PCurveCollClass
    {
        /// <summary>
        /// Same registration step as its siblings, done once before first use.
        /// </summary>
        static PCurveColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passes typeof(PCurveColl) and IntPtr.Zero, like every callback here.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.PMExporter.PCurveColl), System.IntPtr.Zero);
        }

        public PCurveColl()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("2232d1ed-4a5c-416f-857b-58ea268e4b79")]
    public class BCurveColl : global::Melmedex.Common.Interop.PMExporter._BCurveCollClass
    {
        /// <summary>
        /// Must stay in the static constructor so the callback exists before the first BCurveColl
        /// is built.
        /// </summary>
        static BCurveColl()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof names the class it sits in, so the requested object matches this wrapper.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.PMExporter.BCurveColl), System.IntPtr.Zero);
        }

        /// <summary>
        /// Body adds nothing after the base constructor.
        /// </summary>
        public BCurveColl()
        {
            return;
        }
    }
}

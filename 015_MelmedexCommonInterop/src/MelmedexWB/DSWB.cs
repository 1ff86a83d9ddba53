/*
 * Provides thirteen COM wrapper classes built the same way: a GuidAttribute fixes each class
 * identifier, a static constructor registers a creation callback with ExtensibleClassFactory, and
 * that callback obtains the unmanaged object from MiniCom.AnsCoCreateInstance by passing the
 * class's own type and IntPtr.Zero. Construction order is the same for each class: the static
 * constructor runs once before first use, the runtime then calls the callback for each new
 * instance, and the empty public constructor body runs last. No class shares state with another,
 * and each registration covers only its own type.
 */
namespace Melmedex.Common.Interop.MelmedexWB
{
    /// <summary>
    /// Class identifier for this wrapper; the creation path below identifies the type by its Type
    /// object, not by this value.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("54557772-7eb2-4667-8301-163ffb3654b0")]
    public class Addin : global::Melmedex.Common.Interop.MelmedexWB._AddinClass
    {
        /// <summary>
        /// Registers once, before any Addin exists; ExtensibleClassFactory rejects a registration
        /// made outside a static constructor, so this call cannot move.
        /// </summary>
        static Addin()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Called by the runtime for each new Addin with the new object's pointer in aggr, which is
        /// dropped; the returned pointer becomes the unmanaged object.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.Addin), System.IntPtr.Zero);
        }

        public Addin()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("3ae789a6-8562-484a-9deb-cc39990cb0a4")]
    public class WBContext : global::Melmedex.Common.Interop.MelmedexWB._WBContextClass
    {
        /// <summary>
        /// If registration throws, the type's initialization fails and every later attempt to
        /// create or use WBContext raises a TypeInitializationException.
        /// </summary>
        static WBContext()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof(WBContext) alone selects what is created.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WBContext), System.IntPtr.Zero);
        }

        public WBContext()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("cdfb04c5-b04a-4bd3-aeed-6cb6cf10cdb2")]
    public class Applet : global::Melmedex.Common.Interop.MelmedexWB._AppletClass
    {
        /// <summary>
        /// Runs once per type, before the first Applet is built or a static member is used.
        /// </summary>
        static Applet()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Example: new Applet() triggers the static constructor, then this callback with
            // typeof(Applet) and IntPtr.Zero, then the empty constructor; a second new Applet()
            // goes straight to the callback.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.Applet), System.IntPtr.Zero);
        }

        /// <summary>
        /// Any setup added here runs only after the base constructor has finished.
        /// </summary>
        public Applet()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("7412c6ec-a4d4-4f7c-b0bd-101850d3eeb4")]
    public class WBCommandLine : global::Melmedex.Common.Interop.MelmedexWB._WBCommandLineClass
    {
        /// <summary>
        /// One delegate instance is created for this type, once; the runtime keeps it and calls it
        /// on each construction.
        /// </summary>
        static WBCommandLine()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The pointer from AnsCoCreateInstance is returned as given.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WBCommandLine), System.IntPtr.Zero);
        }

        public WBCommandLine()
        {
            return;
        }
    }

    /// <summary>
    /// Each wrapper in this namespace carries a GUID of its own, so each maps to its own class
    /// identifier.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2797eb73-2451-481c-bc3d-765b5a34d45f")]
    public class WBSplashScreen : global::Melmedex.Common.Interop.MelmedexWB._WBSplashScreenClass
    {
        /// <summary>
        /// Only one creation callback may be registered for a type, and this is WBSplashScreen's.
        /// </summary>
        static WBSplashScreen()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // aggr is ignored; IntPtr.Zero is passed instead.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WBSplashScreen), System.IntPtr.Zero);
        }

        public WBSplashScreen()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("9a77ed8e-97fd-40fd-a44a-ee0a0ef38471")]
    public class WBLogger : global::Melmedex.Common.Interop.MelmedexWB._WBLoggerClass
    {
        /// <summary>
        /// Registration here covers WBLogger only; every sibling registers its own.
        /// </summary>
        static WBLogger()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Holds no state; each construction makes a fresh AnsCoCreateInstance call.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WBLogger), System.IntPtr.Zero);
        }

        public WBLogger()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("991023eb-b99a-491f-bf23-da43b983ceb2")]
    public class WBDialog : global::Melmedex.Common.Interop.MelmedexWB._WBDialogClass
    {
        /// <summary>
        /// Runtime-synchronized type initialization means concurrent first constructions still
        /// register this callback once.
        /// </summary>
        static WBDialog()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must name this class; a mismatched type here would make WBDialog
            // construction request another type's object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WBDialog), System.IntPtr.Zero);
        }

        public WBDialog()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("b0aca3a6-2f4a-4039-9618-73e13c91d258")]
    public class WB : global::Melmedex.Common.Interop.MelmedexWB._WBClass
    {
        /// <summary>
        /// Registers the creation callback for WB before its first instance.
        /// </summary>
        static WB()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passes typeof(WB) and IntPtr.Zero; the returned pointer backs the new instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WB), System.IntPtr.Zero);
        }

        public WB()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("590f48d7-8cf5-4555-bc76-97f18303a6b5")]
    public class WBLicenseInfo : global::Melmedex.Common.Interop.MelmedexWB._WBLicenseInfoClass
    {
        /// <summary>
        /// Must stay a static constructor; the runtime has to find the callback already registered
        /// when the first instance is built.
        /// </summary>
        static WBLicenseInfo()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Creation is by type, not by the GUID on the attribute.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WBLicenseInfo), System.IntPtr.Zero);
        }

        public WBLicenseInfo()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("ccf93694-2662-4a65-98b3-e3bf50e13acb")]
    public class WBAppletInfo : global::Melmedex.Common.Interop.MelmedexWB._WBAppletInfoClass
    {
        /// <summary>
        /// Same registration step as the other wrappers, done once before first use.
        /// </summary>
        static WBAppletInfo()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Only the type differs from the sibling callbacks.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WBAppletInfo), System.IntPtr.Zero);
        }

        public WBAppletInfo()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("5ddfe1a3-a4ce-480e-861f-b40dc05c0b3d")]
    public class WBSession : global::Melmedex.Common.Interop.MelmedexWB._WBSessionClass
    {
        /// <summary>
        /// If this throws, WBSession can no longer be created for the life of the application
        /// domain.
        /// </summary>
        static WBSession()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The returned pointer is used as the unmanaged object of the new WBSession.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WBSession), System.IntPtr.Zero);
        }

        public WBSession()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("6ea8cbb8-915d-44b0-937a-13c9b8775100")]
    public class WBRuntimeSettings : global::Melmedex.Common.Interop.MelmedexWB._WBRuntimeSettingsClass
    {
        /// <summary>
        /// Runs once per application domain, however many WBRuntimeSettings instances follow.
        /// </summary>
        static WBRuntimeSettings()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // aggr, the new managed object's pointer, is not forwarded.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WBRuntimeSettings), System.IntPtr.Zero);
        }

        public WBRuntimeSettings()
        {
            return;
        }
    }

    /// <summary>
    /// Class identifier for COM; nothing in the body reads it.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4b76b8f0-a261-11e9-b475-0800200c9a66")]
    public class WBUIEventManager : global::Melmedex.Common.Interop.MelmedexWB._WBUIEventManagerClass
    {
        /// <summary>
        /// Last registration in this namespace, built exactly like the others.
        /// </summary>
        static WBUIEventManager()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof names the class it sits in, so the object requested matches this wrapper.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.MelmedexWB.WBUIEventManager), System.IntPtr.Zero);
        }

        /// <summary>
        /// Empty body; construction has no effect beyond the base constructor and the callback.
        /// </summary>
        public WBUIEventManager()
        {
            return;
        }
    }
}

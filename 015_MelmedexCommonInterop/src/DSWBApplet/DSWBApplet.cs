/*
 * Wraps eighteen COM classes so that creating any of them from managed code goes through
 * Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance instead of the runtime's default
 * activation. Every class pairs a fixed GuidAttribute with a static constructor that registers a
 * creation callback through ExtensibleClassFactory. When an instance is constructed, the runtime
 * calls that callback, which asks AnsCoCreateInstance for the unmanaged object of that exact type
 * and passes IntPtr.Zero as the second argument. The public constructors hold no logic, so any
 * behaviour comes from the base classes and the unmanaged object. Registration has to happen in
 * the static constructor, which the language runs once per class before the first instance is
 * built.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    /// <summary>
    /// The GUID is the class identifier the runtime associates with this type for COM; changing it
    /// makes this a different COM class to anything that looks it up by identifier.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("43b4848e-2e47-4586-acee-1f2a7f934cd2")]
    public class DSAppService : global::Melmedex.Common.Interop.DSWBApplet._DSAppServiceClass
    {
        /// <summary>
        /// Runs once, before the first DSAppService is constructed or a static member is touched,
        /// so the callback is in place before the runtime needs an unmanaged object for this type;
        /// ExtensibleClassFactory accepts the registration only from inside the static constructor
        /// of the type being registered.
        /// </summary>
        static DSAppService()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Invoked by the runtime for each new DSAppService, and its returned pointer becomes the
        /// unmanaged object behind that instance. Example: new DSAppService() first runs the static
        /// constructor, then this method with the new object's pointer as aggr, then the empty
        /// constructor body; a second new DSAppService() skips the static constructor.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // aggr is not passed on: AnsCoCreateInstance gets IntPtr.Zero as its second argument,
            // and the type it creates is chosen only by the typeof argument.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSAppService), System.IntPtr.Zero);
        }

        /// <summary>
        /// Has no body of its own, so code added here runs only after the base constructor, and
        /// with it the creation callback, has finished.
        /// </summary>
        public DSAppService()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("a93d7f6e-139f-4041-90e2-730342a5a962")]
    public class DSUserSettings : global::Melmedex.Common.Interop.DSWBApplet._DSUserSettingsClass
    {
        /// <summary>
        /// Registers this type's own callback; type initialization is per class, so registering
        /// DSAppService does nothing for DSUserSettings.
        /// </summary>
        static DSUserSettings()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument has to name DSUserSettings itself; if a copied class kept a
            // neighbour's type here, constructing this type would ask for the neighbour's object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSUserSettings), System.IntPtr.Zero);
        }

        public DSUserSettings()
        {
            return;
        }
    }

    /// <summary>
    /// Fixed class identifier for this wrapper; the callback does not read it and identifies the
    /// type by its Type object.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2617798c-f08a-4ab4-98ce-e7429feadb4d")]
    public class DSAppObject : global::Melmedex.Common.Interop.DSWBApplet._DSAppObjectClass
    {
        static DSAppObject()
        {
            // A new delegate over the private callback is handed to ExtensibleClassFactory, which
            // holds it for later calls, so the method can stay private.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns the pointer from AnsCoCreateInstance as given; nothing is wrapped or
            // converted on the way back to the runtime.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSAppObject), System.IntPtr.Zero);
        }

        public DSAppObject()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("e0b6554c-f2e0-4143-af1a-5adae28596e5")]
    public class DSAlbionSimAddinCaller : global::Melmedex.Common.Interop.DSWBApplet._DSAlbionSimAddinCallerClass
    {
        /// <summary>
        /// ExtensibleClassFactory allows one creation callback per type, and this static
        /// constructor runs once, so this is the single registration DSAlbionSimAddinCaller gets.
        /// </summary>
        static DSAlbionSimAddinCaller()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// aggr holds the pointer of the managed instance under construction and is ignored; the
        /// result depends only on the type passed below.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSAlbionSimAddinCaller), System.IntPtr.Zero);
        }

        /// <summary>
        /// Empty: it is constructing the object that makes the runtime call the callback, not
        /// anything in this body.
        /// </summary>
        public DSAlbionSimAddinCaller()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("852e083d-5f18-4714-846a-b34978115a0c")]
    public class DSCaptionChangedEventArgs : global::Melmedex.Common.Interop.DSWBApplet._DSCaptionChangedEventArgsClass
    {
        /// <summary>
        /// Because this runs before the first instance is built, the first new
        /// DSCaptionChangedEventArgs() registers the callback and uses it straight away; later
        /// instances reuse that registration.
        /// </summary>
        static DSCaptionChangedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Only the type differs from the other callbacks; IntPtr.Zero is passed on every call.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSCaptionChangedEventArgs), System.IntPtr.Zero);
        }

        public DSCaptionChangedEventArgs()
        {
            return;
        }
    }

    /// <summary>
    /// The GUID is metadata for COM; nothing in the class body reads it.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9199bea8-076c-42ae-bbe0-c6cd1aa208e8")]
    public class DSAddCADMaterialsEventArgs : global::Melmedex.Common.Interop.DSWBApplet._DSAddCADMaterialsEventArgsClass
    {
        static DSAddCADMaterialsEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Reads and writes no fields, so each call depends only on the fixed type argument below.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSAddCADMaterialsEventArgs), System.IntPtr.Zero);
        }

        /// <summary>
        /// Takes no arguments, since the callback needs nothing from the caller to create the
        /// unmanaged object.
        /// </summary>
        public DSAddCADMaterialsEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("3427ec24-2998-410c-be39-2cbe37001c18")]
    public class DSEnvironmentDuplicatedEventArgs : global::Melmedex.Common.Interop.DSWBApplet._DSEnvironmentDuplicatedEventArgsClass
    {
        /// <summary>
        /// If this registration throws, the type's initialization fails and every later attempt to
        /// create or use DSEnvironmentDuplicatedEventArgs raises a TypeInitializationException.
        /// </summary>
        static DSEnvironmentDuplicatedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passes the derived type, not its base class, so the object requested matches the
            // wrapper being constructed.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSEnvironmentDuplicatedEventArgs), System.IntPtr.Zero);
        }

        public DSEnvironmentDuplicatedEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("e135a4ad-dd67-4f39-8db1-e45fc8d55d3d")]
    public class DSEnvironmentDeletedEventArgs : global::Melmedex.Common.Interop.DSWBApplet._DSEnvironmentDeletedEventArgsClass
    {
        /// <summary>
        /// Moving this call into an instance constructor would break creation, because
        /// ExtensibleClassFactory accepts a registration only from the class initializer.
        /// </summary>
        static DSEnvironmentDeletedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Whatever pointer comes back is taken as this instance's unmanaged object; how it is
            // produced is decided inside AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSEnvironmentDeletedEventArgs), System.IntPtr.Zero);
        }

        public DSEnvironmentDeletedEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("30b4b5ba-e130-4eff-b83e-fe055f860df0")]
    public class DSMechGeometryAttachEventArgs : global::Melmedex.Common.Interop.DSWBApplet._DSMechGeometryAttachEventArgsClass
    {
        /// <summary>
        /// Runs once per application domain for this type, however many instances are created
        /// later.
        /// </summary>
        static DSMechGeometryAttachEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Same creation path as each sibling: type in, pointer out, with IntPtr.Zero as the
            // second argument.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSMechGeometryAttachEventArgs), System.IntPtr.Zero);
        }

        public DSMechGeometryAttachEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("1c407e81-2db6-48b6-a5a0-c1c11407913e")]
    public class DSExternalLoadGroupDeletedEventArgs : global::Melmedex.Common.Interop.DSWBApplet._DSExternalLoadGroupDeletedEventArgsClass
    {
        static DSExternalLoadGroupDeletedEventArgs()
        {
            // Registration is tied to DSExternalLoadGroupDeletedEventArgs alone; other wrappers
            // register their own callbacks.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The fully qualified typeof must track the class name; renaming the class without
            // updating it here fails to compile rather than silently creating another type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSExternalLoadGroupDeletedEventArgs), System.IntPtr.Zero);
        }

        public DSExternalLoadGroupDeletedEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("e9d69ccf-a641-4d5f-95aa-ef2d97a946c1")]
    public class DSEnvironmentNewAnalysisEventArgs : global::Melmedex.Common.Interop.DSWBApplet._DSEnvironmentNewAnalysisEventArgsClass
    {
        /// <summary>
        /// Runs before the first construction, so no instance of this type is ever created without
        /// the callback registered.
        /// </summary>
        static DSEnvironmentNewAnalysisEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The runtime calls this for every new instance; there is no caching, so each instance
            // gets the result of a fresh AnsCoCreateInstance call.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSEnvironmentNewAnalysisEventArgs), System.IntPtr.Zero);
        }

        public DSEnvironmentNewAnalysisEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("49f0a6b2-2a88-4b46-9273-ab5f0faf8c81")]
    public class DSEnvironmentLinkUnlinkAnalysisEventArgs : global::Melmedex.Common.Interop.DSWBApplet._DSEnvironmentLinkUnlinkAnalysisEventArgsClass
    {
        /// <summary>
        /// Registers the callback for DSEnvironmentLinkUnlinkAnalysisEventArgs only; derived types
        /// are not covered by this registration.
        /// </summary>
        static DSEnvironmentLinkUnlinkAnalysisEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // IntPtr.Zero goes in the place where aggr could have been forwarded.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.DSEnvironmentLinkUnlinkAnalysisEventArgs), System.IntPtr.Zero);
        }

        public DSEnvironmentLinkUnlinkAnalysisEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("50bb0869-bab8-4dfe-a097-7815c6d47598")]
    public class AnsBeforeActionEventArgs : global::Melmedex.Common.Interop.DSWBApplet._AnsBeforeActionEventArgsClass
    {
        /// <summary>
        /// Static constructors are thread-synchronized by the runtime, so concurrent first
        /// constructions still register this callback once.
        /// </summary>
        static AnsBeforeActionEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof(AnsBeforeActionEventArgs) is the only input that varies between this callback
            // and its siblings.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.AnsBeforeActionEventArgs), System.IntPtr.Zero);
        }

        public AnsBeforeActionEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("27f1a8ba-d26b-4a5c-a3e2-f8db0ab4e5fe")]
    public class AnsRegisterFileEventArgs : global::Melmedex.Common.Interop.DSWBApplet._AnsRegisterFileEventArgsClass
    {
        /// <summary>
        /// One registration per type; a second call for the same type from elsewhere is not made by
        /// anything here.
        /// </summary>
        static AnsRegisterFileEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns the unmanaged object pointer for the new AnsRegisterFileEventArgs as
            // produced by AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.AnsRegisterFileEventArgs), System.IntPtr.Zero);
        }

        public AnsRegisterFileEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("2ad14f68-d7e8-4fad-ba42-2744b5461e3b")]
    public class AnsEDOperationEventArgs : global::Melmedex.Common.Interop.DSWBApplet._AnsEDOperationEventArgsClass
    {
        /// <summary>
        /// Must stay in the static constructor; the runtime has to find the callback already
        /// registered when the first instance is constructed.
        /// </summary>
        static AnsEDOperationEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The aggr pointer received from the runtime is left unused.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.AnsEDOperationEventArgs), System.IntPtr.Zero);
        }

        public AnsEDOperationEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("276fef69-5ac7-4b23-8870-ac0695acc213")]
    public class AnsCreateParameterEventArgs : global::Melmedex.Common.Interop.DSWBApplet._AnsCreateParameterEventArgsClass
    {
        /// <summary>
        /// Same registration step as every other wrapper in this namespace, done once before first
        /// use.
        /// </summary>
        static AnsCreateParameterEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Creates by type, not by the GUID on the attribute; both identify this class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.AnsCreateParameterEventArgs), System.IntPtr.Zero);
        }

        public AnsCreateParameterEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("9c0ee759-e326-4a21-833e-49bf430a0b61")]
    public class AnsCreateCustomParameterEventArgs : global::Melmedex.Common.Interop.DSWBApplet._AnsCreateCustomParameterEventArgsClass
    {
        /// <summary>
        /// Registers before any AnsCreateCustomParameterEventArgs exists, so construction always
        /// goes through the callback below.
        /// </summary>
        static AnsCreateCustomParameterEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The callback holds no state, so repeated constructions each make an independent
            // call.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.AnsCreateCustomParameterEventArgs), System.IntPtr.Zero);
        }

        public AnsCreateCustomParameterEventArgs()
        {
            return;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("e4234a24-8151-4696-adb3-197ab858c342")]
    public class AnsCreateUseCustomParameterInputEventArgs : global::Melmedex.Common.Interop.DSWBApplet._AnsCreateUseCustomParameterInputEventArgsClass
    {
        /// <summary>
        /// Last registration in this namespace, built exactly like the others: a delegate over the
        /// private callback, registered once.
        /// </summary>
        static AnsCreateUseCustomParameterInputEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof names the class it sits in, so construction asks for an
            // AnsCreateUseCustomParameterInputEventArgs object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBApplet.AnsCreateUseCustomParameterInputEventArgs), System.IntPtr.Zero);
        }

        /// <summary>
        /// The body adds nothing after the base constructor has run.
        /// </summary>
        public AnsCreateUseCustomParameterInputEventArgs()
        {
            return;
        }
    }
}

/*
 * Another set of COM-backed wrappers built on one pattern: a GUID per class, a static constructor
 * that registers an ExtensibleClassFactory callback, and a private static callback that returns
 * the pointer from MiniCom.AnsCoCreateInstance for its own type. Constructing any of these classes
 * with new first runs its static constructor, then the base constructor, during which the runtime
 * calls the callback to obtain the unmanaged object. None of the classes add members of their own;
 * any behaviour comes from their generated bases.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSWBJNExport;
    using Melmedex.Common.Interop.PMExporter;
    
    
    /// <summary>
    /// DSAppService's CLSID as COM sees it; changing it changes the identity of this managed class,
    /// not that of _DSAppServiceClass.
    /// </summary>
    [GuidAttribute("43b4848e-2e47-4586-acee-1f2a7f934cd2")]
    public class DSAppService : _DSAppServiceClass {
        
        /// <summary>
        /// The runtime runs this type initializer exactly once, even if several threads construct
        /// the first DSAppService at the same moment, so the callback is registered a single time
        /// for the type.
        /// </summary>
        static DSAppService() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// Invoked from inside base construction for every new DSAppService, so each construction
        /// makes its own call to AnsCoCreateInstance with the type DSAppService.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAppService), IntPtr.Zero);
        }
        
        public DSAppService() {
        }
    }
    
    [GuidAttribute("a93d7f6e-139f-4041-90e2-730342a5a962")]
    public class DSUserSettings : _DSUserSettingsClass {
        
        /// <summary>
        /// The runtime accepts this registration only from the class's own static constructor, so
        /// it cannot be moved into an instance method or deferred until later.
        /// </summary>
        static DSUserSettings() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSUserSettings), IntPtr.Zero);
        }
        
        /// <summary>
        /// Nothing to initialise here; the implicit call to the _DSUserSettingsClass constructor is
        /// what leads the runtime to the registered callback.
        /// </summary>
        public DSUserSettings() {
        }
    }
    
    [GuidAttribute("2617798c-f08a-4ab4-98ce-e7429feadb4d")]
    public class DSAppObject : _DSAppObjectClass {
        
        static DSAppObject() {
            // Without this line the base constructor would activate the COM class through the
            // runtime's default path rather than through MiniCom.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // The typeof argument ties the call to DSAppObject and has to be edited along with the
            // class name whenever this block is reused.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAppObject), IntPtr.Zero);
        }
        
        public DSAppObject() {
        }
    }
    
    /// <summary>
    /// GUID of this class, independent of the one its base carries; a duplicate across wrappers
    /// would make two classes claim the same CLSID.
    /// </summary>
    [GuidAttribute("e0b6554c-f2e0-4143-af1a-5adae28596e5")]
    public class DSAlbionSimAddinCaller : _DSAlbionSimAddinCallerClass {
        
        static DSAlbionSimAddinCaller() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// aggr, the outer object's pointer supplied by the runtime, is not passed on;
        /// AnsCoCreateInstance receives IntPtr.Zero as its second argument.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAlbionSimAddinCaller), IntPtr.Zero);
        }
        
        public DSAlbionSimAddinCaller() {
        }
    }
    
    [GuidAttribute("852e083d-5f18-4714-846a-b34978115a0c")]
    public class DSCaptionChangedEventArgs : _DSCaptionChangedEventArgsClass {
        
        /// <summary>
        /// If this registration throws, the type initializer fails and every later attempt to use
        /// DSCaptionChangedEventArgs throws TypeInitializationException.
        /// </summary>
        static DSCaptionChangedEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCaptionChangedEventArgs), IntPtr.Zero);
        }
        
        public DSCaptionChangedEventArgs() {
        }
    }
    
    [GuidAttribute("9199bea8-076c-42ae-bbe0-c6cd1aa208e8")]
    public class DSAddCADMaterialsEventArgs : _DSAddCADMaterialsEventArgsClass {
        
        static DSAddCADMaterialsEventArgs() {
            // The delegate built here is handed to the factory once; the method it wraps is
            // private, so the runtime is its only caller.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAddCADMaterialsEventArgs), IntPtr.Zero);
        }
        
        public DSAddCADMaterialsEventArgs() {
        }
    }
    
    [GuidAttribute("3427ec24-2998-410c-be39-2cbe37001c18")]
    public class DSEnvironmentDuplicatedEventArgs : _DSEnvironmentDuplicatedEventArgsClass {
        
        /// <summary>
        /// Runs before the first instance or any static member access, which puts the callback in
        /// place before _DSEnvironmentDuplicatedEventArgsClass construction needs it.
        /// </summary>
        static DSEnvironmentDuplicatedEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSEnvironmentDuplicatedEventArgs), IntPtr.Zero);
        }
        
        public DSEnvironmentDuplicatedEventArgs() {
        }
    }
    
    [GuidAttribute("1c407e81-2db6-48b6-a5a0-c1c11407913e")]
    public class DSExternalLoadGroupDeletedEventArgs : _DSExternalLoadGroupDeletedEventArgsClass {
        
        static DSExternalLoadGroupDeletedEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// Returns whatever pointer AnsCoCreateInstance yields for
        /// DSExternalLoadGroupDeletedEventArgs; the runtime takes it as the unmanaged object behind
        /// the new managed instance.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSExternalLoadGroupDeletedEventArgs), IntPtr.Zero);
        }
        
        public DSExternalLoadGroupDeletedEventArgs() {
        }
    }
    
    [GuidAttribute("50bb0869-bab8-4dfe-a097-7815c6d47598")]
    public class AnsBeforeActionEventArgs : _AnsBeforeActionEventArgsClass {
        
        /// <summary>
        /// A callback is tied to the class whose static constructor registers it, so a registration
        /// in the base or in a sibling wrapper does not cover AnsBeforeActionEventArgs.
        /// </summary>
        static AnsBeforeActionEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBeforeActionEventArgs), IntPtr.Zero);
        }
        
        public AnsBeforeActionEventArgs() {
        }
    }
    
    [GuidAttribute("2ad14f68-d7e8-4fad-ba42-2744b5461e3b")]
    public class AnsEDOperationEventArgs : _AnsEDOperationEventArgsClass {
        
        static AnsEDOperationEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// Two constructions mean two calls here, with the same type argument each time.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsEDOperationEventArgs), IntPtr.Zero);
        }
        
        public AnsEDOperationEventArgs() {
        }
    }
    
    [GuidAttribute("276fef69-5ac7-4b23-8870-ac0695acc213")]
    public class AnsCreateParameterEventArgs : _AnsCreateParameterEventArgsClass {
        
        static AnsCreateParameterEventArgs() {
            // The runtime keys this registration to AnsCreateParameterEventArgs because it runs
            // inside that type's static constructor.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCreateParameterEventArgs), IntPtr.Zero);
        }
        
        public AnsCreateParameterEventArgs() {
        }
    }
    
    [GuidAttribute("9c0ee759-e326-4a21-833e-49bf430a0b61")]
    public class AnsCreateCustomParameterEventArgs : _AnsCreateCustomParameterEventArgsClass {
        
        static AnsCreateCustomParameterEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // Must name AnsCreateCustomParameterEventArgs, not the similarly named
            // AnsCreateParameterEventArgs or AnsCreateUseCustomParameterInputEventArgs beside it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCreateCustomParameterEventArgs), IntPtr.Zero);
        }
        
        public AnsCreateCustomParameterEventArgs() {
        }
    }
    
    [GuidAttribute("e4234a24-8151-4696-adb3-197ab858c342")]
    public class AnsCreateUseCustomParameterInputEventArgs : _AnsCreateUseCustomParameterInputEventArgsClass {
        
        static AnsCreateUseCustomParameterInputEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // The three parameter event classes differ only in this argument, their GUIDs and
            // their bases.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCreateUseCustomParameterInputEventArgs), IntPtr.Zero);
        }
        
        public AnsCreateUseCustomParameterInputEventArgs() {
        }
    }
    
    [GuidAttribute("89710bb1-03da-485c-aa45-5bb2dcca4ac3")]
    public class AnsAttributeEventArgs : _AnsAttributeEventArgsClass {
        
        static AnsAttributeEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsAttributeEventArgs), IntPtr.Zero);
        }
        
        public AnsAttributeEventArgs() {
        }
    }
    
    [GuidAttribute("de359f26-bcd6-4e70-9800-d135163ef9be")]
    public class DSAllowBusyAPICallEventArgs : _DSAllowBusyAPICallEventArgsClass {
        
        /// <summary>
        /// Removing this constructor would leave instances to the runtime's default activation of
        /// the base COM class.
        /// </summary>
        static DSAllowBusyAPICallEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAllowBusyAPICallEventArgs), IntPtr.Zero);
        }
        
        public DSAllowBusyAPICallEventArgs() {
        }
    }
    
    [GuidAttribute("a2c968d2-7e69-48f7-a3e4-76b15c2b3cda")]
    public class RefreshEventArgs : _RefreshEventArgsClass {
        
        /// <summary>
        /// The type initializer runs once, so the factory holds a single callback for
        /// RefreshEventArgs.
        /// </summary>
        static RefreshEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(RefreshEventArgs), IntPtr.Zero);
        }
        
        public RefreshEventArgs() {
        }
    }
    
    [GuidAttribute("62a01784-08f3-4180-9cc7-f6be8276f946")]
    public class DSModelAssemblyUpdateRigidTransformsEventArgs : _DSModelAssemblyUpdateRigidTransformsEventArgsClass {
        
        static DSModelAssemblyUpdateRigidTransformsEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// Called from within the base constructor, before any derived-class code runs; it reads no
        /// instance state, only its type argument.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSModelAssemblyUpdateRigidTransformsEventArgs), IntPtr.Zero);
        }
        
        public DSModelAssemblyUpdateRigidTransformsEventArgs() {
        }
    }
    
    [GuidAttribute("4c973ca6-b034-4e02-a85d-2b476678d1b0")]
    public class DSRemoteJobInformationEventArgs : _DSRemoteJobInformationEventArgsClass {
        
        static DSRemoteJobInformationEventArgs() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// Last wrapper in this namespace; like the others it does not use aggr and returns the
        /// pointer from AnsCoCreateInstance unchanged.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSRemoteJobInformationEventArgs), IntPtr.Zero);
        }
        
        /// <summary>
        /// Empty, like every constructor in this file; the work of construction lies in the base
        /// call and the callback.
        /// </summary>
        public DSRemoteJobInformationEventArgs() {
        }
    }
}

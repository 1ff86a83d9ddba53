/*
 * Wraps twenty-seven COM classes as managed types whose unmanaged objects are supplied by
 * Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance. Each class has the same three parts: a
 * static constructor that registers a creation callback with ExtensibleClassFactory, the private
 * callback itself, and an empty public constructor. The first use of a class runs its static
 * constructor. Each later new expression makes the runtime call the callback, which passes the
 * class's own Type and IntPtr.Zero, and the runtime uses the returned pointer as that instance's
 * underlying object. The event-argument types are created in the same way as the service and
 * command types.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID gives DSAppService its Type.GUID. It is unique among the wrappers shown, so two
    /// classes never present the same identity.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("43b4848e-2e47-4586-acee-1f2a7f934cd2")]
    public class DSAppService : _DSAppServiceClass
    {
        /// <summary>
        /// This registration must stay in the static constructor, the only place
        /// ExtensibleClassFactory accepts it, and it must not be repeated for the same class.
        /// </summary>
        static DSAppService()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// aggr is ignored, so the object is created with IntPtr.Zero as the second argument
        /// whether or not the runtime supplied an outer pointer.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSAppService), System.IntPtr.Zero);
        }
        
        /// <summary>
        /// No work is done here; the base COM class's construction triggers the callback registered
        /// above.
        /// </summary>
        public DSAppService()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("a93d7f6e-139f-4041-90e2-730342a5a962")]
    public class DSUserSettings : _DSUserSettingsClass
    {
        /// <summary>
        /// Runs once, on the first access to DSUserSettings, which is also what makes the callback
        /// ready for the first new DSUserSettings().
        /// </summary>
        static DSUserSettings()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The returned pointer must refer to an object of the class that the Type names, since
            // the runtime wraps it as this DSUserSettings instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSUserSettings), System.IntPtr.Zero);
        }
        
        public DSUserSettings()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("2617798c-f08a-4ab4-98ce-e7429feadb4d")]
    public class DSAppObject : _DSAppObjectClass
    {
        static DSAppObject()
        {
            // A class gets only one creation callback, so this delegate is the single route by
            // which DSAppObject instances obtain their objects.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof is this class and no other. Copying this block for a new wrapper means
            // changing both this typeof and the static constructor's owning class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSAppObject), System.IntPtr.Zero);
        }
        
        public DSAppObject()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("e0b6554c-f2e0-4143-af1a-5adae28596e5")]
    public class DSAlbionSimAddinCaller : _DSAlbionSimAddinCallerClass
    {
        static DSAlbionSimAddinCaller()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// Invoked once per construction, so creating several DSAlbionSimAddinCaller instances
        /// calls AnsCoCreateInstance once for each.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSAlbionSimAddinCaller), System.IntPtr.Zero);
        }
        
        public DSAlbionSimAddinCaller()
        {
        }
    }
    
    /// <summary>
    /// Event-argument classes are created through MiniCom like every other wrapper in this
    /// namespace; the base class's COM construction still runs the callback.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("852e083d-5f18-4714-846a-b34978115a0c")]
    public class DSCaptionChangedEventArgs : _DSCaptionChangedEventArgsClass
    {
        static DSCaptionChangedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The outer aggregation pointer is dropped here, as in every callback in this
            // namespace.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSCaptionChangedEventArgs), System.IntPtr.Zero);
        }
        
        public DSCaptionChangedEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("9199bea8-076c-42ae-bbe0-c6cd1aa208e8")]
    public class DSAddCADMaterialsEventArgs : _DSAddCADMaterialsEventArgsClass
    {
        static DSAddCADMaterialsEventArgs()
        {
            // Without this line, the runtime would activate the base COM class in its default way
            // rather than through MiniCom.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSAddCADMaterialsEventArgs), System.IntPtr.Zero);
        }
        
        /// <summary>
        /// The constructor takes no arguments, so nothing from the caller reaches the creation
        /// callback; the only inputs are the Type and IntPtr.Zero.
        /// </summary>
        public DSAddCADMaterialsEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("3427ec24-2998-410c-be39-2cbe37001c18")]
    public class DSEnvironmentDuplicatedEventArgs : _DSEnvironmentDuplicatedEventArgsClass
    {
        static DSEnvironmentDuplicatedEventArgs()
        {
            // The delegate wraps the private static method below; since the method is static, no
            // instance exists or is needed when the runtime calls it.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The Type passed carries the GuidAttribute declared on
            // DSEnvironmentDuplicatedEventArgs above.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSEnvironmentDuplicatedEventArgs), System.IntPtr.Zero);
        }
        
        public DSEnvironmentDuplicatedEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("e135a4ad-dd67-4f39-8db1-e45fc8d55d3d")]
    public class DSEnvironmentDeletedEventArgs : _DSEnvironmentDeletedEventArgsClass
    {
        static DSEnvironmentDeletedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof is written with its full namespace, so it cannot resolve to a same-named
            // type elsewhere.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSEnvironmentDeletedEventArgs), System.IntPtr.Zero);
        }
        
        public DSEnvironmentDeletedEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("30b4b5ba-e130-4eff-b83e-fe055f860df0")]
    public class DSMechGeometryAttachEventArgs : _DSMechGeometryAttachEventArgsClass
    {
        static DSMechGeometryAttachEventArgs()
        {
            // The static constructor holds the registration and nothing else, so first access to
            // the type has no other side effects here.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // What this returns becomes the object behind the new DSMechGeometryAttachEventArgs;
            // each call creates a separate object for a separate instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSMechGeometryAttachEventArgs), System.IntPtr.Zero);
        }
        
        public DSMechGeometryAttachEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("1c407e81-2db6-48b6-a5a0-c1c11407913e")]
    public class DSExternalLoadGroupDeletedEventArgs : _DSExternalLoadGroupDeletedEventArgsClass
    {
        static DSExternalLoadGroupDeletedEventArgs()
        {
            // Registering in the static constructor guarantees the order this pattern needs: the
            // callback exists before the first construction can ask for it.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSExternalLoadGroupDeletedEventArgs), System.IntPtr.Zero);
        }
        
        public DSExternalLoadGroupDeletedEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("e9d69ccf-a641-4d5f-95aa-ef2d97a946c1")]
    public class DSEnvironmentNewAnalysisEventArgs : _DSEnvironmentNewAnalysisEventArgsClass
    {
        static DSEnvironmentNewAnalysisEventArgs()
        {
            // Registration is per class, so this one applies to DSEnvironmentNewAnalysisEventArgs
            // alone and to no other wrapper in this namespace.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSEnvironmentNewAnalysisEventArgs), System.IntPtr.Zero);
        }
        
        public DSEnvironmentNewAnalysisEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("49f0a6b2-2a88-4b46-9273-ab5f0faf8c81")]
    public class DSEnvironmentLinkUnlinkAnalysisEventArgs : _DSEnvironmentLinkUnlinkAnalysisEventArgsClass
    {
        static DSEnvironmentLinkUnlinkAnalysisEventArgs()
        {
            // The runtime runs this exactly once even under concurrent first use, so the
            // registration cannot be made twice for the same class.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSEnvironmentLinkUnlinkAnalysisEventArgs), System.IntPtr.Zero);
        }
        
        public DSEnvironmentLinkUnlinkAnalysisEventArgs()
        {
        }
    }
    
    /// <summary>
    /// This and the other Ans-prefixed event-argument classes follow the same pattern as the
    /// DS-prefixed ones; only the GUID, the base class and the typeof differ.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("50bb0869-bab8-4dfe-a097-7815c6d47598")]
    public class AnsBeforeActionEventArgs : _AnsBeforeActionEventArgsClass
    {
        static AnsBeforeActionEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The incoming aggr is not forwarded; the second argument is always IntPtr.Zero.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.AnsBeforeActionEventArgs), System.IntPtr.Zero);
        }
        
        public AnsBeforeActionEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("27f1a8ba-d26b-4a5c-a3e2-f8db0ab4e5fe")]
    public class AnsRegisterFileEventArgs : _AnsRegisterFileEventArgsClass
    {
        static AnsRegisterFileEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // One call per new AnsRegisterFileEventArgs, each yielding its own unmanaged object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.AnsRegisterFileEventArgs), System.IntPtr.Zero);
        }
        
        public AnsRegisterFileEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("2ad14f68-d7e8-4fad-ba42-2744b5461e3b")]
    public class AnsEDOperationEventArgs : _AnsEDOperationEventArgsClass
    {
        static AnsEDOperationEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof must match the declaring class, or the Type handed to AnsCoCreateInstance
            // would describe another wrapper.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.AnsEDOperationEventArgs), System.IntPtr.Zero);
        }
        
        public AnsEDOperationEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("276fef69-5ac7-4b23-8870-ac0695acc213")]
    public class AnsCreateParameterEventArgs : _AnsCreateParameterEventArgsClass
    {
        static AnsCreateParameterEventArgs()
        {
            // The same registration as in every sibling class; only the owning class, and so the
            // callback it installs, differs.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.AnsCreateParameterEventArgs), System.IntPtr.Zero);
        }
        
        public AnsCreateParameterEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("9c0ee759-e326-4a21-833e-49bf430a0b61")]
    public class AnsCreateCustomParameterEventArgs : _AnsCreateCustomParameterEventArgsClass
    {
        static AnsCreateCustomParameterEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The returned pointer is used as the new instance's unmanaged object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.AnsCreateCustomParameterEventArgs), System.IntPtr.Zero);
        }
        
        public AnsCreateCustomParameterEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("e4234a24-8151-4696-adb3-197ab858c342")]
    public class AnsCreateUseCustomParameterInputEventArgs : _AnsCreateUseCustomParameterInputEventArgsClass
    {
        static AnsCreateUseCustomParameterInputEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The Type passed here carries this class's GuidAttribute.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.AnsCreateUseCustomParameterInputEventArgs), System.IntPtr.Zero);
        }
        
        public AnsCreateUseCustomParameterInputEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("89710bb1-03da-485c-aa45-5bb2dcca4ac3")]
    public class AnsAttributeEventArgs : _AnsAttributeEventArgsClass
    {
        static AnsAttributeEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Reached only through the delegate registered in the static constructor above, since
            // the method is private.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.AnsAttributeEventArgs), System.IntPtr.Zero);
        }
        
        public AnsAttributeEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("de359f26-bcd6-4e70-9800-d135163ef9be")]
    public class DSAllowBusyAPICallEventArgs : _DSAllowBusyAPICallEventArgsClass
    {
        static DSAllowBusyAPICallEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Dropping aggr means the unmanaged object is requested without the managed instance
            // as its outer object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSAllowBusyAPICallEventArgs), System.IntPtr.Zero);
        }
        
        public DSAllowBusyAPICallEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("a2c968d2-7e69-48f7-a3e4-76b15c2b3cda")]
    public class RefreshEventArgs : _RefreshEventArgsClass
    {
        static RefreshEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof names RefreshEventArgs with its full namespace, so it cannot resolve to a
            // same-named type from another namespace.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.RefreshEventArgs), System.IntPtr.Zero);
        }
        
        public RefreshEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("62a01784-08f3-4180-9cc7-f6be8276f946")]
    public class DSModelAssemblyUpdateRigidTransformsEventArgs : _DSModelAssemblyUpdateRigidTransformsEventArgsClass
    {
        static DSModelAssemblyUpdateRigidTransformsEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Each construction of this class makes one call here.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSModelAssemblyUpdateRigidTransformsEventArgs), System.IntPtr.Zero);
        }
        
        public DSModelAssemblyUpdateRigidTransformsEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("4c973ca6-b034-4e02-a85d-2b476678d1b0")]
    public class DSRemoteJobInformationEventArgs : _DSRemoteJobInformationEventArgsClass
    {
        static DSRemoteJobInformationEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Identical in shape to every other callback; only the typeof argument ties it to
            // DSRemoteJobInformationEventArgs.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSRemoteJobInformationEventArgs), System.IntPtr.Zero);
        }
        
        public DSRemoteJobInformationEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("7d1eaa83-6836-4509-8c1e-0c49443abe63")]
    public class DSPhysicsTypeModifiedEventArgs : _DSPhysicsTypeModifiedEventArgsClass
    {
        static DSPhysicsTypeModifiedEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The outer pointer is discarded, and IntPtr.Zero is passed instead.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSPhysicsTypeModifiedEventArgs), System.IntPtr.Zero);
        }
        
        public DSPhysicsTypeModifiedEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("a1eb6ef8-73b0-4347-9402-3eb2a139da6d")]
    public class AnsProcessingStateEventArgs : _AnsProcessingStateEventArgsClass
    {
        static AnsProcessingStateEventArgs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The runtime wraps the returned pointer as this instance's underlying object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.AnsProcessingStateEventArgs), System.IntPtr.Zero);
        }
        
        public AnsProcessingStateEventArgs()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("005063ba-0274-47ba-a178-04898af7ea83")]
    public class DSAppCommand : _DSAppCommandClass
    {
        /// <summary>
        /// Without this registration, DSAppCommand would be created by the base COM class's default
        /// activation instead of through MiniCom.
        /// </summary>
        static DSAppCommand()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSAppCommand), System.IntPtr.Zero);
        }
        
        public DSAppCommand()
        {
        }
    }
    
    /// <summary>
    /// The collection class DSAppCommands has its own GUID and its own callback, separate from
    /// those of its element class DSAppCommand.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6fb8c7fc-4dac-4ca1-8cd0-3b41385ea6a0")]
    public class DSAppCommands : _DSAppCommandsClass
    {
        static DSAppCommands()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The Type here is DSAppCommands, not DSAppCommand; the two near-identical names must
            // not be swapped when editing.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBApplet.DSAppCommands), System.IntPtr.Zero);
        }
        
        public DSAppCommands()
        {
        }
    }
}

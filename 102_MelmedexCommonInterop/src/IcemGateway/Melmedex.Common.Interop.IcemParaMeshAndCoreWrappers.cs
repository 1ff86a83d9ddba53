/*
 * Declares managed wrapper classes in three namespaces, one for each unmanaged object type. Each
 * one derives from the matching underscore-prefixed ...Class type and carries its own GUID. Every
 * wrapper follows the same pattern: its static constructor registers an object-creation callback
 * with ExtensibleClassFactory, and that callback builds the unmanaged object by calling
 * MiniCom.AnsCoCreateInstance with the wrapper's own type and IntPtr.Zero. The runtime runs the
 * static constructor before the first instance is built, so the callback is already in place when
 * construction needs the unmanaged part. The classes share no state, and each registration applies
 * only to the class that made it.
 */
namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// GuidAttribute fixes the GUID that the runtime reports for this managed class through
    /// Type.GUID, so no generated value is used. Every class in this file has a different value,
    /// and any new wrapper needs a value of its own.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8c945be0-297e-4dd0-a3e5-68bf8e8feca7")]
    public class IcemWBMeshService : Melmedex.Common.Interop.IcemGateway._IcemWBMeshServiceClass
    {
        /// <summary>
        /// The runtime runs this static constructor once, before the first instance is created or
        /// any static member is used. That puts the callback in place before a new
        /// IcemWBMeshService needs its unmanaged object. ExtensibleClassFactory ties the callback
        /// to the class whose static initializer makes the call, so the registration has to stay in
        /// the static constructor and cannot move to the instance constructor.
        /// </summary>
        static IcemWBMeshService() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(IcemWBMeshService.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The runtime calls this delegate while an instance is being constructed and treats the
        /// returned IntPtr as the unmanaged object that the managed instance extends.
        /// AnsCoCreateInstance receives this class's own type and IntPtr.Zero, so the type named in
        /// typeof must be the enclosing class.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.IcemGateway.IcemWBMeshService), System.IntPtr.Zero);
        /// <summary>
        /// The empty body adds no work of its own. The runtime invokes the registered delegate
        /// during base-class construction, so creating an instance with new goes through
        /// ClassFactoryCreateObjectDelegate before this body runs.
        /// </summary>
        public IcemWBMeshService()
        {
        }
    }
    [System.Runtime.InteropServices.GuidAttribute("c8aa3213-3741-4ffa-81d7-fcc865684494")]
    public class IGAssemblyMesh : Melmedex.Common.Interop.IcemGateway._IGAssemblyMeshClass
    {
        /// <summary>
        /// Because this call sits in the static constructor, it runs at most once per class.
        /// Creating many IGAssemblyMesh instances therefore registers the callback a single time
        /// and then calls the delegate once per instance.
        /// </summary>
        static IGAssemblyMesh() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(IGAssemblyMesh.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The typeof argument names IGAssemblyMesh itself. A block copied to make a new wrapper
        /// must have this type changed, or the new class would hand another class's type to
        /// AnsCoCreateInstance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.IcemGateway.IGAssemblyMesh), System.IntPtr.Zero);
        public IGAssemblyMesh()
        {
        }
    }
    [System.Runtime.InteropServices.GuidAttribute("7c23ec46-58c2-48d7-9c70-5fb0f70c6bd5")]
    public class IcemHexaBlocking : Melmedex.Common.Interop.IcemGateway._IcemHexaBlockingClass
    {
        /// <summary>
        /// Registration is per class. The callback registered for IcemHexaBlocking takes no part in
        /// constructing any other wrapper in this file, even though the code is identical in form.
        /// </summary>
        static IcemHexaBlocking() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(IcemHexaBlocking.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The method is private and static, so the only route to it is the delegate passed to
        /// RegisterObjectCreationCallback. Its parameter and return types must keep matching
        /// ObjectCreationDelegate.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.IcemGateway.IcemHexaBlocking), System.IntPtr.Zero);
        public IcemHexaBlocking()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    /// <summary>
    /// AddinObj opens the ParaMeshAddin group. It uses the same registration pattern as the
    /// IcemGateway wrappers above but derives from a base type in its own namespace.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("41717c05-8a72-4168-8783-91700b74c31f")]
    public class AddinObj : Melmedex.Common.Interop.ParaMeshAddin._AddinObjClass
    {
        /// <summary>
        /// The static constructor wraps the method group in an explicit ObjectCreationDelegate.
        /// That delegate is what ExtensibleClassFactory keeps and invokes for every later
        /// construction of AddinObj.
        /// </summary>
        static AddinObj() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AddinObj.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// Whatever pointer AnsCoCreateInstance returns is passed straight back to the runtime
        /// without checks, so this method has no failure handling of its own.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.AddinObj), System.IntPtr.Zero);
        public AddinObj()
        {
        }
    }
    [System.Runtime.InteropServices.GuidAttribute("4e751c9f-f8ee-4ddf-9f09-97b43806b362")]
    public class WB2Handler : Melmedex.Common.Interop.ParaMeshAddin._WB2HandlerClass
    {
        /// <summary>
        /// The first use of WB2Handler, whether by construction or by a static member access,
        /// triggers this registration before anything else in the class runs.
        /// </summary>
        static WB2Handler() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(WB2Handler.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The method builds one unmanaged object per call. Each managed WB2Handler instance
        /// therefore gets its own object and never shares one created for an earlier instance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.WB2Handler), System.IntPtr.Zero);
        public WB2Handler()
        {
        }
    }
    /// <summary>
    /// The GUID on ParaMeshAssembly is distinct from those of the other wrappers. Reusing a value
    /// from another class would give two managed types the same reported GUID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("599938e5-bb08-4116-8157-8637c240119e")]
    public class ParaMeshAssembly : Melmedex.Common.Interop.ParaMeshAddin._ParaMeshAssemblyClass
    {
        /// <summary>
        /// The delegate is registered for ParaMeshAssembly, the class running this static
        /// initializer. The typeof inside the callback names the same class, so registration and
        /// creation agree on the type.
        /// </summary>
        static ParaMeshAssembly() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ParaMeshAssembly.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// IntPtr.Zero is passed as the second argument on every call, so the only input that
        /// differs from one wrapper to the next is the type.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.ParaMeshAssembly), System.IntPtr.Zero);
        public ParaMeshAssembly()
        {
        }
    }
    [System.Runtime.InteropServices.GuidAttribute("76ce6378-4764-4116-889c-26bc03a4458e")]
    public class ParaMeshGfx : Melmedex.Common.Interop.ParaMeshAddin._ParaMeshGfxClass
    {
        /// <summary>
        /// The static constructor is an expression-bodied member, so the registration is its whole
        /// body, and adding setup here would mean converting it to a block body.
        /// </summary>
        static ParaMeshGfx() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ParaMeshGfx.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The runtime supplies the aggr value when ParaMeshGfx is constructed, and the method
        /// returns the pointer from AnsCoCreateInstance for the ParaMeshGfx type.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.ParaMeshGfx), System.IntPtr.Zero);
        public ParaMeshGfx()
        {
        }
    }
    /// <summary>
    /// ParaMeshMessages follows the same three-member layout as every wrapper here, consisting of a
    /// static constructor, a private creation delegate and an empty public constructor.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("fdd5e38b-c995-4a5d-acad-f9e5073d86d2")]
    public class ParaMeshMessages : Melmedex.Common.Interop.ParaMeshAddin._ParaMeshMessagesClass
    {
        static ParaMeshMessages() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ParaMeshMessages.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The delegate creates the unmanaged object for ParaMeshMessages, and that object is then
        /// bound to the managed instance under construction.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.ParaMeshMessages), System.IntPtr.Zero);
        public ParaMeshMessages()
        {
        }
    }
    /// <summary>
    /// DeleteEventArgs, like the other EventArgs-named classes that follow, is built by the same
    /// callback mechanism as the service-style wrappers, with no extra members.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("cdcd755a-b51b-4a9d-94fc-6d311f44d5bb")]
    public class DeleteEventArgs : Melmedex.Common.Interop.ParaMeshAddin._DeleteEventArgsClass
    {
        /// <summary>
        /// The callback must be registered before the first DeleteEventArgs instance is made, and
        /// the static constructor guarantees that order without any explicit call.
        /// </summary>
        static DeleteEventArgs() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(DeleteEventArgs.ClassFactoryCreateObjectDelegate));
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.DeleteEventArgs), System.IntPtr.Zero);
        public DeleteEventArgs()
        {
        }
    }
    /// <summary>
    /// This GUID identifies ModelChangedEventArgs only, and the class adds no members beyond the
    /// creation plumbing.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("980a3d98-8dea-4dbb-b400-829234bf5ed2")]
    public class ModelChangedEventArgs : Melmedex.Common.Interop.ParaMeshAddin._ModelChangedEventArgsClass
    {
        static ModelChangedEventArgs() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ModelChangedEventArgs.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// Returning the pointer is the delegate's only job. The members of ModelChangedEventArgs
        /// come from its base type.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.ModelChangedEventArgs), System.IntPtr.Zero);
        public ModelChangedEventArgs()
        {
        }
    }
    /// <summary>
    /// ParameterCreatedEventArgs starts a group of four parameter-related argument classes. All
    /// four use the same pattern, each with its own GUID and base type.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("ad7962a1-2899-46cf-80ae-942cffae65cd")]
    public class ParameterCreatedEventArgs : Melmedex.Common.Interop.ParaMeshAddin._ParameterCreatedEventArgsClass
    {
        static ParameterCreatedEventArgs() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ParameterCreatedEventArgs.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The typeof here must name ParameterCreatedEventArgs. If it named a sibling such as
        /// ParameterDeletedEventArgs, the wrong type would reach AnsCoCreateInstance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.ParameterCreatedEventArgs), System.IntPtr.Zero);
        public ParameterCreatedEventArgs()
        {
        }
    }
    /// <summary>
    /// ParameterDeletedEventArgs differs from its neighbours only in its name, GUID and base type,
    /// so edits made to one wrapper must be repeated in the others to keep the pattern uniform.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("03fb50ab-851f-4199-a350-5aa3b5ef6362")]
    public class ParameterDeletedEventArgs : Melmedex.Common.Interop.ParaMeshAddin._ParameterDeletedEventArgsClass
    {
        /// <summary>
        /// The registration runs on first use of ParameterDeletedEventArgs and is not repeated for
        /// later instances.
        /// </summary>
        static ParameterDeletedEventArgs() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ParameterDeletedEventArgs.ClassFactoryCreateObjectDelegate));
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.ParameterDeletedEventArgs), System.IntPtr.Zero);
        public ParameterDeletedEventArgs()
        {
        }
    }
    /// <summary>
    /// The GUID of ParameterLinkedEventArgs is fixed in source, so it stays the same across builds
    /// and does not depend on the assembly or type name.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("81665f46-23b6-4011-9054-af19806f2d9e")]
    public class ParameterLinkedEventArgs : Melmedex.Common.Interop.ParaMeshAddin._ParameterLinkedEventArgsClass
    {
        static ParameterLinkedEventArgs() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ParameterLinkedEventArgs.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The type passed here is ParameterLinkedEventArgs, which matches the class that
        /// registered this delegate in its static constructor.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.ParameterLinkedEventArgs), System.IntPtr.Zero);
        public ParameterLinkedEventArgs()
        {
        }
    }
    /// <summary>
    /// ParameterUnlinkedEventArgs closes the parameter-event group and has the same construction
    /// flow as the other three.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("cc62d6ec-1c96-48c5-bd9b-66f74387ca36")]
    public class ParameterUnlinkedEventArgs : Melmedex.Common.Interop.ParaMeshAddin._ParameterUnlinkedEventArgsClass
    {
        static ParameterUnlinkedEventArgs() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ParameterUnlinkedEventArgs.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The delegate is invoked once for each new ParameterUnlinkedEventArgs and hands back a
        /// fresh unmanaged object each time.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.ParameterUnlinkedEventArgs), System.IntPtr.Zero);
        public ParameterUnlinkedEventArgs()
        {
        }
    }
    /// <summary>
    /// ProgressUpdatedEventArgs carries no managed state of its own. Its data lives in the base
    /// type and the unmanaged object it extends.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("f6fdc715-9069-483e-b752-be8fc24ed342")]
    public class ProgressUpdatedEventArgs : Melmedex.Common.Interop.ParaMeshAddin._ProgressUpdatedEventArgsClass
    {
        /// <summary>
        /// Static initialization of ProgressUpdatedEventArgs happens before its first construction.
        /// That is the point at which this callback becomes available to the runtime.
        /// </summary>
        static ProgressUpdatedEventArgs() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ProgressUpdatedEventArgs.ClassFactoryCreateObjectDelegate));
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.ProgressUpdatedEventArgs), System.IntPtr.Zero);
        public ProgressUpdatedEventArgs()
        {
        }
    }
    /// <summary>
    /// RequestACLEReleaseEventArgs keeps the name exactly as declared, and its GUID and base type
    /// follow the same one-to-one pairing as the other wrappers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("284ecb8d-ef9a-42cd-8f2e-6b0395040716")]
    public class RequestACLEReleaseEventArgs : Melmedex.Common.Interop.ParaMeshAddin._RequestACLEReleaseEventArgsClass
    {
        static RequestACLEReleaseEventArgs() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(RequestACLEReleaseEventArgs.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The method passes typeof(RequestACLEReleaseEventArgs) and IntPtr.Zero and returns the
        /// resulting pointer unchanged.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.RequestACLEReleaseEventArgs), System.IntPtr.Zero);
        public RequestACLEReleaseEventArgs()
        {
        }
    }
    /// <summary>
    /// ParaMeshLegacyParameter is the last ParaMeshAddin wrapper, with its own GUID and base type.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("529d6e4f-e90c-421e-bf66-0fea71f15163")]
    public class ParaMeshLegacyParameter : Melmedex.Common.Interop.ParaMeshAddin._ParaMeshLegacyParameterClass
    {
        static ParaMeshLegacyParameter() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ParaMeshLegacyParameter.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// Creation for ParaMeshLegacyParameter goes entirely through this delegate, and the public
        /// constructor below adds nothing after it.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ParaMeshAddin.ParaMeshLegacyParameter), System.IntPtr.Zero);
        public ParaMeshLegacyParameter()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    /// <summary>
    /// The AnsCoreObjects group begins with AnsDelegate. These wrappers use the same registration
    /// and creation code as the two groups above.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4f280daa-dd6f-4dd2-b2e9-608e892ad8c9")]
    public class AnsDelegate : Melmedex.Common.Interop.AnsCoreObjects._AnsDelegateClass
    {
        /// <summary>
        /// The static constructor of AnsDelegate registers a delegate that points at its own
        /// private method. This ObjectCreationDelegate from InteropServices is unrelated to
        /// anything the class name may suggest.
        /// </summary>
        static AnsDelegate() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsDelegate.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The delegate returns the unmanaged object for AnsDelegate, built by AnsCoCreateInstance
        /// from the class type and IntPtr.Zero.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsDelegate), System.IntPtr.Zero);
        public AnsDelegate()
        {
        }
    }
    /// <summary>
    /// AnsCoordinateSystem, AnsCoordinateSystemColl and AnsTransformableCoordinateSystem are
    /// separate wrappers, each with its own GUID and its own registration.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8dc70954-6851-4e04-b775-be8947b55ca5")]
    public class AnsCoordinateSystem : Melmedex.Common.Interop.AnsCoreObjects._AnsCoordinateSystemClass
    {
        /// <summary>
        /// This registration is separate from the one made in AnsCoordinateSystemColl. Each class
        /// registers only for itself.
        /// </summary>
        static AnsCoordinateSystem() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsCoordinateSystem.ClassFactoryCreateObjectDelegate));
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsCoordinateSystem), System.IntPtr.Zero);
        public AnsCoordinateSystem()
        {
        }
    }
    /// <summary>
    /// AnsCoordinateSystemColl has its own base type and does not derive from AnsCoordinateSystem,
    /// so the two share no construction path.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9ad4489b-f26b-40fe-8668-790813068807")]
    public class AnsCoordinateSystemColl : Melmedex.Common.Interop.AnsCoreObjects._AnsCoordinateSystemCollClass
    {
        static AnsCoordinateSystemColl() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsCoordinateSystemColl.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The type passed is AnsCoordinateSystemColl, which matches this class and not its
        /// similarly named neighbour.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsCoordinateSystemColl), System.IntPtr.Zero);
        public AnsCoordinateSystemColl()
        {
        }
    }
    /// <summary>
    /// AnsTransformableCoordinateSystem derives from its own underscore-prefixed base type, not
    /// from the AnsCoordinateSystem wrapper above.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("827ad68c-6dbe-4c05-9577-21dba972473d")]
    public class AnsTransformableCoordinateSystem : Melmedex.Common.Interop.AnsCoreObjects._AnsTransformableCoordinateSystemClass
    {
        static AnsTransformableCoordinateSystem() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsTransformableCoordinateSystem.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The creation call names AnsTransformableCoordinateSystem, so the unmanaged object built
        /// here belongs to this class alone.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsTransformableCoordinateSystem), System.IntPtr.Zero);
        public AnsTransformableCoordinateSystem()
        {
        }
    }
    /// <summary>
    /// AnsXYZ and AnsXYZColl follow the pattern with different GUIDs and base types.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3f8bc534-b32a-4e5f-b989-a881f5785d07")]
    public class AnsXYZ : Melmedex.Common.Interop.AnsCoreObjects._AnsXYZClass
    {
        static AnsXYZ() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsXYZ.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The delegate produces one unmanaged AnsXYZ object per managed instance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsXYZ), System.IntPtr.Zero);
        public AnsXYZ()
        {
        }
    }
    /// <summary>
    /// The GUID of AnsXYZColl differs from that of AnsXYZ, so the two are reported as distinct
    /// types.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("27f96fea-4bbd-4a22-bdb9-08ca015ad3f1")]
    public class AnsXYZColl : Melmedex.Common.Interop.AnsCoreObjects._AnsXYZCollClass
    {
        /// <summary>
        /// AnsXYZColl registers its callback once, on first use, as every other wrapper here does.
        /// </summary>
        static AnsXYZColl() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsXYZColl.ClassFactoryCreateObjectDelegate));
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsXYZColl), System.IntPtr.Zero);
        public AnsXYZColl()
        {
        }
    }
    /// <summary>
    /// AnsDoubleColl starts a run of collection wrappers for different element kinds, each a
    /// separate class with the same plumbing.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("f5dfc45c-dbee-483c-8900-3700e92322ce")]
    public class AnsDoubleColl : Melmedex.Common.Interop.AnsCoreObjects._AnsDoubleCollClass
    {
        static AnsDoubleColl() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsDoubleColl.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// Construction of AnsDoubleColl routes through this method, which passes the class type to
        /// AnsCoCreateInstance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsDoubleColl), System.IntPtr.Zero);
        public AnsDoubleColl()
        {
        }
    }
    /// <summary>
    /// AnsBSTRColl keeps its name as declared and follows the same pattern as AnsDoubleColl.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("aacec843-2c7a-40d8-9998-b8c4a42d01de")]
    public class AnsBSTRColl : Melmedex.Common.Interop.AnsCoreObjects._AnsBSTRCollClass
    {
        static AnsBSTRColl() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsBSTRColl.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The returned pointer becomes the unmanaged part of the new AnsBSTRColl instance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsBSTRColl), System.IntPtr.Zero);
        public AnsBSTRColl()
        {
        }
    }
    /// <summary>
    /// AnsReference has its own GUID and base type, separate from AnsReferenceColl below.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("974af4f5-9dcf-401b-80d0-0153b05d4212")]
    public class AnsReference : Melmedex.Common.Interop.AnsCoreObjects._AnsReferenceClass
    {
        static AnsReference() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsReference.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The typeof names AnsReference and not AnsReferenceColl, so each wrapper keeps its own
        /// type in its own callback.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsReference), System.IntPtr.Zero);
        public AnsReference()
        {
        }
    }
    /// <summary>
    /// AnsReferenceColl is a separate wrapper whose registration does not depend on AnsReference
    /// having been used first.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("213d8ed0-c2d8-4dc0-92ff-dec8f3a40af0")]
    public class AnsReferenceColl : Melmedex.Common.Interop.AnsCoreObjects._AnsReferenceCollClass
    {
        static AnsReferenceColl() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsReferenceColl.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The delegate builds the unmanaged AnsReferenceColl object from the class type and
        /// IntPtr.Zero.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsReferenceColl), System.IntPtr.Zero);
        public AnsReferenceColl()
        {
        }
    }
    /// <summary>
    /// MimeLixressedStream keeps the name exactly as declared, and its base type carries the same
    /// spelling.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("124ccf21-54e6-4121-9909-4128647bb4dc")]
    public class MimeLixressedStream : Melmedex.Common.Interop.AnsCoreObjects._MimeLixressedStreamClass
    {
        static MimeLixressedStream() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(MimeLixressedStream.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The type passed here must match the class name spelled as declared, which it does.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.MimeLixressedStream), System.IntPtr.Zero);
        public MimeLixressedStream()
        {
        }
    }
    /// <summary>
    /// AnsZPack and AnsZUnpack are two separate wrappers with different GUIDs and independent
    /// registrations.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4cfcdb7a-bef4-4584-bfc3-8011d16a1b92")]
    public class AnsZPack : Melmedex.Common.Interop.AnsCoreObjects._AnsZPackClass
    {
        static AnsZPack() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsZPack.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// Each new AnsZPack receives a freshly created unmanaged object from this call.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsZPack), System.IntPtr.Zero);
        public AnsZPack()
        {
        }
    }
    /// <summary>
    /// AnsZUnpack registers its own callback and does not reuse the one registered by AnsZPack.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("81f63804-9bea-4d05-a61d-27fa601109a9")]
    public class AnsZUnpack : Melmedex.Common.Interop.AnsCoreObjects._AnsZUnpackClass
    {
        static AnsZUnpack() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsZUnpack.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The creation call names AnsZUnpack, which pairs the object with this class.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsZUnpack), System.IntPtr.Zero);
        public AnsZUnpack()
        {
        }
    }
    /// <summary>
    /// AnsLegendStyleManager follows the same pattern and holds no static or instance fields.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("62729c6e-f4ff-4a86-ac7a-fbb629c644a3")]
    public class AnsLegendStyleManager : Melmedex.Common.Interop.AnsCoreObjects._AnsLegendStyleManagerClass
    {
        static AnsLegendStyleManager() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsLegendStyleManager.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The delegate returns the unmanaged object for AnsLegendStyleManager unchanged.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsLegendStyleManager), System.IntPtr.Zero);
        public AnsLegendStyleManager()
        {
        }
    }
    /// <summary>
    /// AnsMultiplatformStream has its own GUID and base type and follows the standard registration
    /// flow.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("82d997bc-a176-4aee-9afc-b3f86aa1fa55")]
    public class AnsMultiplatformStream : Melmedex.Common.Interop.AnsCoreObjects._AnsMultiplatformStreamClass
    {
        static AnsMultiplatformStream() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsMultiplatformStream.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// AnsCoCreateInstance receives typeof(AnsMultiplatformStream), and its result is the
        /// delegate's return value.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsMultiplatformStream), System.IntPtr.Zero);
        public AnsMultiplatformStream()
        {
        }
    }
    /// <summary>
    /// AnsIntColl, AnsUINTColl, AnsVARIANTColl and AnsIDispColl are four separate collection
    /// wrappers with identical construction code.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("28baf168-439d-4525-9270-e9efa06f2e74")]
    public class AnsIntColl : Melmedex.Common.Interop.AnsCoreObjects._AnsIntCollClass
    {
        static AnsIntColl() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsIntColl.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The typeof here is AnsIntColl and must differ from the types used by the other
        /// collection wrappers.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsIntColl), System.IntPtr.Zero);
        public AnsIntColl()
        {
        }
    }
    /// <summary>
    /// AnsUINTColl keeps the capitalisation of its declared name, which matches its base type.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0268cbf1-d764-4d09-814b-c6c1459005e0")]
    public class AnsUINTColl : Melmedex.Common.Interop.AnsCoreObjects._AnsUINTCollClass
    {
        static AnsUINTColl() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsUINTColl.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The delegate creates the unmanaged AnsUINTColl object each time an instance is
        /// constructed.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsUINTColl), System.IntPtr.Zero);
        public AnsUINTColl()
        {
        }
    }
    /// <summary>
    /// AnsVARIANTColl registers its callback in its own static constructor, independently of the
    /// neighbouring collection classes.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3d2ba4e5-c655-40b0-82ac-cf6ff69faecd")]
    public class AnsVARIANTColl : Melmedex.Common.Interop.AnsCoreObjects._AnsVARIANTCollClass
    {
        static AnsVARIANTColl() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsVARIANTColl.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The method passes typeof(AnsVARIANTColl) and IntPtr.Zero and returns the pointer as the
        /// unmanaged instance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsVARIANTColl), System.IntPtr.Zero);
        public AnsVARIANTColl()
        {
        }
    }
    /// <summary>
    /// AnsIDispColl is the last of the collection wrappers in this run and has the same
    /// construction flow.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9691c7f5-b8ca-40b0-918b-0bb694d126b5")]
    public class AnsIDispColl : Melmedex.Common.Interop.AnsCoreObjects._AnsIDispCollClass
    {
        static AnsIDispColl() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsIDispColl.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// Construction of AnsIDispColl always calls this method before the empty public
        /// constructor body runs.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsIDispColl), System.IntPtr.Zero);
        public AnsIDispColl()
        {
        }
    }
    /// <summary>
    /// AnsBoundingBox carries its own GUID and adds no members beyond the creation plumbing.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("5eec3edd-da27-482d-beb4-14001ff03372")]
    public class AnsBoundingBox : Melmedex.Common.Interop.AnsCoreObjects._AnsBoundingBoxClass
    {
        static AnsBoundingBox() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsBoundingBox.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The callback builds the unmanaged AnsBoundingBox object for each new managed instance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsBoundingBox), System.IntPtr.Zero);
        public AnsBoundingBox()
        {
        }
    }
    /// <summary>
    /// AnsTensor follows the same pattern, with the registration in the static constructor and
    /// creation in the private delegate.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("52a86061-de67-4f62-8e99-0b5100b441c4")]
    public class AnsTensor : Melmedex.Common.Interop.AnsCoreObjects._AnsTensorClass
    {
        static AnsTensor() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsTensor.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// typeof(AnsTensor) is the only value that sets this call apart from the other wrappers'
        /// calls.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsTensor), System.IntPtr.Zero);
        public AnsTensor()
        {
        }
    }
    /// <summary>
    /// AnsCancelEventArgs and AnsPropertyChangeEventArgs are argument types built by the same
    /// callback mechanism as the core object wrappers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("077d875d-22e0-4c11-aeac-ee4399c94e29")]
    public class AnsCancelEventArgs : Melmedex.Common.Interop.AnsCoreObjects._AnsCancelEventArgsClass
    {
        static AnsCancelEventArgs() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsCancelEventArgs.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The delegate returns the unmanaged AnsCancelEventArgs object, which the runtime binds to
        /// the new instance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsCancelEventArgs), System.IntPtr.Zero);
        public AnsCancelEventArgs()
        {
        }
    }
    /// <summary>
    /// AnsPropertyChangeEventArgs has a GUID distinct from every other class here.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("b15bb17e-e989-4f50-bc32-48a5c3ae3dc8")]
    public class AnsPropertyChangeEventArgs : Melmedex.Common.Interop.AnsCoreObjects._AnsPropertyChangeEventArgsClass
    {
        static AnsPropertyChangeEventArgs() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsPropertyChangeEventArgs.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// Creation for AnsPropertyChangeEventArgs passes its own type and IntPtr.Zero to
        /// AnsCoCreateInstance.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsPropertyChangeEventArgs), System.IntPtr.Zero);
        public AnsPropertyChangeEventArgs()
        {
        }
    }
    /// <summary>
    /// AnsTransform and AnsTransformColl are separate wrappers, each registering its own callback.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("46b59800-dc66-4ed0-ac9e-67980265a25f")]
    public class AnsTransform : Melmedex.Common.Interop.AnsCoreObjects._AnsTransformClass
    {
        static AnsTransform() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsTransform.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The type passed is AnsTransform, not AnsTransformColl, so the two keep separate
        /// unmanaged objects.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsTransform), System.IntPtr.Zero);
        public AnsTransform()
        {
        }
    }
    /// <summary>
    /// AnsTransformColl derives from its own base type and has no construction link to
    /// AnsTransform.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9f5d8bec-1fbe-4c36-986c-c3130846f4d7")]
    public class AnsTransformColl : Melmedex.Common.Interop.AnsCoreObjects._AnsTransformCollClass
    {
        static AnsTransformColl() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsTransformColl.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// Each new AnsTransformColl gets one unmanaged object from this call.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsTransformColl), System.IntPtr.Zero);
        public AnsTransformColl()
        {
        }
    }
    /// <summary>
    /// AnsProgress follows the standard pattern with no added state.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1fccbb8e-54a3-4f33-b63d-d24523c1e233")]
    public class AnsProgress : Melmedex.Common.Interop.AnsCoreObjects._AnsProgressClass
    {
        static AnsProgress() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsProgress.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The delegate builds the unmanaged AnsProgress object from the class type and
        /// IntPtr.Zero.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsProgress), System.IntPtr.Zero);
        public AnsProgress()
        {
        }
    }
    /// <summary>
    /// AnsEnumerator is the last wrapper here, and changing its GUID changes the value reported
    /// through Type.GUID for this class.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7d518e0d-737c-45ca-8a0b-1e17ed4cece7")]
    public class AnsEnumerator : Melmedex.Common.Interop.AnsCoreObjects._AnsEnumeratorClass
    {
        /// <summary>
        /// As with every wrapper, the callback for AnsEnumerator is registered on first use of the
        /// class and stays registered afterwards.
        /// </summary>
        static AnsEnumerator() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsEnumerator.ClassFactoryCreateObjectDelegate));
        /// <summary>
        /// The returned pointer is the unmanaged AnsEnumerator object that each managed instance
        /// extends.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsCoreObjects.AnsEnumerator), System.IntPtr.Zero);
        public AnsEnumerator()
        {
        }
    }
}

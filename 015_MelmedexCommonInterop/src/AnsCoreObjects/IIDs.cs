/*
 * Gives managed subclasses of COM interop classes a creation path that runs through
 * MiniCom.AnsCoCreateInstance instead of the runtime's own COM activation. Each class has its own
 * Guid attribute, and its static constructor registers a private callback with
 * ExtensibleClassFactory. When code calls new on one of these classes, the base interop
 * constructor asks the runtime for the unmanaged object, and the runtime invokes that callback.
 * The callback passes the class's own Type and a zero outer pointer to the helper and returns the
 * interface pointer it gets back. The instance constructors are empty, so all creation work
 * happens in the callback, and the same pattern repeats unchanged in all four namespaces.
 */
using Ans.ComponentSystem.Interop;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    /// <summary>
    /// The Guid attribute fixes the identity that COM and Type.GUID report for this managed class,
    /// and altering it changes the class for anything that looks it up by that GUID.
    /// </summary>
    [Guid("8dcc2e75-359b-4dc1-b7ac-eb2180096409")]
    public class AnsTransform : _AnsTransformClass
    {
        /// <summary>
        /// ExtensibleClassFactory accepts a registration only from the static constructor of the
        /// class that extends the COM type, and only once per class, so this call cannot move into
        /// the instance constructor or a shared helper.
        /// </summary>
        static AnsTransform()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is the IUnknown of the managed object under construction, offered so the native
        /// object could aggregate it; it is not used, and IntPtr.Zero is sent to the helper in its
        /// place.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Whatever pointer the helper returns is what the runtime wraps as the unmanaged part
            // of the new AnsTransform, so its lifetime is then managed through that wrapper.
            return MiniCom.AnsCoCreateInstance(typeof(AnsTransform), System.IntPtr.Zero);
        }

        /// <summary>
        /// Nothing runs here: the base interop constructor runs first, and in it the runtime calls
        /// the registered callback instead of activating the base class's CLSID.
        /// </summary>
        public AnsTransform()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [Guid("bdd62bfd-1c39-4e5f-bda4-bdb617b40e0c")]
    public class AnsTransformColl : _AnsTransformCollClass
    {
        /// <summary>
        /// Runs once per type, before the first AnsTransformColl is constructed, so the callback is
        /// already registered when the base constructor needs an unmanaged object.
        /// </summary>
        static AnsTransformColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof names this derived class, not _AnsTransformCollClass. A block copied from
            // another class must change this argument too, or the helper receives the other
            // class's Type.
            return MiniCom.AnsCoCreateInstance(typeof(AnsTransformColl), System.IntPtr.Zero);
        }

        public AnsTransformColl()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [Guid("1f79df7f-f324-487b-acba-d8abb49fe230")]
    public class AnsProgress : _AnsProgressClass
    {
        static AnsProgress()
        {
            // A second registration for the same class would throw, and the static constructor
            // avoids that because the runtime runs it only once.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsProgress), System.IntPtr.Zero);
        }

        /// <summary>
        /// By the time this empty body runs, the base constructor has already received the native
        /// instance from the callback, so callers need only a plain new.
        /// </summary>
        public AnsProgress()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [Guid("c2c87517-aee0-4a0f-916a-7b67bcb7febf")]
    public class AnsEnumerator : _AnsEnumeratorClass
    {
        static AnsEnumerator()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// Only the Type differs between the callbacks in this file. None of them hands the managed
        /// outer pointer to the helper.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsEnumerator), System.IntPtr.Zero);
        }

        public AnsEnumerator()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    /// <summary>
    /// Each class here carries a distinct GUID, and two classes sharing one would give COM the same
    /// identity for both.
    /// </summary>
    [Guid("ca6a4190-c326-409e-b576-699788a7830e")]
    public class AnsEnumerable : _AnsEnumerableClass
    {
        static AnsEnumerable()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// Must match ObjectCreationDelegate, one IntPtr in and one IntPtr out. It is static
        /// because the runtime calls it while the managed instance is still being built.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsEnumerable), System.IntPtr.Zero);
        }

        public AnsEnumerable()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [Guid("5bffe3f3-3007-416e-a5b3-4ba7a7ba9fff")]
    public class AnsWorksheetColumnData : _AnsWorksheetColumnDataClass
    {
        static AnsWorksheetColumnData()
        {
            // The delegate wraps a private static method, so no other code can call the callback
            // directly, yet the runtime can still invoke it through the registered delegate.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetColumnData), System.IntPtr.Zero);
        }

        /// <summary>
        /// Kept public and parameterless so that both new and type-based creation such as
        /// Activator.CreateInstance reach the base constructor that triggers the callback.
        /// </summary>
        public AnsWorksheetColumnData()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [Guid("84fe50f4-b513-48bb-a33e-9a3993e7b59b")]
    public class AnsWorksheetInitialData : _AnsWorksheetInitialDataClass
    {
        static AnsWorksheetInitialData()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetInitialData), System.IntPtr.Zero);
        }

        /// <summary>
        /// Adding code here cannot influence which native object is created, because the callback
        /// has already returned by the time this body runs.
        /// </summary>
        public AnsWorksheetInitialData()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [Guid("762f0777-6eb1-4175-a875-ba13aed3cce2")]
    public class AnsWorksheetData : _AnsWorksheetDataClass
    {
        /// <summary>
        /// Touching any static member of AnsWorksheetData also runs this constructor, so
        /// registration may take place before the first instance is requested.
        /// </summary>
        static AnsWorksheetData()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // This method does no lookup of its own. The choice of native object rests entirely
            // with the helper and the Type it receives.
            return MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetData), System.IntPtr.Zero);
        }

        public AnsWorksheetData()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [Guid("fcf8e0ee-160c-4c6b-a09c-b6011e31fd35")]
    public class AnsWorksheetController : _AnsWorksheetControllerClass
    {
        static AnsWorksheetController()
        {
            // Registration is tied to AnsWorksheetController itself; a class derived from it would
            // need its own static constructor and callback to get the same creation path.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetController), System.IntPtr.Zero);
        }

        public AnsWorksheetController()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [Guid("03ab81ca-7533-4d72-9cd1-54ac2c9b13b4")]
    public class AnsSingletonManager : _AnsSingletonManagerClass
    {
        static AnsSingletonManager()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Each new AnsSingletonManager makes a fresh call here, and nothing in this class
            // caches the returned pointer, so any sharing of one native instance would have to
            // come from the helper.
            return MiniCom.AnsCoCreateInstance(typeof(AnsSingletonManager), System.IntPtr.Zero);
        }

        public AnsSingletonManager()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [Guid("50c9ed15-ad2d-4afe-9f95-7981c1b90ffd")]
    public class AnsPropertyBag : _AnsPropertyBagClass
    {
        /// <summary>
        /// Same registration as the classes above. The runtime keeps the delegate passed here and
        /// invokes it on each construction of AnsPropertyBag.
        /// </summary>
        static AnsPropertyBag()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsPropertyBag), System.IntPtr.Zero);
        }

        public AnsPropertyBag()
        {
        }
    }
}
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    /// <summary>
    /// DUMMYACO is registered exactly like the other classes, and no member here treats it
    /// differently.
    /// </summary>
    [Guid("7348e869-9c19-40ce-80cb-81440a14adc5")]
    public class DUMMYACO : _DUMMYACOClass
    {
        static DUMMYACO()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // As in every callback here, the second argument is IntPtr.Zero, not aggr.
            return MiniCom.AnsCoCreateInstance(typeof(DUMMYACO), System.IntPtr.Zero);
        }

        public DUMMYACO()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    /// <summary>
    /// The pattern is the same in this namespace: the same MiniCom helper serves these classes as
    /// it serves the core objects above.
    /// </summary>
    [Guid("41717c05-8a72-4168-8783-91700b74c31f")]
    public class AddinObj : _AddinObjClass
    {
        static AddinObj()
        {
            // Without this registration the runtime would fall back to its own activation of the
            // base interop class when AddinObj is constructed.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AddinObj), System.IntPtr.Zero);
        }

        public AddinObj()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    /// <summary>
    /// The GUID identifies WB2Handler itself, separately from the GUID carried by its base interop
    /// class.
    /// </summary>
    [Guid("4e751c9f-f8ee-4ddf-9f09-97b43806b362")]
    public class WB2Handler : _WB2HandlerClass
    {
        static WB2Handler()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passing typeof(WB2Handler) lets the one shared helper tell this request apart from
            // requests made by the other classes.
            return MiniCom.AnsCoCreateInstance(typeof(WB2Handler), System.IntPtr.Zero);
        }

        public WB2Handler()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    [Guid("599938e5-bb08-4116-8157-8637c240119e")]
    public class ParaMeshAssembly : _ParaMeshAssemblyClass
    {
        /// <summary>
        /// Static constructor order across classes is not fixed; each class registers only its own
        /// callback, so none depends on another having been created first.
        /// </summary>
        static ParaMeshAssembly()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ParaMeshAssembly), System.IntPtr.Zero);
        }

        /// <summary>
        /// Left empty; any set-up that needs the native object can go here, since the object exists
        /// once the base constructor returns.
        /// </summary>
        public ParaMeshAssembly()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    [Guid("76ce6378-4764-4116-889c-26bc03a4458e")]
    public class ParaMeshGfx : _ParaMeshGfxClass
    {
        static ParaMeshGfx()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is accepted to satisfy the delegate signature and is otherwise ignored.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ParaMeshGfx), System.IntPtr.Zero);
        }

        public ParaMeshGfx()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    [Guid("fdd5e38b-c995-4a5d-acad-f9e5073d86d2")]
    public class ParaMeshMessages : _ParaMeshMessagesClass
    {
        static ParaMeshMessages()
        {
            // Registration happens lazily, on first use of ParaMeshMessages, not when the assembly
            // loads.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ParaMeshMessages), System.IntPtr.Zero);
        }

        public ParaMeshMessages()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    /// <summary>
    /// The event-argument classes are built the same way, so constructing one in managed code
    /// creates a native object through the helper rather than a purely managed instance.
    /// </summary>
    [Guid("cdcd755a-b51b-4a9d-94fc-6d311f44d5bb")]
    public class DeleteEventArgs : _DeleteEventArgsClass
    {
        static DeleteEventArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The Type passed is DeleteEventArgs, the managed subclass, which is what the helper
            // sees for every new DeleteEventArgs.
            return MiniCom.AnsCoCreateInstance(typeof(DeleteEventArgs), System.IntPtr.Zero);
        }

        public DeleteEventArgs()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    [Guid("980a3d98-8dea-4dbb-b400-829234bf5ed2")]
    public class ModelChangedEventArgs : _ModelChangedEventArgsClass
    {
        /// <summary>
        /// One callback per class: ModelChangedEventArgs cannot reuse the delegate registered for
        /// DeleteEventArgs, because each registration belongs to the class whose static constructor
        /// makes it.
        /// </summary>
        static ModelChangedEventArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ModelChangedEventArgs), System.IntPtr.Zero);
        }

        /// <summary>
        /// Fields need not be set here; the object's data lives on the native side reached through
        /// the base interop class.
        /// </summary>
        public ModelChangedEventArgs()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    [Guid("ad7962a1-2899-46cf-80ae-942cffae65cd")]
    public class ParameterCreatedEventArgs : _ParameterCreatedEventArgsClass
    {
        static ParameterCreatedEventArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// The return value goes straight back to the runtime without a check, so a null pointer
        /// from the helper is passed on as-is.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ParameterCreatedEventArgs), System.IntPtr.Zero);
        }

        public ParameterCreatedEventArgs()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    /// <summary>
    /// Distinct GUID from ParameterCreatedEventArgs, even though both classes share the same
    /// structure.
    /// </summary>
    [Guid("03fb50ab-851f-4199-a350-5aa3b5ef6362")]
    public class ParameterDeletedEventArgs : _ParameterDeletedEventArgsClass
    {
        static ParameterDeletedEventArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ParameterDeletedEventArgs), System.IntPtr.Zero);
        }

        /// <summary>
        /// Empty body, as in every class in this file; construction cost is the cost of the helper
        /// call.
        /// </summary>
        public ParameterDeletedEventArgs()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    [Guid("81665f46-23b6-4011-9054-af19806f2d9e")]
    public class ParameterLinkedEventArgs : _ParameterLinkedEventArgsClass
    {
        static ParameterLinkedEventArgs()
        {
            // Placing this call anywhere except the static constructor would make
            // ExtensibleClassFactory refuse it.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ParameterLinkedEventArgs), System.IntPtr.Zero);
        }

        public ParameterLinkedEventArgs()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    [Guid("cc62d6ec-1c96-48c5-bd9b-66f74387ca36")]
    public class ParameterUnlinkedEventArgs : _ParameterUnlinkedEventArgsClass
    {
        static ParameterUnlinkedEventArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof must stay in step with the class name whenever this class is renamed or
            // copied.
            return MiniCom.AnsCoCreateInstance(typeof(ParameterUnlinkedEventArgs), System.IntPtr.Zero);
        }

        public ParameterUnlinkedEventArgs()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    [Guid("f6fdc715-9069-483e-b752-be8fc24ed342")]
    public class ProgressUpdatedEventArgs : _ProgressUpdatedEventArgsClass
    {
        /// <summary>
        /// Runs before the first ProgressUpdatedEventArgs is built, so every instance gets its
        /// native object through the callback below.
        /// </summary>
        static ProgressUpdatedEventArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ProgressUpdatedEventArgs), System.IntPtr.Zero);
        }

        public ProgressUpdatedEventArgs()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    [Guid("284ecb8d-ef9a-42cd-8f2e-6b0395040716")]
    public class RequestACLEReleaseEventArgs : _RequestACLEReleaseEventArgsClass
    {
        /// <summary>
        /// RequestACLEReleaseEventArgs follows the same registration as the other event-argument
        /// classes, with nothing specific to it.
        /// </summary>
        static RequestACLEReleaseEventArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RequestACLEReleaseEventArgs), System.IntPtr.Zero);
        }

        public RequestACLEReleaseEventArgs()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    [Guid("529d6e4f-e90c-421e-bf66-0fea71f15163")]
    public class ParaMeshLegacyParameter : _ParaMeshLegacyParameterClass
    {
        /// <summary>
        /// ParaMeshLegacyParameter uses the same creation path as the newer classes; nothing here
        /// branches on the class.
        /// </summary>
        static ParaMeshLegacyParameter()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns the helper's pointer for this Type, with IntPtr.Zero again standing where
            // aggr could have gone.
            return MiniCom.AnsCoCreateInstance(typeof(ParaMeshLegacyParameter), System.IntPtr.Zero);
        }

        public ParaMeshLegacyParameter()
        {
        }
    }
}
namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The IcemGateway classes start here and repeat the pattern; only the GUID, base class and
    /// Type differ.
    /// </summary>
    [Guid("efdc1b8f-6aa1-4c8e-bc9a-5a5d08fcf776")]
    public class IGMBE : _IGMBEClass
    {
        static IGMBE()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The callback ignores aggr and returns the helper's result for typeof(IGMBE)
            // unchanged.
            return MiniCom.AnsCoCreateInstance(typeof(IGMBE), System.IntPtr.Zero);
        }

        public IGMBE()
        {
        }
    }
}
namespace Melmedex.Common.Interop.IcemGateway
{
    [Guid("d004dc9d-1f29-4c6f-a09a-b601751d77a9")]
    public class IGTranslator : _IGTranslatorClass
    {
        /// <summary>
        /// A failure during this static constructor would make the type unusable for the rest of
        /// the process, since the runtime does not retry a failed type initializer.
        /// </summary>
        static IGTranslator()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(IGTranslator), System.IntPtr.Zero);
        }

        /// <summary>
        /// new IGTranslator() runs the base constructor, which gets its unmanaged object from the
        /// callback before this body runs.
        /// </summary>
        public IGTranslator()
        {
        }
    }
}
namespace Melmedex.Common.Interop.IcemGateway
{
    [Guid("11377194-a0fe-4ac2-8984-c62f830c3c46")]
    public class IGDomainWriter : _IGDomainWriterClass
    {
        static IGDomainWriter()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The helper call carries nothing specific to the instance being built; every
            // IGDomainWriter request looks the same to it.
            return MiniCom.AnsCoCreateInstance(typeof(IGDomainWriter), System.IntPtr.Zero);
        }

        public IGDomainWriter()
        {
        }
    }
}
namespace Melmedex.Common.Interop.IcemGateway
{
    [Guid("d128af88-8c93-4c9a-b453-2d36fb41e4eb")]
    public class IGRegionMesh : _IGRegionMeshClass
    {
        /// <summary>
        /// One registration covers every later IGRegionMesh instance; the callback then runs once
        /// per construction.
        /// </summary>
        static IGRegionMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(IGRegionMesh), System.IntPtr.Zero);
        }

        public IGRegionMesh()
        {
        }
    }
}
namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// Its own GUID sets IGIcemToExternalGeometryAndMesh apart from its base interop class and from
    /// every other class here.
    /// </summary>
    [Guid("01e4a454-a7cd-4732-9e02-f65e35bdcb73")]
    public class IGIcemToExternalGeometryAndMesh : _IGIcemToExternalGeometryAndMeshClass
    {
        static IGIcemToExternalGeometryAndMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(IGIcemToExternalGeometryAndMesh), System.IntPtr.Zero);
        }

        public IGIcemToExternalGeometryAndMesh()
        {
        }
    }
}
namespace Melmedex.Common.Interop.IcemGateway
{
    [Guid("8c945be0-297e-4dd0-a3e5-68bf8e8feca7")]
    public class IcemWBMeshService : _IcemWBMeshServiceClass
    {
        /// <summary>
        /// Same static registration; IcemWBMeshService gets no special handling.
        /// </summary>
        static IcemWBMeshService()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passing IntPtr.Zero means the native service object is created standalone, not as
            // part of an aggregate with this wrapper.
            return MiniCom.AnsCoCreateInstance(typeof(IcemWBMeshService), System.IntPtr.Zero);
        }

        public IcemWBMeshService()
        {
        }
    }
}
namespace Melmedex.Common.Interop.IcemGateway
{
    [Guid("c8aa3213-3741-4ffa-81d7-fcc865684494")]
    public class IGAssemblyMesh : _IGAssemblyMeshClass
    {
        static IGAssemblyMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// Must stay static and keep this exact signature, or it can no longer be bound to
        /// ObjectCreationDelegate in the static constructor.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(IGAssemblyMesh), System.IntPtr.Zero);
        }

        public IGAssemblyMesh()
        {
        }
    }
}
namespace Melmedex.Common.Interop.IcemGateway
{
    [Guid("7c23ec46-58c2-48d7-9c70-5fb0f70c6bd5")]
    public class IcemHexaBlocking : _IcemHexaBlockingClass
    {
        static IcemHexaBlocking()
        {
            // A derived class of IcemHexaBlocking would not inherit this registration; it would
            // need its own.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(IcemHexaBlocking), System.IntPtr.Zero);
        }

        public IcemHexaBlocking()
        {
        }
    }
}
namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// AnsBlockingServer sits in IcemGateway but follows the same pattern as the Ans core objects.
    /// </summary>
    [Guid("c3684b2f-abfd-413d-bb5b-b6486c2559a5")]
    public class AnsBlockingServer : _AnsBlockingServerClass
    {
        static AnsBlockingServer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Each construction of AnsBlockingServer calls the helper again; no pointer is kept in
            // a static field.
            return MiniCom.AnsCoCreateInstance(typeof(AnsBlockingServer), System.IntPtr.Zero);
        }

        public AnsBlockingServer()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ProximityDetection
{
    /// <summary>
    /// The ProximityDetection classes repeat the pattern once more; the region-input classes differ
    /// only in GUID, base class and Type.
    /// </summary>
    [Guid("2e49939c-30db-4cc5-b832-94fc9955b141")]
    public class FaceMeshRegionInput : _FaceMeshRegionInputClass
    {
        static FaceMeshRegionInput()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The Type passed is FaceMeshRegionInput, the same Type a caller would name when
            // creating it with new.
            return MiniCom.AnsCoCreateInstance(typeof(FaceMeshRegionInput), System.IntPtr.Zero);
        }

        public FaceMeshRegionInput()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ProximityDetection
{
    [Guid("4605e96e-5e84-4e24-a18c-920e2218361c")]
    public class EdgeMeshRegionInput : _EdgeMeshRegionInputClass
    {
        static EdgeMeshRegionInput()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Identical to the FaceMeshRegionInput callback except for the Type argument.
            return MiniCom.AnsCoCreateInstance(typeof(EdgeMeshRegionInput), System.IntPtr.Zero);
        }

        public EdgeMeshRegionInput()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ProximityDetection
{
    [Guid("f33c2ab5-fb8b-4ac5-879f-a13ab54e4ba2")]
    public class MeshRegionInput : _MeshRegionInputClass
    {
        /// <summary>
        /// Registers for MeshRegionInput only; the face and edge variants above keep their own
        /// callbacks.
        /// </summary>
        static MeshRegionInput()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MeshRegionInput), System.IntPtr.Zero);
        }

        public MeshRegionInput()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ProximityDetection
{
    /// <summary>
    /// ProximityDetection the class shares its name with its namespace, so other code may need to
    /// qualify it fully.
    /// </summary>
    [Guid("a002085d-581a-4e50-b471-f45c9d72404b")]
    public class ProximityDetection : _ProximityDetectionClass
    {
        static ProximityDetection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ProximityDetection), System.IntPtr.Zero);
        }

        /// <summary>
        /// Instance creation depends on the static constructor above having completed, which the
        /// runtime makes sure of before this body runs.
        /// </summary>
        public ProximityDetection()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ProximityDetection
{
    [Guid("9424aa25-11e2-4620-8610-1dcbb950d4b5")]
    public class ProximityPair : _ProximityPairClass
    {
        static ProximityPair()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Each ProximityPair built from managed code makes its own call to the helper.
            return MiniCom.AnsCoCreateInstance(typeof(ProximityPair), System.IntPtr.Zero);
        }

        public ProximityPair()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ProximityDetection
{
    [Guid("4e003ba9-08f9-411b-b419-3b875b369788")]
    public class ProximityDetectionSettings : _ProximityDetectionSettingsClass
    {
        static ProximityDetectionSettings()
        {
            // Registration mirrors the other settings-free classes; ProximityDetectionSettings
            // adds no state on the managed side.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ProximityDetectionSettings), System.IntPtr.Zero);
        }

        public ProximityDetectionSettings()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ProximityDetection
{
    [Guid("9fb9e9ad-e431-419e-b39d-ebc6693982e9")]
    public class ProximityPairColl : _ProximityPairCollClass
    {
        static ProximityPairColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The collection wrapper gets its native object the same way as the single
            // ProximityPair.
            return MiniCom.AnsCoCreateInstance(typeof(ProximityPairColl), System.IntPtr.Zero);
        }

        public ProximityPairColl()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ProximityDetection
{
    [Guid("0a83ff1f-eca9-4262-bd64-5855a57114ad")]
    public class WeldDetection : _WeldDetectionClass
    {
        /// <summary>
        /// Runs once for WeldDetection, ahead of the first instance or static member access.
        /// </summary>
        static WeldDetection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WeldDetection), System.IntPtr.Zero);
        }

        public WeldDetection()
        {
        }
    }
}
namespace Melmedex.Common.Interop.ProximityDetection
{
    [Guid("95c30a70-63c6-46c7-8973-1a4b88a6c1dd")]
    public class SpotWeldDetection : _SpotWeldDetectionClass
    {
        static SpotWeldDetection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
              new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // As with WeldDetection, the helper receives the derived Type and no outer pointer.
            return MiniCom.AnsCoCreateInstance(typeof(SpotWeldDetection), System.IntPtr.Zero);
        }

        /// <summary>
        /// Empty, like every constructor in this file; SpotWeldDetection's behaviour comes entirely
        /// from its base interop class and the native object behind it.
        /// </summary>
        public SpotWeldDetection()
        {
        }
    }
}

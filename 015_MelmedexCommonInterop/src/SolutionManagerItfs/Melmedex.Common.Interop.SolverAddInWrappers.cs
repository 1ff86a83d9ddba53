/*
 * Provides managed wrapper classes for a set of COM components, each deriving from an imported
 * base class and adding no members of its own. Every wrapper follows one pattern: a Guid attribute
 * gives it a fixed identity, a static constructor registers a creation callback with
 * ExtensibleClassFactory, and that callback calls MiniCom.AnsCoCreateInstance with the wrapper's
 * own type to produce the unmanaged object behind the instance. The runtime calls the callback
 * when a managed instance is being constructed, so registration must come first, and the language
 * ensures this by running the static constructor on first use of the type. The classes share no
 * state and do not call one another.
 */
namespace Melmedex.Common.Interop.SolutionManagerItfs
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID fixes the identity COM sees for this managed class, so COM does not use one derived
    /// from its name; every wrapper here carries a different value, and a class copied from this
    /// one needs a new one.
    /// </summary>
    [Guid("8a9871a7-7aa8-4c9a-a10b-a778c918bd7e")]
    public class StringLookup : _StringLookupClass
    {
        /// <summary>
        /// Registration sits in the static constructor because ExtensibleClassFactory accepts the
        /// call only from the static initializer of the class being registered; a call from any
        /// other place fails.
        /// </summary>
        static StringLookup()
        {
            // The delegate wraps the private method below, which can be reached only through this
            // registration.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Matches ObjectCreationDelegate: it takes the outer IUnknown pointer that the runtime
        /// supplies and returns the IUnknown pointer of the new unmanaged object.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggr argument goes unused, and IntPtr.Zero is passed as the second argument in
            // its place.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(StringLookup), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Each class in this file differs only in its GUID, its base class and the type it names in
    /// its callback, and those three must agree with each other.
    /// </summary>
    [Guid("99b36a21-38a7-4bfe-825a-c5cd552950e1")]
    public class AnsPersistence : _AnsPersistenceClass
    {
        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit, so
        /// registration runs exactly on first use of the type and before any instance exists.
        /// </summary>
        static AnsPersistence()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // typeof names this class itself. A wrapper copied from another must change this
            // argument, or its callback would create an object for the class it was copied from.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsPersistence), IntPtr.Zero);
        }
    }

    [Guid("3815b1e2-da31-4d48-b12a-df5accf28df5")]
    public class AnsTimeSteps : _MelvirenTimeStepsClass
    {
        /// <summary>
        /// The runtime runs this once per application domain, even if several threads first touch
        /// the type at the same moment, so the callback is never registered twice.
        /// </summary>
        static AnsTimeSteps()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this on each construction of an AnsTimeSteps instance, not once per
        /// type.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTimeSteps), IntPtr.Zero);
        }
    }

    [Guid("d3817d4f-0cae-4eda-a8aa-42f2713237ee")]
    public class AnsSettingsEvents : _AnsSettingsEventsClass
    {
        /// <summary>
        /// If registration throws, the failure surfaces as a TypeInitializationException, and the
        /// type stays unusable for the rest of the application domain.
        /// </summary>
        static AnsSettingsEvents()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The returned pointer becomes the unmanaged part of the managed instance under
            // construction. The wrapper holds no field of its own for it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsSettingsEvents), IntPtr.Zero);
        }
    }

    [Guid("d3d1f6ad-7a46-48f9-91e9-89315d7be64f")]
    public class AnsMetaProperty : _AnsMetaPropertyClass
    {
        /// <summary>
        /// The factory rejects a second registration for the same type, which is another reason the
        /// call lives where the runtime runs it only once.
        /// </summary>
        static AnsMetaProperty()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // MiniCom is reached through its fully qualified name because no using directive in
            // this namespace block brings its namespace in.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsMetaProperty), IntPtr.Zero);
        }
    }

    [Guid("4a1f9491-7206-47c5-9c4a-71a857d2bb52")]
    public class AnsMetaAttributes : _AnsMetaAttributesClass
    {
        static AnsMetaAttributes()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The callback keeps no state, so concurrent constructions of this type on different
        /// threads share nothing through it.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsMetaAttributes), IntPtr.Zero);
        }
    }

    /// <summary>
    /// A wrapper added to this namespace needs the same three parts: a new GUID, a static
    /// registration and a callback that names its own type.
    /// </summary>
    [Guid("043ce55e-20b4-4a7f-8fd2-d797bc70a52d")]
    public class PropertyLookup : _PropertyLookupClass
    {
        static PropertyLookup()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PropertyLookup), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEApplet
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This namespace block repeats its own using directives because the earlier ones are scoped to
    /// the block that declares them.
    /// </summary>
    [Guid("cafed2af-d2c3-4bb3-8e87-dbae54f97b0a")]
    public class FEAppObject : _FEAppObjectClass
    {
        static FEAppObject()
        {
            // The callback is tied to the class whose static constructor registers it, so each
            // wrapper needs its own constructor instead of sharing one.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEAppObject), IntPtr.Zero);
        }
    }

    [Guid("5cf05803-77bd-485c-af2e-57ef4ae7e5c6")]
    public class FEInputMeshImportInfo : _FEInputMeshImportInfoClass
    {
        static FEInputMeshImportInfo()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The method name repeats in every class, but each copy is private and static, so the
        /// copies neither clash with nor override one another.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEInputMeshImportInfo), IntPtr.Zero);
        }
    }

    [Guid("9b6dc795-0de3-4ef5-b256-3a0b66f9c34b")]
    public class WB2FEAppletHandler : _WB2FEAppletHandlerClass
    {
        /// <summary>
        /// Nothing runs here until code first touches WB2FEAppletHandler, so loading the assembly
        /// alone registers no callbacks.
        /// </summary>
        static WB2FEAppletHandler()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WB2FEAppletHandler), IntPtr.Zero);
        }
    }

    [Guid("574e3e49-29e8-4793-bfea-f02b11faa860")]
    public class FEAppService : _FEAppServiceClass
    {
        static FEAppService()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this, not application code. Constructing FEAppService with new is what
        /// sets it off.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEAppService), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AutodynSolverAddIn
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each typeof argument here is an unqualified name, resolved from this namespace outward, so
    /// moving a class to another namespace keeps its callback pointing at itself.
    /// </summary>
    [Guid("da0804f9-ac2d-402b-be24-9fb979507b6d")]
    public class AutodynAddIn : _AutodynAddInClass
    {
        static AutodynAddIn()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AutodynAddIn), IntPtr.Zero);
        }
    }

    [Guid("1be43159-0054-4b2f-9699-c04bafd95563")]
    public class AutodynSolverProxy : _AutodynSolverProxyClass
    {
        static AutodynSolverProxy()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The pointer returned by the call goes back to the runtime unchanged.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AutodynSolverProxy), IntPtr.Zero);
        }
    }

    [Guid("9de4335f-4edc-4560-b415-1aa3d4c5bbb8")]
    public class AnalysisSettingsAddIn : _AnalysisSettingsAddInClass
    {
        /// <summary>
        /// The class declares no instance constructor, so callers use the implicit public
        /// parameterless one, and that construction is what calls the callback.
        /// </summary>
        static AnalysisSettingsAddIn()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnalysisSettingsAddIn), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.CollisionDetection
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The static constructor of each wrapper in this group runs only when that type itself is
    /// first used, so using one of them registers nothing for the others.
    /// </summary>
    [Guid("2c11be1f-cda4-407f-9dcb-274ca36495e9")]
    public class CDM : _CDMClass
    {
        static CDM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CDM), IntPtr.Zero);
        }
    }

    [Guid("724193bc-319d-4de1-8302-676bbfd53387")]
    public class CDMSet : _CDMSetClass
    {
        static CDMSet()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CDMSet), IntPtr.Zero);
        }
    }

    [Guid("32214829-6d05-4a21-8ae7-b19dfc51985d")]
    public class CDMContactPair : _CDMContactPairClass
    {
        static CDMContactPair()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The method must be static because the delegate is created inside a static constructor,
        /// before any instance exists to bind to.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CDMContactPair), IntPtr.Zero);
        }
    }

    [Guid("14c14547-072b-443f-ace0-efa1fa13e130")]
    public class CDMContactPairColl : _CDMContactPairCollClass
    {
        static CDMContactPairColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CDMContactPairColl), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.DSAMKSAL
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID on the wrapper belongs to the managed type. Changing it changes the identity COM
    /// sees for this class and leaves the base class as it is.
    /// </summary>
    [Guid("6ab0c4f5-1073-42c7-95a0-c559a25d4555")]
    public class AMKSolver : _AMKSolverClass
    {
        static AMKSolver()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AMKSolver), IntPtr.Zero);
        }
    }

    [Guid("2e08f7a8-a992-4900-9ac1-3b4e2c8cb372")]
    public class AnsSolverProxy : _AnsSolverProxyClass
    {
        /// <summary>
        /// Calling new on AnsSolverProxy or reading one of its static members runs this. Merely
        /// naming the type in a declaration does not.
        /// </summary>
        static AnsSolverProxy()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsSolverProxy), IntPtr.Zero);
        }
    }

    [Guid("c69533d8-e261-4ffc-a185-c38983a71f9f")]
    public class MELMEDEXAddIn : _MELMEDEXAddInClass
    {
        static MELMEDEXAddIn()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MELMEDEXAddIn), IntPtr.Zero);
        }
    }

    [Guid("19ec4464-a768-4594-addc-41aee4bd8309")]
    public class SolverValidation : _SolverValidationClass
    {
        /// <summary>
        /// A static constructor takes no parameters and cannot be called directly, so registration
        /// cannot be repeated within the same application domain.
        /// </summary>
        static SolverValidation()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(SolverValidation), IntPtr.Zero);
        }
    }

    [Guid("e04d53a6-a78d-442a-8567-271b09e81e4e")]
    public class DSDAProcessHelper : _DSDAProcessHelperClass
    {
        static DSDAProcessHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The second argument is IntPtr.Zero in every callback in this file, so no caller here
            // ever passes a non-zero value to AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSDAProcessHelper), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("06c9feb2-9d61-40cf-af21-f9e688726ff2")]
    public class MBDBody : _MBDBodyClass
    {
        static MBDBody()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDBody), IntPtr.Zero);
        }
    }

    [Guid("09c1988c-75f8-4949-903d-cfb7753d85b8")]
    public class MBDLineBody : _MBDLineBodyClass
    {
        /// <summary>
        /// Each static constructor registers only for its own class, so the wrappers in this
        /// namespace can be first used in any order.
        /// </summary>
        static MBDLineBody()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDLineBody), IntPtr.Zero);
        }
    }

    [Guid("1abd06d3-99ae-43e9-b863-25093fd7d5fd")]
    public class MBDCMSBody : _MBDCMSBodyClass
    {
        static MBDCMSBody()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDCMSBody), IntPtr.Zero);
        }
    }

    [Guid("955a35c0-ae4f-4255-861b-f6960bb671d0")]
    public class MBDJoint : _MBDJointClass
    {
        static MBDJoint()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDJoint), IntPtr.Zero);
        }
    }

    [Guid("8bbedea0-89c4-4c40-914c-e9cdf836230e")]
    public class MBDJointCondition : _MBDJointConditionClass
    {
        static MBDJointCondition()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The wrapper type is passed, not its base, so the call receives the managed class
            // that carries the Guid attribute above.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDJointCondition), IntPtr.Zero);
        }
    }

    [Guid("05637fca-aa95-4415-b1eb-59aef71cbf26")]
    public class MBDSpringDamper : _MBDSpringDamperClass
    {
        static MBDSpringDamper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDSpringDamper), IntPtr.Zero);
        }
    }

    [Guid("7356e645-dee2-489f-88be-b32fec43fbe7")]
    public class MBDPointMass : _MBDPointMassClass
    {
        static MBDPointMass()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Two instances constructed one after another each go through this method, so each one
            // gets its unmanaged object from a separate call.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDPointMass), IntPtr.Zero);
        }
    }

    [Guid("ecaf7078-6593-41f2-9792-28fdf03c6706")]
    public class MBDPointSource : _MBDPointSourceClass
    {
        static MBDPointSource()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDPointSource), IntPtr.Zero);
        }
    }

    [Guid("2931b616-be85-4380-b199-3a8ff72ea9f9")]
    public class MBDContactPair : _MBDContactPairClass
    {
        /// <summary>
        /// Its name shares an ending with CDMContactPair in another namespace, but the two are
        /// distinct types with their own GUIDs and their own registrations.
        /// </summary>
        static MBDContactPair()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDContactPair), IntPtr.Zero);
        }
    }

    [Guid("4473e9d5-4b2d-45f6-a069-616bda3402c6")]
    public class MBDAnalysisSettings : _MBDAnalysisSettingsClass
    {
        static MBDAnalysisSettings()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDAnalysisSettings), IntPtr.Zero);
        }
    }

    [Guid("4384c4d4-9623-4cc2-a4fb-a8a3d1ca242c")]
    public class MBDTransientSolverSettings : _MBDTransientSolverSettingsClass
    {
        static MBDTransientSolverSettings()
        {
            // Reflection that creates MBDTransientSolverSettings, such as
            // Activator.CreateInstance, also runs this static constructor first and then the
            // callback.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDTransientSolverSettings), IntPtr.Zero);
        }
    }

    [Guid("736ce2e1-faae-4ce3-bee4-1d3b292455a7")]
    public class MBDStaticSolverSettings : _MBDStaticSolverSettingsClass
    {
        static MBDStaticSolverSettings()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDStaticSolverSettings), IntPtr.Zero);
        }
    }

    [Guid("1093f06e-02e4-4edd-9c24-6ad69629da96")]
    public class MBDCommand : _MBDCommandClass
    {
        /// <summary>
        /// The factory offers no way to remove a registration, so once this runs the callback stays
        /// attached to MBDCommand for the life of the application domain.
        /// </summary>
        static MBDCommand()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDCommand), IntPtr.Zero);
        }
    }

    [Guid("d5f937d3-40a4-4f97-894d-370f3d9c1cad")]
    public class MBDSolver : _MBDSolverClass
    {
        static MBDSolver()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDSolver), IntPtr.Zero);
        }
    }

    [Guid("5dae8c6a-9416-4e9e-b858-bc4fc2b37854")]
    public class MBDLoadFunction : _MBDLoadFunctionClass
    {
        static MBDLoadFunction()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDLoadFunction), IntPtr.Zero);
        }
    }

    [Guid("9f49a0d5-e7f2-4a29-a7fe-bb73de74b362")]
    public class MBDLoadStep : _MBDLoadStepClass
    {
        static MBDLoadStep()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDLoadStep), IntPtr.Zero);
        }
    }

    [Guid("6d675a9d-6ea5-4d31-a909-494a47a0f240")]
    public class MBDVariation : _MBDVariationClass
    {
        static MBDVariation()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDVariation), IntPtr.Zero);
        }
    }

    [Guid("74882c2d-ffce-4c75-964c-4e1fb42f7172")]
    public class MBDContactLoader : _MBDContactLoaderClass
    {
        static MBDContactLoader()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDContactLoader), IntPtr.Zero);
        }
    }

    [Guid("b3cebb12-32e3-438b-8354-c9e4b1931f9b")]
    public class MBDAddIn : _MBDAddInClass
    {
        /// <summary>
        /// A typeof(MBDAddIn) expression or a mention in an attribute does not run this
        /// constructor. Only first use of the type does.
        /// </summary>
        static MBDAddIn()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDAddIn), IntPtr.Zero);
        }
    }

    [Guid("82739250-9723-4d17-9205-2a18a379739c")]
    public class MBDUI : _MBDUIClass
    {
        static MBDUI()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The same call serves this wrapper and the solver and settings wrappers alike, and
            // the type is its only input besides the zero pointer.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDUI), IntPtr.Zero);
        }
    }

    [Guid("b1c12a5c-21a3-437b-b468-0e60cb8e1ed3")]
    public class MBDSolverProxy : _MBDSolverProxyClass
    {
        static MBDSolverProxy()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr holds 4 bytes in a 32-bit process and 8 in a 64-bit one, matching the size of
            // the native pointer the runtime expects back.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDSolverProxy), IntPtr.Zero);
        }
    }

    [Guid("63b12df8-2c90-489c-83ca-dff13f9d9b2f")]
    public class MBDProgressArgs : _MBDProgressArgsClass
    {
        static MBDProgressArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // No shared helper exists for this pattern, so a change to how objects are created has
            // to be repeated in every callback in the file.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MBDProgressArgs), IntPtr.Zero);
        }
    }
}

/*
 * Lets each managed class here be built around an unmanaged object. Every class carries a fixed
 * GUID, derives from a matching underscore-prefixed base, and registers a creation callback with
 * ExtensibleClassFactory in its static constructor. When code later constructs an instance, the
 * runtime calls that callback instead of its default activation of the base. The callback asks
 * MiniCom.AnsCoCreateInstance for an object of the wrapper's own type, passing a zero pointer as
 * the second argument. No class shares state with another, so each block can be added, removed or
 * reordered on its own.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    using Ans.ComponentSystem.Interop;
    /// <summary>
    /// The GUID gives this managed class a fixed COM identity that does not depend on its name.
    /// Each class in the namespace carries a different value, so a new block copied from this one
    /// needs a fresh GUID rather than a duplicate.
    /// </summary>
    [GuidAttribute("e00ec864-2b21-4790-aa60-bab75cf59a55")]
    public class DSGeometryAssocCollectionAuto : _DSGeometryAssocCollectionAutoClass
    {
        /// <summary>
        /// Runs once per application domain, before the first instance is constructed or any static
        /// member is touched, and the runtime runs it only once even when several threads reach the
        /// type together. The runtime accepts a creation callback only from this class constructor,
        /// so moving the registration into an instance constructor or a helper makes the call fail.
        /// </summary>
        static DSGeometryAssocCollectionAuto()
        {
            // The callback is bound to this type alone; the base and the sibling classes keep
            // their own registrations. The runtime refuses a second registration for the same
            // type, so this call has to appear exactly once per class. An exception thrown here
            // surfaces as a TypeInitializationException and leaves the type unusable for the rest
            // of the domain.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// The runtime passes aggr, the outer unknown when the new object is being aggregated, and
        /// expects back the IUnknown pointer of the unmanaged object that will sit beneath the
        /// managed instance. The method is private and static, so it is reached only through the
        /// delegate registered above.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof names the wrapper itself rather than its base, so MiniCom receives the type
            // that carries the GUID above. IntPtr.Zero is passed in the second argument, and aggr
            // is not forwarded. Whatever pointer comes back is handed to the runtime unchanged.
            return MiniCom.AnsCoCreateInstance( typeof(DSGeometryAssocCollectionAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same pattern as the class above: writing new DSImportedBoltPretension() first runs the
    /// static constructor, then the runtime calls the registered delegate to obtain the unmanaged
    /// part.
    /// </summary>
    [GuidAttribute("9a2af523-501f-4b2e-aaf0-ad723cc074ca")]
    public class DSImportedBoltPretension : _DSImportedBoltPretensionClass
    {
        static DSImportedBoltPretension()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument has to name the enclosing class. If a copied block is left
            // unchanged, MiniCom is handed a sibling's type instead of this one.
            return MiniCom.AnsCoCreateInstance( typeof(DSImportedBoltPretension), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Built exactly like the first class. Its GUID, its base and the type passed to MiniCom all
    /// belong to DSImportedStressCollectionAuto and to nothing else.
    /// </summary>
    [GuidAttribute("10bc502c-2d71-4669-802a-c4e87048f398")]
    public class DSImportedStressCollectionAuto : _DSImportedStressCollectionAutoClass
    {
        static DSImportedStressCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSImportedStressCollectionAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Construction goes through the callback registered below, so there is no public constructor
    /// body here that could hold set-up code.
    /// </summary>
    [GuidAttribute("6997fc22-a3ad-4b06-9074-fdae791e0f1f")]
    public class DSImportedStress : _DSImportedStressClass
    {
        static DSImportedStress()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSImportedStress), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Follows the shared pattern. The registration in the static constructor has to happen before
    /// the first new DSMaterialGroupAuto(), and the runtime's order of type initialization
    /// guarantees that.
    /// </summary>
    [GuidAttribute("ea9314ad-c983-44f9-ad32-15044e7e6270")]
    public class DSMaterialGroupAuto : _DSMaterialGroupAutoClass
    {
        static DSMaterialGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSMaterialGroupAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same three-part shape: a GUID attribute, a static constructor that registers the callback,
    /// and a callback that creates an instance through MiniCom.
    /// </summary>
    [GuidAttribute("14cb180d-e436-4133-a704-382b4f7dde1a")]
    public class DSAMProcessSimulationAuto : _DSAMProcessSimulationAutoClass
    {
        static DSAMProcessSimulationAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSAMProcessSimulationAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// The runtime invokes this class's callback only for DSAMSupportGroupAuto instances.
    /// Constructing a sibling never reaches it.
    /// </summary>
    [GuidAttribute("9e7d5b0a-6200-4bcc-bdbf-6d697c73cb6c")]
    public class DSAMSupportGroupAuto : _DSAMSupportGroupAutoClass
    {
        static DSAMSupportGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSAMSupportGroupAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Another wrapper in the same form. Its static constructor registers a delegate, and that
    /// delegate is the one place where the unmanaged object for DSAMSupportAuto is requested.
    /// </summary>
    [GuidAttribute("f796d5ca-9224-4891-913b-00fb0fc5f4fa")]
    public class DSAMSupportAuto : _DSAMSupportAutoClass
    {
        static DSAMSupportAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSAMSupportAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Follows the shared pattern. MiniCom receives typeof(DSExternalModelInfoToolAuto), and zero
    /// is passed where the runtime's aggr could have gone.
    /// </summary>
    [GuidAttribute("5b93feca-6e63-4b15-927c-892f246fc179")]
    public class DSExternalModelInfoToolAuto : _DSExternalModelInfoToolAutoClass
    {
        static DSExternalModelInfoToolAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSExternalModelInfoToolAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same construction path as the classes above. The GUID stays distinct from every other GUID
    /// in this namespace.
    /// </summary>
    [GuidAttribute("e0deca7b-3495-43eb-93b7-98f9225d54f3")]
    public class DSCompositeSamplingPointResultAuto : _DSCompositeSamplingPointResultAutoClass
    {
        static DSCompositeSamplingPointResultAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSCompositeSamplingPointResultAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Unlike most of its siblings this name carries no DS prefix, yet the wrapper is built exactly
    /// the same way through its callback.
    /// </summary>
    [GuidAttribute("55989bb0-f37b-42a5-a272-295bd9f114f5")]
    public class CondensedPartExpansionState : _CondensedPartExpansionStateClass
    {
        static CondensedPartExpansionState()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(CondensedPartExpansionState), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// First of six process-sequence-step wrappers that follow. Each one registers its own callback
    /// and passes its own type to MiniCom.
    /// </summary>
    [GuidAttribute("778ae80d-e181-45ef-96ae-1079fac97141")]
    public class DSAMProcessSequenceStepSupportRemoval : _DSAMProcessSequenceStepSupportRemovalClass
    {
        static DSAMProcessSequenceStepSupportRemoval()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSAMProcessSequenceStepSupportRemoval), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same shape as the block above. Only the GUID, the base class and the typeof argument differ.
    /// </summary>
    [GuidAttribute("f4bc0f10-ad41-40b6-b341-41fd7830707a")]
    public class DSAMProcessSequenceStepBaseRemoval : _DSAMProcessSequenceStepBaseRemovalClass
    {
        static DSAMProcessSequenceStepBaseRemoval()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSAMProcessSequenceStepBaseRemoval), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Construction follows the shared path: the static constructor runs first, then the delegate,
    /// then MiniCom.AnsCoCreateInstance for this type.
    /// </summary>
    [GuidAttribute("4121d8a1-85ae-42f0-8f74-364ee6616abd")]
    public class DSAMProcessSequenceStepUser : _DSAMProcessSequenceStepUserClass
    {
        static DSAMProcessSequenceStepUser()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSAMProcessSequenceStepUser), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// The delegate must be registered before the first instance is built. The static constructor
    /// placement guarantees that without any explicit call from the code that creates the object.
    /// </summary>
    [GuidAttribute("c34db8b3-9b33-4b59-8acf-3b50a8fdd625")]
    public class DSAMProcessSequenceStepBuild : _DSAMProcessSequenceStepBuildClass
    {
        static DSAMProcessSequenceStepBuild()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSAMProcessSequenceStepBuild), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same pattern. An exception thrown during registration here would leave only this type
    /// unusable; the other wrappers are unaffected.
    /// </summary>
    [GuidAttribute("675926f3-b071-4a6b-8b16-1ce33ac30420")]
    public class DSAMProcessSequenceStepCooldown : _DSAMProcessSequenceStepCooldownClass
    {
        static DSAMProcessSequenceStepCooldown()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSAMProcessSequenceStepCooldown), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Last of the six step wrappers, built like the rest, with its own GUID and its own
    /// registration.
    /// </summary>
    [GuidAttribute("e5a3a3c7-e7f8-4ef3-8c17-22ee3278c972")]
    public class DSAMProcessSequenceStepHeatTreatment : _DSAMProcessSequenceStepHeatTreatmentClass
    {
        static DSAMProcessSequenceStepHeatTreatment()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSAMProcessSequenceStepHeatTreatment), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Shared pattern. The callback ignores aggr and returns whatever MiniCom produces for
    /// typeof(DSAMProcessSettingsAuto).
    /// </summary>
    [GuidAttribute("ed4aab6c-173f-41b9-a90f-304e987cb148")]
    public class DSAMProcessSettingsAuto : _DSAMProcessSettingsAutoClass
    {
        static DSAMProcessSettingsAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSAMProcessSettingsAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Wrapper in the same form. Both the base and the GUID are specific to this class.
    /// </summary>
    [GuidAttribute("618daf93-3ea2-473b-8718-0c9e9ffc0c5a")]
    public class DSGeneralAxisymmetricAuto : _DSGeneralAxisymmetricAutoClass
    {
        static DSGeneralAxisymmetricAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSGeneralAxisymmetricAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same three parts. The type handed to MiniCom matches the class name on the line below.
    /// </summary>
    [GuidAttribute("60e1b256-f02b-404c-9854-bba30ff24ac7")]
    public class DSGeometryFileContainerAuto : _DSGeometryFileContainerAutoClass
    {
        static DSGeometryFileContainerAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSGeometryFileContainerAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// First of ten engineering-model wrappers that follow. Each registers its own callback, and
    /// none of them shares state with the others.
    /// </summary>
    [GuidAttribute("156fd0b5-4069-4fb5-9b7d-26c0ebf60f45")]
    public class DSEngineeringModelAuto : _DSEngineeringModelAutoClass
    {
        static DSEngineeringModelAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSEngineeringModelAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Built like its neighbours. new DSEngineeringModelControlAuto() reaches the callback
    /// registered in this class's static constructor.
    /// </summary>
    [GuidAttribute("979cc5e9-328c-4010-80a2-4cca5541389f")]
    public class DSEngineeringModelControlAuto : _DSEngineeringModelControlAutoClass
    {
        static DSEngineeringModelControlAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSEngineeringModelControlAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same shape. The class constructor is the only place where the registration is allowed to
    /// happen.
    /// </summary>
    [GuidAttribute("b88cb65f-f433-44d5-aeda-cfd59401f476")]
    public class DSEngineeringModelOperationAuto : _DSEngineeringModelOperationAutoClass
    {
        static DSEngineeringModelOperationAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSEngineeringModelOperationAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Follows the shared pattern, passing typeof(DSEngineeringModelWorkflowAuto) and a zero
    /// pointer to MiniCom.
    /// </summary>
    [GuidAttribute("b2972298-c774-43f3-ae11-9274b45fe55a")]
    public class DSEngineeringModelWorkflowAuto : _DSEngineeringModelWorkflowAutoClass
    {
        static DSEngineeringModelWorkflowAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSEngineeringModelWorkflowAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same construction path, with a distinct GUID and a distinct base class.
    /// </summary>
    [GuidAttribute("9fdd1847-751d-4034-b3e7-d854a8a9f859")]
    public class DSEngineeringModelWorkflowGroupAuto : _DSEngineeringModelWorkflowGroupAutoClass
    {
        static DSEngineeringModelWorkflowGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSEngineeringModelWorkflowGroupAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Wrapper in the same form. Its static constructor runs once per application domain, before
    /// the first instance exists.
    /// </summary>
    [GuidAttribute("9ee72375-c788-45af-a10b-c3900b96165a")]
    public class DSEngineeringModelOutcomeAuto : _DSEngineeringModelOutcomeAutoClass
    {
        static DSEngineeringModelOutcomeAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSEngineeringModelOutcomeAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Shared pattern. A second registration for this type would be refused by the runtime, so the
    /// static constructor holds the only call.
    /// </summary>
    [GuidAttribute("5f4ad0a1-1971-4bf4-ac65-8b4fa2958198")]
    public class DSEngineeringModelLabelGroupAuto : _DSEngineeringModelLabelGroupAutoClass
    {
        static DSEngineeringModelLabelGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSEngineeringModelLabelGroupAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Built like the label-group wrapper above. Its callback names this class, not that one.
    /// </summary>
    [GuidAttribute("b3f745cc-0504-4850-ad67-a70af1efeb3d")]
    public class DSEngineeringModelLabelAuto : _DSEngineeringModelLabelAutoClass
    {
        static DSEngineeringModelLabelAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSEngineeringModelLabelAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same three-part shape, with registration happening before first use and creation requested
    /// through MiniCom.
    /// </summary>
    [GuidAttribute("1177ac0d-9cb7-4f82-85f6-f238f2552138")]
    public class DSEngineeringModelGeometryDomainAuto : _DSEngineeringModelGeometryDomainAutoClass
    {
        static DSEngineeringModelGeometryDomainAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSEngineeringModelGeometryDomainAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Last of the engineering-model wrappers, constructed the same way as the others.
    /// </summary>
    [GuidAttribute("7fb4fe8a-db03-452a-9998-2a3cdd587098")]
    public class DSEngineeringModelMeshDomainAuto : _DSEngineeringModelMeshDomainAutoClass
    {
        static DSEngineeringModelMeshDomainAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSEngineeringModelMeshDomainAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Follows the shared pattern. The GUID, the base and the typeof argument all refer to
    /// DSNamedSelectionCriterion.
    /// </summary>
    [GuidAttribute("e3210c3a-4879-4b4a-80da-54d22705f66b")]
    public class DSNamedSelectionCriterion : _DSNamedSelectionCriterionClass
    {
        static DSNamedSelectionCriterion()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSNamedSelectionCriterion), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same construction path. The callback returns the pointer from MiniCom directly, with no
    /// check on it.
    /// </summary>
    [GuidAttribute("f9864c36-f7b7-4926-a87b-37ef951b4a78")]
    public class DSPartTransformAuto : _DSPartTransformAutoClass
    {
        static DSPartTransformAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSPartTransformAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Built like DSPartTransformAuto above, but with a separate registration and a separate GUID.
    /// </summary>
    [GuidAttribute("41d46de6-05f2-478e-bb67-a25fab3c7018")]
    public class DSPartTransformGroupAuto : _DSPartTransformGroupAutoClass
    {
        static DSPartTransformGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSPartTransformGroupAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Uses the same pattern despite having no DS prefix. Construction goes through the registered
    /// callback.
    /// </summary>
    [GuidAttribute("224cfbe9-5837-4fe7-8df7-ff7465766dd5")]
    public class AEDTImportManager : _AEDTImportManagerClass
    {
        static AEDTImportManager()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(AEDTImportManager), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same shape. The static constructor wires the delegate, and the delegate requests
    /// typeof(DSPlasticHeatingAuto).
    /// </summary>
    [GuidAttribute("84e1fd6d-95a1-48f7-b625-a01758e2096a")]
    public class DSPlasticHeatingAuto : _DSPlasticHeatingAutoClass
    {
        static DSPlasticHeatingAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSPlasticHeatingAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Wrapper in the shared form. Registration happens in the class constructor, as the runtime
    /// requires.
    /// </summary>
    [GuidAttribute("42997f55-2ea6-4780-aa59-777209c5aa19")]
    public class DSECADHierarchyInfo : _DSECADHierarchyInfoClass
    {
        static DSECADHierarchyInfo()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSECADHierarchyInfo), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same pattern, with a distinct GUID, its own base class and its own callback.
    /// </summary>
    [GuidAttribute("6f8bbc04-b1e6-4bac-abf2-8131ad7e5d53")]
    public class DSTopoCriterionAuto : _DSTopoCriterionAutoClass
    {
        static DSTopoCriterionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSTopoCriterionAuto), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Follows the shared pattern. aggr is unused, and zero goes to MiniCom in its place.
    /// </summary>
    [GuidAttribute("71e0c855-c330-4c79-9b11-7887920a0feb")]
    public class DSCompositeCriterionTerm : _DSCompositeCriterionTermClass
    {
        static DSCompositeCriterionTerm()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSCompositeCriterionTerm), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Built like the others. Instances come from the registered callback rather than from default
    /// activation of the base.
    /// </summary>
    [GuidAttribute("c9b5c329-d377-41c4-a3c9-e803d9aebedc")]
    public class DSObjectsQueries : _DSObjectsQueriesClass
    {
        static DSObjectsQueries()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSObjectsQueries), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same three parts. The typeof argument matches this class so that MiniCom receives the type
    /// carrying this GUID.
    /// </summary>
    [GuidAttribute("02a124b6-cd97-42b1-8f04-abab52624f52")]
    public class DSDragDropHandler : _DSDragDropHandlerClass
    {
        static DSDragDropHandler()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSDragDropHandler), System.IntPtr.Zero);
        }
    }
    /// <summary>
    /// Last wrapper in the namespace, constructed through its own registered callback like every
    /// class above.
    /// </summary>
    [GuidAttribute("3b3c77aa-6dbb-4fcd-8fc6-d409573d81c9")]
    public class DSECADSelectionChangedArgs : _DSECADSelectionChangedArgsClass
    {
        static DSECADSelectionChangedArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance( typeof(DSECADSelectionChangedArgs), System.IntPtr.Zero);
        }
    }
}

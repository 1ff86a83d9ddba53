/*
 * Declares managed wrappers for a set of COM classes; each one is marked with a GUID and extends
 * an imported _...Class base type. Every wrapper follows one pattern. Its static constructor hands
 * a private static callback to ExtensibleClassFactory.RegisterObjectCreationCallback, and when an
 * instance is later created, the runtime calls that callback to get the unmanaged object behind
 * the instance instead of creating it itself. Each callback returns the pointer from
 * MiniCom.AnsCoCreateInstance for its own wrapper type, with a zero second argument. The wrappers
 * share no state, and each registers once, before its first instance exists.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.InteropServices;
    using Ans.ComponentSystem.Interop;


    /// <summary>
    /// The GuidAttribute fixes the GUID that Type.GUID reports for this wrapper, so interop sees a
    /// stable identifier rather than one the runtime generates from the type name.
    /// </summary>
    [Guid("55989bb0-f37b-42a5-a272-295bd9f114f5")]
    public class CondensedPartExpansionState
    : _CondensedPartExpansionStateClass
    {
        /// <summary>
        /// The runtime runs this constructor once, before the first instance of the class is
        /// created or any static member is touched, so the callback is already registered when the
        /// first construction needs it.
        /// </summary>
        static CondensedPartExpansionState()
        {
            // If this registration throws, the static constructor fails and every later use of the
            // type raises TypeInitializationException, so no instance can be created.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this through the delegate registered above whenever a new instance
        /// needs its unmanaged base object, and it takes the returned IntPtr as that object's
        /// IUnknown.
        /// </summary>
        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // typeof(CondensedPartExpansionState) names the wrapper itself, so the unmanaged
            // object requested is for this class, not for its base type.
            return MiniCom.AnsCoCreateInstance(typeof(CondensedPartExpansionState), System.IntPtr.Zero);
        }

    };

    /// <summary>
    /// A new instance follows this path: the static constructor runs once, then the runtime calls
    /// the callback below, then the instance wraps the pointer that callback returns.
    /// </summary>
    [Guid("778ae80d-e181-45ef-96ae-1079fac97141")]
    public class DSAMProcessSequenceStepSupportRemoval
    : _DSAMProcessSequenceStepSupportRemovalClass
    {
        static DSAMProcessSequenceStepSupportRemoval()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// With no access modifier this method is private, so outside code reaches it only through
        /// the delegate handed to the factory in the static constructor.
        /// </summary>
        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSAMProcessSequenceStepSupportRemoval), System.IntPtr.Zero);
        }

    };

    [Guid("f4bc0f10-ad41-40b6-b341-41fd7830707a")]
    public class DSAMProcessSequenceStepBaseRemoval
    : _DSAMProcessSequenceStepBaseRemovalClass
    {
        static DSAMProcessSequenceStepBaseRemoval()
        {
            // The delegate wraps this class's own static method, so instances of this wrapper are
            // backed only through its own callback and never through another class's.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSAMProcessSequenceStepBaseRemoval), System.IntPtr.Zero);
        }

    };

    [Guid("4121d8a1-85ae-42f0-8f74-364ee6616abd")]
    public class DSAMProcessSequenceStepUser
    : _DSAMProcessSequenceStepUserClass
    {
        static DSAMProcessSequenceStepUser()
        {
            // Either the first new or the first access to a static member on this type runs the
            // constructor beforehand, so registration never lags behind use.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // When copying this pattern, keep the typeof argument matched to the enclosing class;
            // every callback in this file passes the type that declares it.
            return MiniCom.AnsCoCreateInstance(typeof(DSAMProcessSequenceStepUser), System.IntPtr.Zero);
        }

    };

    [Guid("c34db8b3-9b33-4b59-8acf-3b50a8fdd625")]
    public class DSAMProcessSequenceStepBuild
    : _DSAMProcessSequenceStepBuildClass
    {
        static DSAMProcessSequenceStepBuild()
        {
            // The runtime runs a static constructor only once and serializes that run, so two
            // threads creating the first instance at the same time still register just once.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The second argument is System.IntPtr.Zero in every call in this file.
            return MiniCom.AnsCoCreateInstance(typeof(DSAMProcessSequenceStepBuild), System.IntPtr.Zero);
        }

    };

    [Guid("675926f3-b071-4a6b-8b16-1ce33ac30420")]
    public class DSAMProcessSequenceStepCooldown
    : _DSAMProcessSequenceStepCooldownClass
    {
        static DSAMProcessSequenceStepCooldown()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSAMProcessSequenceStepCooldown), System.IntPtr.Zero);
        }

    };

    [Guid("e5a3a3c7-e7f8-4ef3-8c17-22ee3278c972")]
    public class DSAMProcessSequenceStepHeatTreatment
    : _DSAMProcessSequenceStepHeatTreatmentClass
    {
        static DSAMProcessSequenceStepHeatTreatment()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSAMProcessSequenceStepHeatTreatment), System.IntPtr.Zero);
        }

    };

    /// <summary>
    /// DSAMProcessSettingsAuto declares nothing beyond this construction plumbing; all of its other
    /// members come from the _DSAMProcessSettingsAutoClass base type.
    /// </summary>
    [Guid("ed4aab6c-173f-41b9-a90f-304e987cb148")]
    public class DSAMProcessSettingsAuto
    : _DSAMProcessSettingsAutoClass
    {
        static DSAMProcessSettingsAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSAMProcessSettingsAuto), System.IntPtr.Zero);
        }

    };

    /// <summary>
    /// Adding a wrapper means repeating all three parts seen here: a new GUID, the matching base
    /// class, and a static constructor that registers a callback passing its own type.
    /// </summary>
    [Guid("618daf93-3ea2-473b-8718-0c9e9ffc0c5a")]
    public class DSGeneralAxisymmetricAuto
    : _DSGeneralAxisymmetricAutoClass
    {
        static DSGeneralAxisymmetricAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The IntPtr returned here becomes the unmanaged object behind the new
        /// DSGeneralAxisymmetricAuto, used in place of an object the runtime would otherwise create
        /// itself.
        /// </summary>
        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSGeneralAxisymmetricAuto), System.IntPtr.Zero);
        }

    };

    [Guid("60e1b256-f02b-404c-9854-bba30ff24ac7")]
    public class DSGeometryFileContainerAuto
    : _DSGeometryFileContainerAutoClass
    {
        static DSGeometryFileContainerAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSGeometryFileContainerAuto), System.IntPtr.Zero);
        }

    };

    [Guid("156fd0b5-4069-4fb5-9b7d-26c0ebf60f45")]
    public class DSEngineeringModelAuto
    : _DSEngineeringModelAutoClass
    {
        static DSEngineeringModelAuto()
        {
            // The factory expects the ObjectCreationDelegate signature, which takes and returns an
            // IntPtr; the static method must match it exactly for this line to compile.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSEngineeringModelAuto), System.IntPtr.Zero);
        }

    };

    [Guid("e3210c3a-4879-4b4a-80da-54d22705f66b")]
    public class DSNamedSelectionCriterion
    : _DSNamedSelectionCriterionClass
    {
        static DSNamedSelectionCriterion()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSNamedSelectionCriterion), System.IntPtr.Zero);
        }

    };

    /// <summary>
    /// DSPartTransformAuto and DSPartTransformGroupAuto below each have their own static
    /// constructor, so initialising one does not register the other's callback.
    /// </summary>
    [Guid("f9864c36-f7b7-4926-a87b-37ef951b4a78")]
    public class DSPartTransformAuto
    : _DSPartTransformAutoClass
    {
        static DSPartTransformAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSPartTransformAuto), System.IntPtr.Zero);
        }

    };

    [Guid("41d46de6-05f2-478e-bb67-a25fab3c7018")]
    public class DSPartTransformGroupAuto
    : _DSPartTransformGroupAutoClass
    {
        static DSPartTransformGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSPartTransformGroupAuto), System.IntPtr.Zero);
        }

    };

    [Guid("224cfbe9-5837-4fe7-8df7-ff7465766dd5")]
    public class AEDTImportManager
    : _AEDTImportManagerClass
    {
        static AEDTImportManager()
        {
            // ExtensibleClassFactory accepts this call only from the static constructor of a class
            // that derives from an imported COM class, which is why it sits here and not in an
            // instance constructor or a helper.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AEDTImportManager), System.IntPtr.Zero);
        }

    };

    [Guid("84e1fd6d-95a1-48f7-b625-a01758e2096a")]
    public class DSPlasticHeatingAuto
    : _DSPlasticHeatingAutoClass
    {
        static DSPlasticHeatingAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSPlasticHeatingAuto), System.IntPtr.Zero);
        }

    };

    [Guid("42997f55-2ea6-4780-aa59-777209c5aa19")]
    public class DSECADHierarchyInfo
    : _DSECADHierarchyInfoClass
    {
        static DSECADHierarchyInfo()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSECADHierarchyInfo), System.IntPtr.Zero);
        }

    };

    [Guid("6f8bbc04-b1e6-4bac-abf2-8131ad7e5d53")]
    public class DSTopoCriterionAuto
    : _DSTopoCriterionAutoClass
    {
        static DSTopoCriterionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSTopoCriterionAuto), System.IntPtr.Zero);
        }

    };

    [Guid("71e0c855-c330-4c79-9b11-7887920a0feb")]
    public class DSCompositeCriterionTerm
    : _DSCompositeCriterionTermClass
    {
        static DSCompositeCriterionTerm()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSCompositeCriterionTerm), System.IntPtr.Zero);
        }

    };

    /// <summary>
    /// DSObjectsQueries is created with new like the others, and each new instance leads to its own
    /// call of the callback below, not just the first.
    /// </summary>
    [Guid("c9b5c329-d377-41c4-a3c9-e803d9aebedc")]
    public class DSObjectsQueries
    : _DSObjectsQueriesClass
    {
        static DSObjectsQueries()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSObjectsQueries), System.IntPtr.Zero);
        }

    };

    [Guid("02a124b6-cd97-42b1-8f04-abab52624f52")]
    public class DSDragDropHandler
    : _DSDragDropHandlerClass
    {
        static DSDragDropHandler()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSDragDropHandler), System.IntPtr.Zero);
        }

    };

    [Guid("3b3c77aa-6dbb-4fcd-8fc6-d409573d81c9")]
    public class DSECADSelectionChangedArgs
    : _DSECADSelectionChangedArgsClass
    {
        static DSECADSelectionChangedArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSECADSelectionChangedArgs), System.IntPtr.Zero);
        }

    };

    [Guid("18b459b4-9f73-45ed-aa45-0cdd8b21a5a6")]
    public class DSSpotWeldConnectionChangedArgs
    : _DSSpotWeldConnectionChangedArgsClass
    {
        static DSSpotWeldConnectionChangedArgs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSSpotWeldConnectionChangedArgs), System.IntPtr.Zero);
        }

    };

    [Guid("b5801a50-2048-4d9a-9fe0-12c0070cdacf")]
    public class DSFeatureDetectionAuto
    : _DSFeatureDetectionAutoClass
    {
        static DSFeatureDetectionAuto()
        {
            // Touching DSFeatureDetectionAuto runs only its own static constructor, so it
            // registers this class's callback and none of those of the other classes in this
            // namespace.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSFeatureDetectionAuto), System.IntPtr.Zero);
        }

    };

    [Guid("28ce15da-87a7-4311-9b58-9a4f40904280")]
    public class DSWeldControlGroupAuto
    : _DSWeldControlGroupAutoClass
    {
        static DSWeldControlGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSWeldControlGroupAuto), System.IntPtr.Zero);
        }

    };

    /// <summary>
    /// RefreshAssemblyOptions declares no instance constructor, so new uses the implicit public
    /// parameterless one, and that runs only after the static constructor has registered the
    /// callback.
    /// </summary>
    [Guid("ddbd4dc1-dfa9-4369-8e26-c4b72f183cf9")]
    public class RefreshAssemblyOptions
    : _RefreshAssemblyOptionsClass
    {
        static RefreshAssemblyOptions()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RefreshAssemblyOptions), System.IntPtr.Zero);
        }

    };

    [Guid("33487d5d-93fa-4725-851e-5f975a7578ac")]
    public class DSConstructionPointAuto
    : _DSConstructionPointAutoClass
    {
        static DSConstructionPointAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSConstructionPointAuto), System.IntPtr.Zero);
        }

    };

    [Guid("8da819a4-8b11-4df4-b2e5-8f9367e690bf")]
    public class DSExtraMeshAuto
    : _DSExtraMeshAutoClass
    {
        static DSExtraMeshAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSExtraMeshAuto), System.IntPtr.Zero);
        }

    };

    /// <summary>
    /// The two Python-code wrappers that end the file differ from each other only in GUID, base
    /// class and the type passed to AnsCoCreateInstance.
    /// </summary>
    [Guid("95042b45-3830-495c-858c-39bb6e613359")]
    public class DSPythonCodeAuto
    : _DSPythonCodeAutoClass
    {
        static DSPythonCodeAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSPythonCodeAuto), System.IntPtr.Zero);
        }

    };

    [Guid("037b735c-f4cb-41f6-a7a2-3d4c5ccef669")]
    public class DSPythonCodeEventBasedAuto
    : _DSPythonCodeEventBasedAutoClass
    {
        static DSPythonCodeEventBasedAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Returns the pointer for DSPythonCodeEventBasedAuto; the semicolon after each class
            // body is an empty declaration and has no effect.
            return MiniCom.AnsCoCreateInstance(typeof(DSPythonCodeEventBasedAuto), System.IntPtr.Zero);
        }

    };

}

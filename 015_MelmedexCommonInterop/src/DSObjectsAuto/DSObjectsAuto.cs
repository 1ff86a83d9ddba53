/*
 * Declares managed subclasses of COM-imported base classes, and each one tells the .NET interop
 * runtime how to obtain the unmanaged object it wraps. Every class follows the same pattern. Its
 * static constructor registers a private static callback with ExtensibleClassFactory, and when an
 * instance is built the runtime calls that callback in place of its own COM creation. The callback
 * passes the class's own Type and a zero pointer to MiniCom.AnsCoCreateInstance and returns the
 * pointer it gets back unchanged. The static constructor makes sure registration happens before
 * the first instance exists, and each Guid attribute gives its class an identity separate from its
 * base.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid gives this managed class its own class identifier. Every class in this namespace
    /// carries a different value, so a new class added on this pattern needs a freshly generated
    /// one.
    /// </summary>
    [Guid("90296894-bd0d-446b-bb64-4a9475e1666d")]
    public class ParamItfConverter : _ParamItfConverterClass
    {
        /// <summary>
        /// The runtime runs a static constructor once per type, before the first instance is
        /// created. That is the point where ExtensibleClassFactory expects the callback to be
        /// registered, and only one registration per class is allowed.
        /// </summary>
        static ParamItfConverter()
        {
            // The delegate wraps a static method, so it needs no instance and can be built here,
            // before any object of the class exists.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime invokes this once for each instance being constructed. The aggr argument is
        /// the managed object's controlling IUnknown offered for aggregation. The returned pointer
        /// becomes the unmanaged object that the new instance wraps.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggr value is not forwarded; a zero pointer goes in its place. The type passed
            // is the enclosing class, so whatever MiniCom returns for this type is what the
            // instance delegates its calls to.
            return MiniCom.AnsCoCreateInstance(typeof(ParamItfConverter), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Own class identifier, separate from the base class's. It must stay unique among the classes
    /// declared here.
    /// </summary>
    [Guid("629a1324-eada-4eac-bcbe-e2220bbed485")]
    public class DSParameterSetItfHolder : _DSParameterSetItfHolderClass
    {
        /// <summary>
        /// Registration runs once, when the type is first used, so the callback is in place before
        /// the first construction.
        /// </summary>
        static DSParameterSetItfHolder()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Only the Type argument differs from the class above. It must name this enclosing
            // class, or creation would be routed through another class's type.
            return MiniCom.AnsCoCreateInstance(typeof(DSParameterSetItfHolder), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct identifier; otherwise the creation pattern matches the first class in this
    /// namespace.
    /// </summary>
    [Guid("39aaf174-42b4-49ae-b083-0d3b926571f7")]
    public class DSEmagConditionAuto : _DSEmagConditionAutoClass
    {
        static DSEmagConditionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this for each instance. The outer pointer is accepted but not passed
        /// on to the creation call.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSEmagConditionAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Keeps this subclass's identifier apart from its base and from every other class here.
    /// </summary>
    [Guid("fbc0db86-8086-474f-a8d3-f53a2eb722ed")]
    public class DSCouplingConditionAuto : _DSCouplingConditionAutoClass
    {
        static DSCouplingConditionAuto()
        {
            // Registering here instead of in an instance constructor means the runtime already
            // knows the callback when the first object of this type is built.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Forwards this class's own type and a zero pointer, and returns the resulting pointer
            // without further handling.
            return MiniCom.AnsCoCreateInstance(typeof(DSCouplingConditionAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unique identifier; the body below repeats the shared creation pattern.
    /// </summary>
    [Guid("3a875fcf-a513-40ae-92c3-034211cec48b")]
    public class DSNodalRotationAuto : _DSNodalRotationAutoClass
    {
        static DSNodalRotationAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this creation hook once for each instance, in place of creating the
        /// base COM object itself.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSNodalRotationAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Separate class identifier; the creation pattern is the same as in the classes above.
    /// </summary>
    [Guid("d3e0bc19-ab41-4a48-b174-bf5f66953a2c")]
    public class DSPathAuto : _DSPathAutoClass
    {
        static DSPathAuto()
        {
            // Binds the private static method as this type's single creation callback.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSPathAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct identifier for this subclass.
    /// </summary>
    [Guid("46fa6517-c610-4c85-9d37-f1abde6fa6e9")]
    public class DSSurfaceAuto : _DSSurfaceAutoClass
    {
        static DSSurfaceAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The aggr parameter goes unused in the body; the call below passes IntPtr.Zero instead.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSSurfaceAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unique identifier; the rest of the class matches the shared pattern.
    /// </summary>
    [Guid("0c6730ee-701d-4667-a00c-52d17860b0b1")]
    public class DSSurfaceCoatingAuto : _DSSurfaceCoatingAutoClass
    {
        static DSSurfaceCoatingAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The type argument matches the enclosing class, as it does in every class in this
            // namespace.
            return MiniCom.AnsCoCreateInstance(typeof(DSSurfaceCoatingAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Own identifier, kept apart from the base class and the sibling classes.
    /// </summary>
    [Guid("2c1554d5-8a24-4595-9019-98f31e47b2eb")]
    public class DSMeshWrapperGroupAuto : _DSMeshWrapperGroupAutoClass
    {
        /// <summary>
        /// Runs once per type, ahead of the first instance, so the registration below happens
        /// exactly once.
        /// </summary>
        static DSMeshWrapperGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSMeshWrapperGroupAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Separate identifier; the creation pattern follows the first class.
    /// </summary>
    [Guid("a6a13095-f4bb-4e95-a5c6-908afa8d53c0")]
    public class DSMeshWrapAuto : _DSMeshWrapAutoClass
    {
        static DSMeshWrapAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Called by the runtime during each construction; it returns the unmanaged pointer the
        /// instance will wrap.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSMeshWrapAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct identifier for this subclass.
    /// </summary>
    [Guid("388fad6e-e062-4e97-b401-f824e5a60b15")]
    public class DSMeshRenumberingControlGroupAuto : _DSMeshRenumberingControlGroupAutoClass
    {
        static DSMeshRenumberingControlGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // A copied class must change this typeof to its own name. Otherwise its instances
            // would be created through this type.
            return MiniCom.AnsCoCreateInstance(typeof(DSMeshRenumberingControlGroupAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unique identifier; the body is the shared registration and creation pair.
    /// </summary>
    [Guid("8584c32a-cde5-485d-83d5-bd4ec7ff507a")]
    public class DSEngineeringConnectionAuto : _DSEngineeringConnectionAutoClass
    {
        static DSEngineeringConnectionAuto()
        {
            // Hands the runtime a delegate over the static method below. The runtime keeps it for
            // every later construction of this type.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSEngineeringConnectionAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Own class identifier; it must not match any other class in this namespace.
    /// </summary>
    [Guid("a96db4e7-3857-4118-8482-609db55f7beb")]
    public class DSMeshRenumberingControlAuto : _DSMeshRenumberingControlAutoClass
    {
        static DSMeshRenumberingControlAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Passes this enclosing type and a zero pointer, and returns the pointer unchanged.
            return MiniCom.AnsCoCreateInstance(typeof(DSMeshRenumberingControlAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Separate identifier; the shared creation pattern follows.
    /// </summary>
    [Guid("4efaada5-7e65-4ac3-a8c4-3bc1dd1a53f8")]
    public class DSGasketAuto : _DSGasketAutoClass
    {
        static DSGasketAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The creation hook the runtime uses for each instance of this class.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSGasketAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct identifier for this subclass.
    /// </summary>
    [Guid("fd39d297-39ce-4bab-9136-7258cac1fd71")]
    public class DSPipeIdealizationAuto : _DSPipeIdealizationAutoClass
    {
        /// <summary>
        /// The static constructor guarantees that registration comes before any instance creation.
        /// </summary>
        static DSPipeIdealizationAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSPipeIdealizationAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unique identifier, kept separate from the base class.
    /// </summary>
    [Guid("2821b147-680c-4c11-b641-53733ffdf045")]
    public class DSMappingValidationAuto : _DSMappingValidationAutoClass
    {
        static DSMappingValidationAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The type argument is this enclosing class, and the outer pointer is replaced by
            // zero.
            return MiniCom.AnsCoCreateInstance(typeof(DSMappingValidationAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Own identifier; the creation pattern matches the classes above.
    /// </summary>
    [Guid("f3fcd599-1d3e-4d2f-bafd-ed7555ff1d1f")]
    public class DSThicknessAuto : _DSThicknessAutoClass
    {
        static DSThicknessAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Invoked by the runtime once per construction; the body has no branches, so the result is
        /// whatever the call returns.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSThicknessAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Separate identifier for this subclass.
    /// </summary>
    [Guid("9f315f6c-8b24-424c-bd7b-e12767302adb")]
    public class DSSimplorerPinAuto : _DSSimplorerPinAutoClass
    {
        static DSSimplorerPinAuto()
        {
            // Registers this type's one creation callback, at the only time the runtime allows it.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSSimplorerPinAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct identifier; the structure below repeats the shared pattern.
    /// </summary>
    [Guid("e727e292-73e3-48bc-80e1-3a64c494d4be")]
    public class DSExternalEnhancedModelAuto : _DSExternalEnhancedModelAutoClass
    {
        static DSExternalEnhancedModelAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Forwards the enclosing type with a zero pointer, and hands back the result as is.
            return MiniCom.AnsCoCreateInstance(typeof(DSExternalEnhancedModelAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unique class identifier.
    /// </summary>
    [Guid("624870ed-5682-4fdf-b044-3ab08e0d3673")]
    public class DSFractureGroupAuto : _DSFractureGroupAutoClass
    {
        static DSFractureGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime's per-instance creation hook; aggr is received but not used.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSFractureGroupAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Own identifier, apart from the base class and the siblings.
    /// </summary>
    [Guid("eb96c4a9-e89b-416f-aaf2-9982797cac35")]
    public class DSCrackAuto : _DSCrackAutoClass
    {
        /// <summary>
        /// Runs once, before the first instance, so the callback is already in place when
        /// construction starts.
        /// </summary>
        static DSCrackAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSCrackAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Separate identifier; the creation pattern is the shared one.
    /// </summary>
    [Guid("008e1c12-a7e6-484c-badd-9344020b628f")]
    public class DSCrossSectionGroupAuto : _DSCrossSectionGroupAutoClass
    {
        static DSCrossSectionGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The typeof names this enclosing class, which keeps creation tied to this type.
            return MiniCom.AnsCoCreateInstance(typeof(DSCrossSectionGroupAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct identifier for this subclass.
    /// </summary>
    [Guid("2ffb162f-3add-4b6e-9421-1658e2251ce1")]
    public class DSCrossSectionAuto : _DSCrossSectionAutoClass
    {
        static DSCrossSectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Called during each construction of this type to obtain the unmanaged object.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSCrossSectionAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unique identifier; the body matches the first class except for the type names.
    /// </summary>
    [Guid("ce33b98b-a186-44de-9f90-8bb2ef493bee")]
    public class DSDelaminationAuto : _DSDelaminationAutoClass
    {
        static DSDelaminationAuto()
        {
            // Binds the static creation method as the single callback for this type.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSDelaminationAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Own class identifier.
    /// </summary>
    [Guid("58694e39-1e43-4ff6-860c-d87e21bed843")]
    public class DSCondensedGeometryAuto : _DSCondensedGeometryAutoClass
    {
        static DSCondensedGeometryAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The zero pointer stands where the outer unknown could have been forwarded.
            return MiniCom.AnsCoCreateInstance(typeof(DSCondensedGeometryAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Separate identifier; the shared pattern follows.
    /// </summary>
    [Guid("1ce893aa-ac63-461e-bca0-b996ca9a0b8a")]
    public class DSCondensedPartAuto : _DSCondensedPartAutoClass
    {
        static DSCondensedPartAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime invokes this for each new instance instead of its default COM creation.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSCondensedPartAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct identifier for this subclass.
    /// </summary>
    [Guid("14b200d6-f54a-45dc-aeef-0f6513bb2462")]
    public class DSCondensedSolutionSummaryAuto : _DSCondensedSolutionSummaryAutoClass
    {
        /// <summary>
        /// Type initialization runs this once, ahead of any construction.
        /// </summary>
        static DSCondensedSolutionSummaryAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSCondensedSolutionSummaryAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unique identifier, kept apart from every sibling class.
    /// </summary>
    [Guid("fdfe7a29-2f1f-4021-bd0e-37a8f9a3d2da")]
    public class DSMeshConnectionsParentAuto : _DSMeshConnectionsParentAutoClass
    {
        static DSMeshConnectionsParentAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Passes this class's own type and returns the pointer unchanged.
            return MiniCom.AnsCoCreateInstance(typeof(DSMeshConnectionsParentAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Own identifier; the creation pattern matches the others.
    /// </summary>
    [Guid("b065a482-e134-4d72-bda8-2a8672a6e6cd")]
    public class DSAnalysisPlyAuto : _DSAnalysisPlyAutoClass
    {
        static DSAnalysisPlyAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The per-instance creation hook; its aggr argument is not forwarded.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSAnalysisPlyAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Separate class identifier.
    /// </summary>
    [Guid("7164ff60-7afe-46c5-9899-ea00ec5d3d62")]
    public class DSElementOrientationAuto : _DSElementOrientationAutoClass
    {
        static DSElementOrientationAuto()
        {
            // Registers the callback exactly once for this type, from the static constructor.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSElementOrientationAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct identifier; the shared pattern follows.
    /// </summary>
    [Guid("efe58b4a-8522-4401-bd35-dd50aa98c0cd")]
    public class DSMaterialAssignmentAuto : _DSMaterialAssignmentAutoClass
    {
        static DSMaterialAssignmentAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The type argument must stay the enclosing class for instances to be created through
            // this type.
            return MiniCom.AnsCoCreateInstance(typeof(DSMaterialAssignmentAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unique identifier for this subclass.
    /// </summary>
    [Guid("2dd14e1f-d414-4aa1-a5b9-5253a6d7336c")]
    public class DSNonlinearAdaptivityAuto : _DSNonlinearAdaptivityAutoClass
    {
        static DSNonlinearAdaptivityAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this during each construction to obtain the wrapped object.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSNonlinearAdaptivityAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Own identifier, separate from the base class.
    /// </summary>
    [Guid("a4d7ea05-8aab-483b-8d07-a2e2a4885e46")]
    public class DSElementControlsAuto : _DSElementControlsAutoClass
    {
        /// <summary>
        /// Runs once per type before the first instance, which the registration depends on.
        /// </summary>
        static DSElementControlsAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSElementControlsAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Separate identifier; the body repeats the shared pattern.
    /// </summary>
    [Guid("529971d6-3efa-4ccc-90f6-d360060c747f")]
    public class DSResponsePSDToolAuto : _DSResponsePSDToolAutoClass
    {
        static DSResponsePSDToolAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Forwards this enclosing type with a zero pointer and returns the result directly.
            return MiniCom.AnsCoCreateInstance(typeof(DSResponsePSDToolAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct class identifier.
    /// </summary>
    [Guid("84237d94-ec48-4414-a27b-f589924a5e2f")]
    public class DSPhysicsRegionAuto : _DSPhysicsRegionAutoClass
    {
        static DSPhysicsRegionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The creation hook for this type, invoked by the runtime once for each instance.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSPhysicsRegionAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unique identifier; the creation pattern matches the classes above.
    /// </summary>
    [Guid("096a6bb4-601a-48e8-8112-c5cc22359527")]
    public class DSTopoConstraintAuto : _DSTopoConstraintAutoClass
    {
        static DSTopoConstraintAuto()
        {
            // Hands the runtime a delegate over the static method, the only creation callback for
            // this type.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSTopoConstraintAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Own identifier; unlike most of its siblings, this class's name does not end in Auto, but the
    /// pattern is the same.
    /// </summary>
    [Guid("abea67ec-8263-4f3d-96b0-ca8cc415a660")]
    public class ScopedMeshCommitCOM : _ScopedMeshCommitCOMClass
    {
        static ScopedMeshCommitCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The type argument is this enclosing class, and the outer pointer is replaced by
            // zero.
            return MiniCom.AnsCoCreateInstance(typeof(ScopedMeshCommitCOM), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Separate identifier for this subclass.
    /// </summary>
    [Guid("1575d510-7ca9-405e-abee-efc3b1b3b9e0")]
    public class DSTopoObjectiveAuto : _DSTopoObjectiveAutoClass
    {
        static DSTopoObjectiveAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Called by the runtime per construction; aggr arrives here but is not passed on.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSTopoObjectiveAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct identifier; this class also lacks the Auto suffix but follows the same registration
    /// and creation pair.
    /// </summary>
    [Guid("4e1367ed-efc2-42c1-b67a-b44868ef3405")]
    public class DSImportedCoordinateSystem : _DSImportedCoordinateSystemClass
    {
        /// <summary>
        /// Static initialization registers the callback once, before any instance of this type.
        /// </summary>
        static DSImportedCoordinateSystem()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSImportedCoordinateSystem), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Unique identifier, kept apart from the similarly named class above.
    /// </summary>
    [Guid("ce63eecb-c46d-4882-b002-8ffd30320864")]
    public class DSImportedCoordinateSystemCollectionAuto : _DSImportedCoordinateSystemCollectionAutoClass
    {
        static DSImportedCoordinateSystemCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Passes this collection class's own type, not the single-item class above it.
            return MiniCom.AnsCoCreateInstance(typeof(DSImportedCoordinateSystemCollectionAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Own class identifier; the shared pattern follows.
    /// </summary>
    [Guid("9d108800-0781-49f6-a2a8-d26c72641432")]
    public class DSImportedElementOrientationCollectionAuto : _DSImportedElementOrientationCollectionAutoClass
    {
        static DSImportedElementOrientationCollectionAuto()
        {
            // Registers this type's single creation callback, at type initialization.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSImportedElementOrientationCollectionAuto), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Separate identifier; this is the last class using the shared creation pattern.
    /// </summary>
    [Guid("cdbe389a-2923-4be3-8d82-e0217ac81737")]
    public class DSImportedElementOrientation : _DSImportedElementOrientationClass
    {
        static DSImportedElementOrientation()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
            new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Forwards this enclosing type with a zero pointer. The typeof must stay distinct from
            // the collection class above, whose name is similar.
            return MiniCom.AnsCoCreateInstance(typeof(DSImportedElementOrientation), IntPtr.Zero);
        }
    }
}

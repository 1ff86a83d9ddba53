/*
 * Defines managed wrapper classes, each deriving from a COM class, carrying its own CLSID in a
 * Guid attribute, and all following one pattern. Each class's static constructor registers a
 * private static callback with ExtensibleClassFactory. When an instance is created, the runtime
 * asks that callback for the unmanaged base object instead of using its default COM activation.
 * Every callback returns whatever MiniCom.MelvirenCoCreateInstance gives back for the class's own
 * Type, with IntPtr.Zero as the second argument. The classes share no state, and registration must
 * happen in the static constructor, before the first instance exists.
 */
using System;
using System.Runtime.InteropServices;
using Melviren.ComponentSystem.Interop;


#pragma warning disable CA1708 // Identifiers should differ by more than case
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    ///    Summary description for DSImportedPointMassCollectionAuto.
    /// </summary>
    [Guid("76956ef1-733a-462f-9253-a05462f8eded")]
    public class DSImportedPointMassCollectionAuto : _DSImportedPointMassCollectionAutoClass
    {
        /// <summary>
        /// The runtime runs this static constructor once, before the first instance is created or
        /// any static member is used. ExtensibleClassFactory requires the creation callback to be
        /// registered at exactly this point; registering later or from another method is not
        /// allowed.
        /// </summary>
        static DSImportedPointMassCollectionAuto()
        {
            // The method group converts to ObjectCreationDelegate (IntPtr in, IntPtr out). Without
            // this registration the runtime would activate the unmanaged base class through
            // ordinary COM creation instead of through the helper below.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        /// <summary>
        /// The runtime calls this each time an instance of this class is constructed; aggr carries
        /// the IUnknown of the new managed object, which the runtime offers as the outer object for
        /// aggregation.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The runtime takes the returned pointer as the IUnknown of the unmanaged object
            // behind this instance; aggr is not passed on, and the second argument is IntPtr.Zero.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedPointMassCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedPointMass.
    /// </summary>
    [Guid("8e4a7dc0-4101-41f6-9480-bec5ca9c4b5c")]
    public class DSImportedPointMass : _DSImportedPointMassClass
    {
        /// <summary>
        /// Static constructors run at most once per type per application domain, so this
        /// registration is never repeated; ExtensibleClassFactory accepts only one callback per
        /// class.
        /// </summary>
        static DSImportedPointMass()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // typeof(DSImportedPointMass) must name the enclosing class; a copied block that kept
            // another class's type here would hand this wrapper an object requested for that other
            // type.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedPointMass), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedIndependentPointManagerAuto.
    /// </summary>
    [Guid("d57021f0-805d-41d0-8aad-0c28b302ef28")]
    public class DSImportedIndependentPointManagerAuto : _DSImportedIndependentPointManagerAutoClass
    {
        static DSImportedIndependentPointManagerAuto()
        {
            // Registration belongs to the class whose static constructor makes the call, so each
            // class here makes its own call rather than sharing one.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        /// <summary>
        /// Private and static, so it reads no instance fields; its only input is the pointer the
        /// runtime passes in.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedIndependentPointManagerAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedSpringConnectorCollectionAuto.
    /// </summary>
    [Guid("f6404279-441f-4139-a7ac-e97456be3089")]
    public class DSImportedSpringConnectorCollectionAuto : _DSImportedSpringConnectorCollectionAutoClass
    {
        /// <summary>
        /// A failure inside this registration surfaces as a TypeInitializationException on first
        /// access to the class, and the type stays unusable for the rest of the application domain,
        /// because a failed type initializer is not retried.
        /// </summary>
        static DSImportedSpringConnectorCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Passing the class's own Type lets one shared helper serve every wrapper here, each
            // told apart only by this argument.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedSpringConnectorCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedSpringConnector.
    /// </summary>
    [Guid("a8fb57de-f0bf-463f-ac2f-f5674be7eab5")]
    public class DSImportedSpringConnector : _DSImportedSpringConnectorClass
    {
        /// <summary>
        /// Runs before DSImportedSpringConnector is first instantiated, so even the very first
        /// instance gets its base object from the callback rather than from default activation.
        /// </summary>
        static DSImportedSpringConnector()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // For example, new DSImportedSpringConnector() makes the runtime call this method
            // once, and the pointer returned here becomes the inner object behind that new
            // wrapper.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedSpringConnector), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedRigidRemoteConnectorCollectionAuto.
    /// </summary>
    [Guid("204c9518-7914-4677-8b68-d786a15a0df0")]
    public class DSImportedRigidRemoteConnectorCollectionAuto : _DSImportedRigidRemoteConnectorCollectionAutoClass
    {
        /// <summary>
        /// The body holds nothing but the registration, so type initialization has no other side
        /// effects that callers could depend on.
        /// </summary>
        static DSImportedRigidRemoteConnectorCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        /// <summary>
        /// The signature must stay IntPtr to IntPtr to match ObjectCreationDelegate; changing the
        /// parameter or return type would break the method-group conversion in the static
        /// constructor.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedRigidRemoteConnectorCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedRigidRemoteConnector.
    /// </summary>
    [Guid("349ac79f-3879-4e66-838a-92a6a2d68e75")]
    public class DSImportedRigidRemoteConnector : _DSImportedRigidRemoteConnectorClass
    {
        static DSImportedRigidRemoteConnector()
        {
            // The registration is made at class level, so the one delegate registered here serves
            // every instance of DSImportedRigidRemoteConnector.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // IntPtr.Zero is the null pointer value, passed in the second position by every
            // callback in this file.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedRigidRemoteConnector), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedFlexibleRemoteConnectorCollectionAuto.
    /// </summary>
    [Guid("bf25ed15-cddf-4d5d-bc01-4624803b7f69")]
    public class DSImportedFlexibleRemoteConnectorCollectionAuto : _DSImportedFlexibleRemoteConnectorCollectionAutoClass
    {
        /// <summary>
        /// Registration follows the type itself, not the class name; changing the Guid above
        /// changes the CLSID under which COM knows this class.
        /// </summary>
        static DSImportedFlexibleRemoteConnectorCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The Type passed here also carries the class's Guid through Type.GUID, so the helper
            // can reach it without a separate argument.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedFlexibleRemoteConnectorCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedFlexibleRemoteConnector.
    /// </summary>
    [Guid("2c06124b-46ef-4819-bd72-c8bf73098167")]
    public class DSImportedFlexibleRemoteConnector : _DSImportedFlexibleRemoteConnectorClass
    {
        static DSImportedFlexibleRemoteConnector()
        {
            // When the first DSImportedFlexibleRemoteConnector is created, this constructor runs
            // first and registers the callback, and the runtime then calls that callback for that
            // same first instance.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        /// <summary>
        /// Called once per instance, not once per class; creating three wrappers of this type gives
        /// three calls and three returned pointers.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedFlexibleRemoteConnector), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedConstraintEquationCollectionAuto.
    /// </summary>
    [Guid("07b77dca-b618-4d81-9e36-6054f16ef1da")]
    public class DSImportedConstraintEquationCollectionAuto : _DSImportedConstraintEquationCollectionAutoClass
    {
        /// <summary>
        /// Declared without an access modifier, as static constructors must be; it cannot be called
        /// directly, and only the runtime triggers it.
        /// </summary>
        static DSImportedConstraintEquationCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // No state is kept between calls; each call makes its own request to the helper for
            // this type.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedConstraintEquationCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedConstraintEquation.
    /// </summary>
    [Guid("24b477fe-abb3-4cc5-8ef3-54f5aca10b02")]
    public class DSImportedConstraintEquation : _DSImportedConstraintEquationClass
    {
        static DSImportedConstraintEquation()
        {
            // The runtime runs a static constructor on one thread while other threads touching the
            // type wait, so two threads cannot register concurrently.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Only the Type and a zero pointer go to the helper, so every instance of this class
            // is requested the same way, whatever code constructed it.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedConstraintEquation), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSGeometryAssocData.
    /// </summary>
    [Guid("c9e2db40-0d6c-491c-a027-e3db383a2220")]
    public class DSGeometryAssocData : _DSGeometryAssocDataClass
    {
        static DSGeometryAssocData()
        {
            // Reading the type through reflection metadata does not run this constructor; only
            // actual use of the type at run time triggers the registration.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // A typeof expression does not itself trigger type initialization, so naming the type
            // here runs no static constructor.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSGeometryAssocData), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedNodalPoint.
    /// </summary>
    [Guid("05ae8cda-9aab-454f-b96a-de4832d83630")]
    public class DSImportedNodalPoint : _DSImportedNodalPointClass
    {
        /// <summary>
        /// Constructing an instance of any class derived from DSImportedNodalPoint also runs this
        /// static constructor, because creating a derived instance initializes its base types.
        /// </summary>
        static DSImportedNodalPoint()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The helper's pointer is returned directly, so the runtime receives exactly the value
            // the helper produced.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedNodalPoint), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedShellThicknessCollectionAuto.
    /// </summary>
    [Guid("6645fd69-5dd1-463b-b6ff-25937006a67f")]
    public class DSImportedShellThicknessCollectionAuto : _DSImportedShellThicknessCollectionAutoClass
    {
        static DSImportedShellThicknessCollectionAuto()
        {
            // The delegate created here refers to a static method and has no target object, so it
            // keeps no instance alive.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedShellThicknessCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedShellThickness.
    /// </summary>
    [Guid("79953dc7-9544-4635-9ac0-0c3d49161a50")]
    public class DSImportedShellThickness : _DSImportedShellThicknessClass
    {
        static DSImportedShellThickness()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        /// <summary>
        /// aggr arrives as a raw IntPtr; this method neither reads nor releases it, so no reference
        /// count on it changes here.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedShellThickness), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedMaterialAssignmentCollectionAuto.
    /// </summary>
    [Guid("917239a8-3d84-4576-bc32-86c52af19fcd")]
    public class DSImportedMaterialAssignmentCollectionAuto : _DSImportedMaterialAssignmentCollectionAutoClass
    {
        /// <summary>
        /// Any static field initializers added to this class would run before this body, since
        /// initializers execute ahead of the static constructor body.
        /// </summary>
        static DSImportedMaterialAssignmentCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedMaterialAssignmentCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedMaterialAssignment.
    /// </summary>
    [Guid("28cd3231-6a6b-4c5d-a5ab-930a0271294a")]
    public class DSImportedMaterialAssignment : _DSImportedMaterialAssignmentClass
    {
        static DSImportedMaterialAssignment()
        {
            // Tied to DSImportedMaterialAssignmentCollectionAuto only by name; the two classes
            // register separate callbacks and share no state.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Example: constructing a DSImportedMaterialAssignment passes
            // typeof(DSImportedMaterialAssignment) here, not the collection's type, so each
            // wrapper asks for its own kind of object.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedMaterialAssignment), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedCrossSectionAlignmentCollectionAuto.
    /// </summary>
    [Guid("b9e3cf9e-abcf-4396-a6f3-f0a91d5ad0b5")]
    public class DSImportedCrossSectionAlignmentCollectionAuto : _DSImportedCrossSectionAlignmentCollectionAutoClass
    {
        static DSImportedCrossSectionAlignmentCollectionAuto()
        {
            // The method group here binds to this class's own private
            // ClassFactoryCreateObjectDelegate; every class declares one under the same name, so
            // the name resolves within the enclosing class.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedCrossSectionAlignmentCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedCrossSectionAlignment.
    /// </summary>
    [Guid("19279a82-ba0f-46c0-a2f6-29e0ddd655b7")]
    public class DSImportedCrossSectionAlignment : _DSImportedCrossSectionAlignmentClass
    {
        static DSImportedCrossSectionAlignment()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedCrossSectionAlignment), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedContactCollectionAuto.
    /// </summary>
    [Guid("4a722d3a-5903-4abd-ad52-cda803ed92c3")]
    public class DSImportedContactCollectionAuto : _DSImportedContactCollectionAutoClass
    {
        static DSImportedContactCollectionAuto()
        {
            // Merely touching a static member of this class runs the registration, but the
            // callback is only called when an instance is actually constructed.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedContactCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedContact.
    /// </summary>
    [Guid("3b1569c4-d128-480f-bba4-80d0d3beb972")]
    public class DSImportedContact : _DSImportedContactClass
    {
        static DSImportedContact()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Each wrapper differs from its neighbours only in this typeof argument, its Guid and
            // its base class; the rest of the block must keep the same shape.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedContact), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedLoadCollectionAuto.
    /// </summary>
    [Guid("fd1d82c8-6f34-4386-b480-7a23ee826131")]
    public class DSImportedLoadCollectionAuto : _DSImportedLoadCollectionAutoClass
    {
        static DSImportedLoadCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        /// <summary>
        /// Nothing in the class calls this method directly; it is reached only through the delegate
        /// registered above.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedLoadCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedLoad.
    /// </summary>
    [Guid("f122740c-cb51-4d42-8ede-0bcc6e9b547f")]
    public class DSImportedLoad : _DSImportedLoadClass
    {
        static DSImportedLoad()
        {
            // Type initialization of DSImportedLoad is independent of
            // DSImportedLoadCollectionAuto, so using one does not register the other's callback.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedLoad), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedLoadCollectionGroupAuto.
    /// </summary>
    [Guid("a1aea58c-5a8e-4b48-8878-987df463ce37")]
    public class DSImportedLoadCollectionGroupAuto : _DSImportedLoadCollectionGroupAutoClass
    {
        static DSImportedLoadCollectionGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The returned IntPtr is a raw pointer passed straight back; no Marshal call wraps or
            // releases it in this method.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedLoadCollectionGroupAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedPremeshedBoltPretensionCollectionAuto.
    /// </summary>
    [Guid("e9877eeb-8527-4701-b226-aa5e51832ee8")]
    public class DSImportedPremeshedBoltPretensionCollectionAuto : _DSImportedPremeshedBoltPretensionCollectionAutoClass
    {
        static DSImportedPremeshedBoltPretensionCollectionAuto()
        {
            // Separate from the bolt pretension wrappers further down; the two families share
            // nothing except the common helper call.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedPremeshedBoltPretensionCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedPremeshedBoltPretension.
    /// </summary>
    [Guid("1d2c4c7d-780b-44f5-92f5-7c58c44277b6")]
    public class DSImportedPremeshedBoltPretension : _DSImportedPremeshedBoltPretensionClass
    {
        static DSImportedPremeshedBoltPretension()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Worked path: new DSImportedPremeshedBoltPretension() runs the static constructor on
            // first use, the runtime then calls this method with the new object's pointer, the
            // helper receives typeof(DSImportedPremeshedBoltPretension) and IntPtr.Zero, and its
            // result becomes the inner object.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedPremeshedBoltPretension), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedPliesCollectionAuto.
    /// </summary>
    [Guid("c58d6305-13db-4284-bdf7-50c9a36e3672")]
    public class DSImportedPliesCollectionAuto : _DSImportedPliesCollectionAutoClass
    {
        static DSImportedPliesCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // typeof(DSImportedPliesCollectionAuto) and typeof(DSImportedPlies) differ by one
            // word; swapping them while editing would request the other class's object.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedPliesCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedPlies.
    /// </summary>
    [Guid("e116f219-bf63-4695-81e5-5eb09cf2d555")]
    public class DSImportedPlies : _DSImportedPliesClass
    {
        static DSImportedPlies()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedPlies), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSMaterialPlotAuto.
    /// </summary>
    [Guid("6fb57cbb-8e0c-419a-929d-58710aa5d5c4")]
    public class DSMaterialPlotAuto : _DSMaterialPlotAutoClass
    {
        static DSMaterialPlotAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Once registered, this callback is how the runtime obtains the unmanaged base object
            // for each DSMaterialPlotAuto.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSMaterialPlotAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSFatigueCombinationAuto.
    /// </summary>
    [Guid("a30c3d40-77f0-4e47-b99f-b9d48195ac10")]
    public class DSFatigueCombinationAuto : _DSFatigueCombinationAutoClass
    {
        static DSFatigueCombinationAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSFatigueCombinationAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedBoltPretensionCollectionAuto.
    /// </summary>
    [Guid("c55a0f56-e723-416e-a3a6-4379cc1c53bf")]
    public class DSImportedBoltPretensionCollectionAuto : _DSImportedBoltPretensionCollectionAutoClass
    {
        static DSImportedBoltPretensionCollectionAuto()
        {
            // Covers only DSImportedBoltPretensionCollectionAuto; DSImportedBoltPretension,
            // declared further down, makes its own registration.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedBoltPretensionCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSGeometryAssocCollectionAuto.
    /// </summary>
    [Guid("e00ec864-2b21-4790-aa60-bab75cf59a55")]
    public class DSGeometryAssocCollectionAuto : _DSGeometryAssocCollectionAutoClass
    {
        static DSGeometryAssocCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Matches DSGeometryAssocData by name only; each passes its own Type to the helper.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSGeometryAssocCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedBoltPretension.
    /// </summary>
    [Guid("9a2af523-501f-4b2e-aaf0-ad723cc074ca")]
    public class DSImportedBoltPretension : _DSImportedBoltPretensionClass
    {
        static DSImportedBoltPretension()
        {
            // Neither this static constructor nor the collection's triggers the other; each runs
            // on first use of its own class.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedBoltPretension), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedStressCollectionAuto.
    /// </summary>
    [Guid("10bc502c-2d71-4669-802a-c4e87048f398")]
    public class DSImportedStressCollectionAuto : _DSImportedStressCollectionAutoClass
    {
        static DSImportedStressCollectionAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The pointer returned here is what the runtime treats as the inner unmanaged object
            // of a DSImportedStressCollectionAuto; the method only passes it along.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedStressCollectionAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSImportedStress.
    /// </summary>
    [Guid("6997fc22-a3ad-4b06-9074-fdae791e0f1f")]
    public class DSImportedStress : _DSImportedStressClass
    {
        static DSImportedStress()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSImportedStress), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSMaterialGroupAuto.
    /// </summary>
    [Guid("ea9314ad-c983-44f9-ad32-15044e7e6270")]
    public class DSMaterialGroupAuto : _DSMaterialGroupAutoClass
    {
        static DSMaterialGroupAuto()
        {
            // Runs once even if many DSMaterialGroupAuto instances are created later; all of them
            // use the callback registered here.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSMaterialGroupAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSAMProcessSimulationAuto.
    /// </summary>
    [Guid("14cb180d-e436-4133-a704-382b4f7dde1a")]
    public class DSAMProcessSimulationAuto : _DSAMProcessSimulationAutoClass
    {
        static DSAMProcessSimulationAuto()
        {
            // Nothing here depends on the order in which these classes are declared; each one's
            // registration runs on that class's own first use.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSAMProcessSimulationAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSAMSupportGroupAuto.
    /// </summary>
    [Guid("9e7d5b0a-6200-4bcc-bdbf-6d697c73cb6c")]
    public class DSAMSupportGroupAuto : _DSAMSupportGroupAutoClass
    {
        static DSAMSupportGroupAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.MelvirenCoCreateInstance(typeof(DSAMSupportGroupAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSAMSupportAuto.
    /// </summary>
    [Guid("f796d5ca-9224-4891-913b-00fb0fc5f4fa")]
    public class DSAMSupportAuto : _DSAMSupportAutoClass
    {
        static DSAMSupportAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // DSAMSupportAuto and DSAMSupportGroupAuto register separately, so creating a group
            // first does not prepare the support wrapper's callback.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSAMSupportAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSExternalModelInfoToolAuto.
    /// </summary>
    [Guid("5b93feca-6e63-4b15-927c-892f246fc179")]
    public class DSExternalModelInfoToolAuto : _DSExternalModelInfoToolAutoClass
    {
        static DSExternalModelInfoToolAuto()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // This wrapper obtains its unmanaged base the same way as the data wrappers; only the
            // Type argument tells it apart.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSExternalModelInfoToolAuto), System.IntPtr.Zero);
        }
    }

    /// <summary>
    ///    Summary description for DSCompositeSamplingPointResultAuto.
    /// </summary>
    [Guid("e0deca7b-3495-43eb-93b7-98f9225d54f3")]
    public class DSCompositeSamplingPointResultAuto : _DSCompositeSamplingPointResultAutoClass
    {
        static DSCompositeSamplingPointResultAuto()
        {
            // Adding another wrapper means copying the whole block with a new Guid, base class and
            // typeof, since registration and callback are per class.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Returns the helper's pointer for typeof(DSCompositeSamplingPointResultAuto) with
            // IntPtr.Zero, matching every other callback here.
            return MiniCom.MelvirenCoCreateInstance(typeof(DSCompositeSamplingPointResultAuto), System.IntPtr.Zero);
        }
    }

}
#pragma warning restore CA1708 // Identifiers should differ by more than case

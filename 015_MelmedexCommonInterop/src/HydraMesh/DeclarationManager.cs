/*
 * Declares managed classes that each extend an underscore-prefixed interop base class and carry
 * their own Guid. All of them follow one pattern. The static constructor registers a private
 * callback with ExtensibleClassFactory. When a new instance is constructed, the runtime calls that
 * callback to get the unmanaged object behind it. The callback asks MiniCom.AnsCoCreateInstance
 * for an object of the class's own type and returns the pointer it gets back. The classes share no
 * state, and each registration and callback deals only with its own type.
 */
using System;

using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.HydraMesh {
    /// <summary>
    /// GuidAttribute fixes the identifier that Type.GUID reports for this class. Each class here
    /// has a different value, so a class added in this pattern needs a new GUID, not a copied one.
    /// </summary>
    [Guid("56e77656-1b02-4f7b-9106-73e2baacc57a")]
    public class HydraMeshMgr : _HydraMeshMgrClass
    {
        /// <summary>
        /// A static constructor runs once per type, before the first instance is created, and the
        /// runtime runs it only once even under concurrent first use. The callback is therefore in
        /// place before the unmanaged part of any HydraMeshMgr is needed.
        /// </summary>
        static HydraMeshMgr()
        {
            // The method group converts to ObjectCreationDelegate, which takes the outer
            // aggregating pointer and returns the unmanaged object's pointer. If this call throws,
            // the exception surfaces as TypeInitializationException at first use, and the type
            // stays unusable afterwards.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        /// <summary>
        /// The callback is private, so its only caller is the runtime, through the delegate
        /// registered above. Its signature must stay IntPtr in and IntPtr out, or the conversion at
        /// registration fails to compile.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The received aggr is not passed on; IntPtr.Zero goes to AnsCoCreateInstance instead,
            // with typeof naming this same class, and the result is returned unchanged.
            return MiniCom.AnsCoCreateInstance(typeof(HydraMeshMgr), IntPtr.Zero);
        }
    }
    /// <summary>
    /// RegionMeshConfig repeats the pattern. Its callback names typeof(RegionMeshConfig), so
    /// renaming the class means changing that argument as well as the constructor name.
    /// </summary>
    [Guid("55ead8da-7631-47c9-96ff-6b8b723fbdf7")]
    public class RegionMeshConfig : _RegionMeshConfigClass
    {
        static RegionMeshConfig()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RegionMeshConfig), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Registration for RegionMeshConfigProperty happens once, the first time the type is
    /// constructed or its statics are touched, not on every instance.
    /// </summary>
    [Guid("21fbc86c-f0d9-400a-888f-235fc92c14e8")]
    public class RegionMeshConfigProperty : _RegionMeshConfigPropertyClass
    {
        static RegionMeshConfigProperty()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RegionMeshConfigProperty), IntPtr.Zero);
        }
    }
    /// <summary>
    /// In RegionMeshConfigEdit, as in every class here, the base class and the typeof argument
    /// share the same stem. Keep that pairing when adding a type.
    /// </summary>
    [Guid("58e168c7-7912-44c7-aba3-bc1b117b267a")]
    public class RegionMeshConfigEdit : _RegionMeshConfigEditClass
    {
        static RegionMeshConfigEdit()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RegionMeshConfigEdit), IntPtr.Zero);
        }
    }
    /// <summary>
    /// GuidAttribute accepts any valid GUID string, whatever its layout. RegionMeshConfigDisplay
    /// otherwise takes the same creation path as its neighbours.
    /// </summary>
    [Guid("fab97bbc-7bad-11e8-adc0-fa7ae01bbebc")]
    public class RegionMeshConfigDisplay : _RegionMeshConfigDisplayClass
    {
        static RegionMeshConfigDisplay()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RegionMeshConfigDisplay), IntPtr.Zero);
        }
    }
    /// <summary>
    /// RegionMesh's callback receives aggr but passes IntPtr.Zero, so the outer pointer never
    /// reaches AnsCoCreateInstance.
    /// </summary>
    [Guid("e9ce827f-c021-4e3e-ba3f-d15adf9c5ac2")]
    public class RegionMesh : _RegionMeshClass
    {
        static RegionMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RegionMesh), IntPtr.Zero);
        }
    }
    /// <summary>
    /// For RegionMeshProperty, the delegate registered in the static constructor is the only route
    /// into the private callback.
    /// </summary>
    [Guid("2f686550-76c7-4de4-9443-2549ac6e26ad")]
    public class RegionMeshProperty : _RegionMeshPropertyClass
    {
        static RegionMeshProperty()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RegionMeshProperty), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Nothing in RegionMeshEdit's callback catches an exception from AnsCoCreateInstance, so one
    /// would propagate out of the callback.
    /// </summary>
    [Guid("124538bb-cccd-4bdd-b8aa-f4eb6e6e422d")]
    public class RegionMeshEdit : _RegionMeshEditClass
    {
        static RegionMeshEdit()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RegionMeshEdit), IntPtr.Zero);
        }
    }
    /// <summary>
    /// RegionMeshDisplay registers in its static constructor. On creation it returns the pointer
    /// that AnsCoCreateInstance gives for typeof(RegionMeshDisplay).
    /// </summary>
    [Guid("55f6ae87-33ff-4980-b844-7379f3690010")]
    public class RegionMeshDisplay : _RegionMeshDisplayClass
    {
        static RegionMeshDisplay()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RegionMeshDisplay), IntPtr.Zero);
        }
    }
    /// <summary>
    /// RegionMeshColl adds no members. Everything it exposes comes from _RegionMeshCollClass; only
    /// creation is set up here.
    /// </summary>
    [Guid("d9ac49e3-e052-48ed-81bf-f461016b9658")]
    public class RegionMeshColl : _RegionMeshCollClass
    {
        static RegionMeshColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RegionMeshColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Registration is per type, so RegionMeshConfigColl needs its own static constructor. A
    /// sibling's registration does not cover it.
    /// </summary>
    [Guid("f0f4a627-d490-4bfd-be6a-b47961eb5d31")]
    public class RegionMeshConfigColl : _RegionMeshConfigCollClass
    {
        static RegionMeshConfigColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(RegionMeshConfigColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// No code here links PrincipalRegionMesh to PrincipalRegionMeshColl. Each is created through
    /// its own callback.
    /// </summary>
    [Guid("caed5dab-74be-438e-b640-15a983aee3d2")]
    public class PrincipalRegionMesh : _PrincipalRegionMeshClass
    {
        static PrincipalRegionMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(PrincipalRegionMesh), IntPtr.Zero);
        }
    }
    /// <summary>
    /// PrincipalRegionMeshColl's callback has to keep the ObjectCreationDelegate shape for the
    /// registration above to compile.
    /// </summary>
    [Guid("a8db4724-c22d-4869-808a-bd104abb4bd6")]
    public class PrincipalRegionMeshColl : _PrincipalRegionMeshCollClass
    {
        static PrincipalRegionMeshColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(PrincipalRegionMeshColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// The pointer FaceRegionMesh's callback returns is used as the unmanaged object behind the new
    /// managed instance. It is obtained for typeof(FaceRegionMesh).
    /// </summary>
    [Guid("41f18052-0c23-40b8-80fb-b8a4c4ecb054")]
    public class FaceRegionMesh : _FaceRegionMeshClass
    {
        static FaceRegionMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(FaceRegionMesh), IntPtr.Zero);
        }
    }
    /// <summary>
    /// FaceRegionMeshColl is public, so code elsewhere can construct it with new, and that
    /// construction is what invokes the callback.
    /// </summary>
    [Guid("73bae3e2-3a4e-46c2-82fc-ec34a126e9a0")]
    public class FaceRegionMeshColl : _FaceRegionMeshCollClass
    {
        static FaceRegionMeshColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(FaceRegionMeshColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// EdgeRegionMesh has its own Guid and callback, apart from FaceRegionMesh even though the two
    /// follow identical steps.
    /// </summary>
    [Guid("b210e111-5150-47d6-aebc-b07911e3f371")]
    public class EdgeRegionMesh : _EdgeRegionMeshClass
    {
        static EdgeRegionMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(EdgeRegionMesh), IntPtr.Zero);
        }
    }
    /// <summary>
    /// EdgeRegionMeshColl's static constructor holds nothing but the registration, so first use
    /// costs only that one call.
    /// </summary>
    [Guid("294bab45-79d8-4b2e-811a-0b8f3a0ff162")]
    public class EdgeRegionMeshColl : _EdgeRegionMeshCollClass
    {
        static EdgeRegionMeshColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(EdgeRegionMeshColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// NodeInfoColl repeats the pattern, with typeof(NodeInfoColl) as the requested type.
    /// </summary>
    [Guid("a9667b7b-68e2-41e6-a3d8-97f2973e56c1")]
    public class NodeInfoColl : _NodeInfoCollClass
    {
        static NodeInfoColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(NodeInfoColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// VolElemInfoColl's callback evaluates typeof on each call; the type handle is the same every
    /// time.
    /// </summary>
    [Guid("7706b3b7-f3c6-41c2-b232-978244e8ced0")]
    public class VolElemInfoColl : _VolElemInfoCollClass
    {
        static VolElemInfoColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(VolElemInfoColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// FaceElemInfoColl gets no members beyond creation; its behaviour comes from
    /// _FaceElemInfoCollClass.
    /// </summary>
    [Guid("0e7c962d-8e95-447e-9163-dfe6b582d4d5")]
    public class FaceElemInfoColl : _FaceElemInfoCollClass
    {
        static FaceElemInfoColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(FaceElemInfoColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// EdgeElemInfoColl's static constructor runs once per AppDomain, so the callback is registered
    /// once, however many instances follow.
    /// </summary>
    [Guid("551daa1d-1f52-4039-acfd-cb2447d14674")]
    public class EdgeElemInfoColl : _EdgeElemInfoCollClass
    {
        static EdgeElemInfoColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(EdgeElemInfoColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// AnsMINTColl is kept under its name as it stands. Its creation path is the same two steps as
    /// the rest.
    /// </summary>
    [Guid("e2ec3e25-24f8-4380-a8a8-29142ac83599")]
    public class AnsMINTColl : _AnsMINTCollClass
    {
        static AnsMINTColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsMINTColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// AnsMINTCollColl is a separate type from AnsMINTColl, with its own Guid and registration.
    /// </summary>
    [Guid("1216e27c-2ab6-44db-a57d-81343e4e12a2")]
    public class AnsMINTCollColl : _AnsMINTCollCollClass
    {
        static AnsMINTCollColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsMINTCollColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// AnsDSRefDataColl's callback ignores aggr, like every callback here.
    /// </summary>
    [Guid("fdd3473d-6a13-4302-8c94-c0f2dd54c1ac")]
    public class AnsDSRefDataColl : _AnsDSRefDataCollClass
    {
        static AnsDSRefDataColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsDSRefDataColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// AnsPointDataColl passes its own type to AnsCoCreateInstance, and the returned pointer goes
    /// straight back to the runtime.
    /// </summary>
    [Guid("f30c63de-cac9-46e9-a316-59e361a417f8")]
    public class AnsPointDataColl : _AnsPointDataCollClass
    {
        static AnsPointDataColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AnsPointDataColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// ACMOAssemblyRegionMesh starts the group of three classes that share the ACMO prefix. Each
    /// has its own registration.
    /// </summary>
    [Guid("12e81d36-3d9d-4c2a-9d69-0b3a67c71517")]
    public class ACMOAssemblyRegionMesh : _ACMOAssemblyRegionMeshClass
    {
        static ACMOAssemblyRegionMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ACMOAssemblyRegionMesh), IntPtr.Zero);
        }
    }
    /// <summary>
    /// ACMOPartRegionMesh matches its neighbours apart from its Guid, base class and typeof
    /// argument.
    /// </summary>
    [Guid("b5703e47-9ff1-4e60-af01-9d6a7b92740b")]
    public class ACMOPartRegionMesh : _ACMOPartRegionMeshClass
    {
        static ACMOPartRegionMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ACMOPartRegionMesh), IntPtr.Zero);
        }
    }
    /// <summary>
    /// A failure in ACMOBodyRegionMesh's static constructor would make the type unusable for the
    /// rest of the process.
    /// </summary>
    [Guid("05708b85-3b2c-4c57-8e07-4ab92826f542")]
    public class ACMOBodyRegionMesh : _ACMOBodyRegionMeshClass
    {
        static ACMOBodyRegionMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ACMOBodyRegionMesh), IntPtr.Zero);
        }
    }
    /// <summary>
    /// MeshNamedSelection is created through its own callback, not through MeshNamedSelectionColl.
    /// </summary>
    [Guid("20147d42-0c8f-4c8b-b4a1-ff0d0eadc200")]
    public class MeshNamedSelection : _MeshNamedSelectionClass
    {
        static MeshNamedSelection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MeshNamedSelection), IntPtr.Zero);
        }
    }
    /// <summary>
    /// MeshNamedSelectionColl pairs _MeshNamedSelectionCollClass with
    /// typeof(MeshNamedSelectionColl).
    /// </summary>
    [Guid("016fb238-e187-4da0-92c4-06399cd72fbc")]
    public class MeshNamedSelectionColl : _MeshNamedSelectionCollClass
    {
        static MeshNamedSelectionColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MeshNamedSelectionColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// MeshMetricGraph follows the pattern. Its behaviour beyond creation comes from
    /// _MeshMetricGraphClass.
    /// </summary>
    [Guid("133233fa-be29-495b-b382-25a3fa540aaa")]
    public class MeshMetricGraph : _MeshMetricGraphClass
    {
        static MeshMetricGraph()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MeshMetricGraph), IntPtr.Zero);
        }
    }
    /// <summary>
    /// The short name Node is scoped by this namespace, so other Node types elsewhere need
    /// qualifying where both are in use.
    /// </summary>
    [Guid("5adb75e8-79fe-4008-b377-fc3751b57755")]
    public class Node : _NodeClass
    {
        static Node()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(Node), IntPtr.Zero);
        }
    }
    /// <summary>
    /// NodeCollection registers once and passes its own type on each creation.
    /// </summary>
    [Guid("d5de1ce6-2d89-4910-a058-77bf202d1a82")]
    public class NodeCollection : _NodeCollectionClass
    {
        static NodeCollection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(NodeCollection), IntPtr.Zero);
        }
    }
    /// <summary>
    /// The name Element is scoped by this namespace like Node. Its creation path is unchanged.
    /// </summary>
    [Guid("2a703cc1-5610-4592-8ed3-92a63bce23f1")]
    public class Element : _ElementClass
    {
        static Element()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(Element), IntPtr.Zero);
        }
    }
    /// <summary>
    /// ElementCollection's callback returns whatever pointer AnsCoCreateInstance yields, without
    /// checking it.
    /// </summary>
    [Guid("98bdd81b-6e9c-4e2a-b9f0-c00c3976a88f")]
    public class ElementCollection : _ElementCollectionClass
    {
        static ElementCollection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ElementCollection), IntPtr.Zero);
        }
    }
    /// <summary>
    /// ExteriorFace registers its callback before its first instance, through the static
    /// constructor.
    /// </summary>
    [Guid("f9d9d7f2-fbf3-42cd-9a43-c5202a3591ad")]
    public class ExteriorFace : _ExteriorFaceClass
    {
        static ExteriorFace()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ExteriorFace), IntPtr.Zero);
        }
    }
    /// <summary>
    /// ExteriorFaceCollection pairs _ExteriorFaceCollectionClass with
    /// typeof(ExteriorFaceCollection).
    /// </summary>
    [Guid("0b419348-6d87-4383-adc4-15b97df06b03")]
    public class ExteriorFaceCollection : _ExteriorFaceCollectionClass
    {
        static ExteriorFaceCollection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ExteriorFaceCollection), IntPtr.Zero);
        }
    }
    /// <summary>
    /// MeshMetricSummary is separate from MeshMetricGraph and has its own Guid and callback.
    /// </summary>
    [Guid("098a7c7f-2d00-48ea-8f94-44e175809b89")]
    public class MeshMetricSummary : _MeshMetricSummaryClass
    {
        static MeshMetricSummary()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MeshMetricSummary), IntPtr.Zero);
        }
    }
    /// <summary>
    /// AssemblyMeshCollection starts the three collection classes at the assembly, part and body
    /// levels. Each follows the same steps.
    /// </summary>
    [Guid("c201277b-c8a9-4d89-b70a-fa35bf284a1a")]
    public class AssemblyMeshCollection : _AssemblyMeshCollectionClass
    {
        static AssemblyMeshCollection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AssemblyMeshCollection), IntPtr.Zero);
        }
    }
    /// <summary>
    /// PartMeshCollection's callback requests typeof(PartMeshCollection) and passes IntPtr.Zero for
    /// aggregation.
    /// </summary>
    [Guid("84b2db16-6bcc-459c-aa32-af81f5804358")]
    public class PartMeshCollection : _PartMeshCollectionClass
    {
        static PartMeshCollection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(PartMeshCollection), IntPtr.Zero);
        }
    }
    /// <summary>
    /// BodyMeshCollection registers once, in its static constructor.
    /// </summary>
    [Guid("29cac45e-36e5-4737-a840-ea4c10786720")]
    public class BodyMeshCollection : _BodyMeshCollectionClass
    {
        static BodyMeshCollection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(BodyMeshCollection), IntPtr.Zero);
        }
    }
    /// <summary>
    /// FEAttribute follows the pattern. Its behaviour beyond creation comes from _FEAttributeClass.
    /// </summary>
    [Guid("1080870a-02ba-4129-a47c-9db0f2fe66fc")]
    public class FEAttribute : _FEAttributeClass
    {
        static FEAttribute()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(FEAttribute), IntPtr.Zero);
        }
    }
    /// <summary>
    /// AttributeCollection is the last class in the pattern, with typeof(AttributeCollection) as
    /// its requested type.
    /// </summary>
    [Guid("73242945-9467-442c-b404-484207e33935")]
    public class AttributeCollection : _AttributeCollectionClass
    {
        static AttributeCollection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(AttributeCollection), IntPtr.Zero);
        }
    }

}

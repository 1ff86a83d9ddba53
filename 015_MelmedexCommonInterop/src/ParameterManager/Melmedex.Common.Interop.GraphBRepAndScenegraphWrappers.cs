/*
 * Declares managed subclasses of COM-imported classes so that constructing any of them gets its
 * unmanaged object from MiniCom.AnsCoCreateInstance instead of the runtime's default COM
 * activation. Every class shown follows one pattern: a Guid attribute, a static constructor that
 * registers a creation callback with ExtensibleClassFactory, and a private static callback that
 * asks MiniCom for an instance of the class's own Type. The runtime runs each static constructor
 * before that class's first instance exists, so registration always comes before the callback is
 * needed. The classes share no state, and each keeps its own registration.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
    using Ans.ComponentSystem.Interop;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// The Guid attribute sets the identity this managed type reports to COM.
    /// ExtensibleClassFactory callbacks only apply to classes that extend a COM-imported base, so
    /// the base class here must be one for the registration below to take effect.
    /// </summary>
    [Guid("8c8175f3-8352-43c0-9f78-3f2b19ecfcb6")]
    public class DistributionAttributesItf : _DistributionAttributesItfClass
    {
        /// <summary>
        /// The runtime runs this once, before the first DistributionAttributesItf is constructed.
        /// RegisterObjectCreationCallback is only accepted from inside a class's static
        /// constructor, so moving the call into an instance constructor or a helper would break
        /// creation.
        /// </summary>
        static DistributionAttributesItf()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(DistributionAttributesItf.ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this through the registered delegate for each new instance, and the
        /// returned pointer becomes the unmanaged object behind it. The aggr argument is not
        /// forwarded: IntPtr.Zero is passed in its place, so the result depends only on the type
        /// given.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // typeof names the derived wrapper, not its base, so MiniCom receives the Type that
            // carries the Guid attribute above.
            return MiniCom.AnsCoCreateInstance(typeof(DistributionAttributesItf), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Same activation pattern as DistributionAttributesItf: the Guid gives the COM identity, and
    /// creation is routed through the callback registered below.
    /// </summary>
    [Guid("1d875e20-39c1-4546-8cc5-7b50f830dc76")]
    public class ConfigurationManagerItf : _ConfigurationManagerItfClass
    {
        static ConfigurationManagerItf()
        {
            // Registration is per class. This call covers only ConfigurationManagerItf and has no
            // effect on how the other wrappers are created.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ConfigurationManagerItf.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Each new ConfigurationManagerItf gets the pointer MiniCom returns for this exact
            // Type as its backing object.
            return MiniCom.AnsCoCreateInstance(typeof(ConfigurationManagerItf), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Like the wrappers above, this one depends on its static constructor running before any
    /// instance is made, which the runtime guarantees.
    /// </summary>
    [Guid("5d011c88-05b0-4cfe-92b1-1ba9715b9bfb")]
    public class DistributionManagerItf : _DistributionManagerItfClass
    {
        static DistributionManagerItf()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(DistributionManagerItf.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // If the Type passed here were changed to another wrapper's, instances of this class
            // would be backed by that other class's object.
            return MiniCom.AnsCoCreateInstance(typeof(DistributionManagerItf), IntPtr.Zero);
        }
    }
}
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using Ans.ComponentSystem.Interop;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// The first wrapper in this namespace. It and those that follow use the same Guid,
    /// static-registration and callback scheme as the earlier ones.
    /// </summary>
    [Guid("f113a120-c83c-47b5-847c-179b339c42b7")]
    public class WBGraph : _WBGraphClass
    {
        static WBGraph()
        {
            // Runs before the first WBGraph is created, so every WBGraph goes through the callback
            // below.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGraph.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBGraph), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGAxis keeps its own registration, and creating it does not depend on WBGraph having been
    /// created first.
    /// </summary>
    [Guid("a3239125-3668-4c5f-88b3-3958dd19f30c")]
    public class WBGAxis : _WBGAxisClass
    {
        static WBGAxis()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGAxis.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Returns MiniCom's pointer for WBGAxis, and the runtime attaches it as the instance's
            // unmanaged part.
            return MiniCom.AnsCoCreateInstance(typeof(WBGAxis), IntPtr.Zero);
        }
    }

    /// <summary>
    /// The Guid attribute here identifies WBGLegend to COM. Activation still goes through the
    /// registered callback.
    /// </summary>
    [Guid("5c2a17a2-1ea1-4f95-9783-381063fdc1b4")]
    public class WBGLegend : _WBGLegendClass
    {
        static WBGLegend()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGLegend.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The incoming aggr pointer is not used. Every WBGLegend is requested from MiniCom by
            // Type alone.
            return MiniCom.AnsCoCreateInstance(typeof(WBGLegend), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGDataAttribute repeats the pattern. A second registration attempt from elsewhere in this
    /// class would not fit the one-time static-constructor rule.
    /// </summary>
    [Guid("3ddc5cc9-ec6c-43bf-b677-64c3099031b1")]
    public class WBGDataAttribute : _WBGDataAttributeClass
    {
        static WBGDataAttribute()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGDataAttribute.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The pointer returned here backs the new WBGDataAttribute instance.
            return MiniCom.AnsCoCreateInstance(typeof(WBGDataAttribute), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGNumList is created only through the callback once its static constructor has run, which
    /// happens before the first construction.
    /// </summary>
    [Guid("018efd4d-4258-4b7f-aad0-277184146f70")]
    public class WBGNumList : _WBGNumListClass
    {
        static WBGNumList()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGNumList.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Passes the WBGNumList Type, keeping each wrapper mapped to itself.
            return MiniCom.AnsCoCreateInstance(typeof(WBGNumList), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBDataset and WBDatasets below are separate wrappers, each with its own Guid and its own
    /// callback.
    /// </summary>
    [Guid("fdba1b8d-aa71-4e5f-8464-941210651863")]
    public class WBDataset : _WBDatasetClass
    {
        static WBDataset()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBDataset.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The result comes from MiniCom for WBDataset. Nothing here checks it before the
            // runtime uses it.
            return MiniCom.AnsCoCreateInstance(typeof(WBDataset), IntPtr.Zero);
        }
    }

    /// <summary>
    /// Distinct from WBDataset: this Guid and registration apply only to WBDatasets.
    /// </summary>
    [Guid("eb56a9ca-0878-4cde-aa6d-54f811d98916")]
    public class WBDatasets : _WBDatasetsClass
    {
        static WBDatasets()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBDatasets.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Hands MiniCom the WBDatasets Type. Copying this block for a new wrapper requires
            // changing this typeof as well as the class name.
            return MiniCom.AnsCoCreateInstance(typeof(WBDatasets), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGRadar follows the same creation route, from its static constructor through to the MiniCom
    /// call.
    /// </summary>
    [Guid("fd000104-63e4-48aa-b0a4-d812fed7460d")]
    public class WBGRadar : _WBGRadarClass
    {
        static WBGRadar()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGRadar.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The returned pointer becomes the unmanaged object of the WBGRadar being constructed.
            return MiniCom.AnsCoCreateInstance(typeof(WBGRadar), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGDiagram follows the shared scheme, with its own Guid and callback registration.
    /// </summary>
    [Guid("49f1d041-013e-4b0a-bb41-52752b7543d4")]
    public class WBGDiagram : _WBGDiagramClass
    {
        static WBGDiagram()
        {
            // Registering here ties WBGDiagram creation to the private delegate below, starting
            // with the first instance.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGDiagram.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(WBGDiagram), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGSequencer is another wrapper of the same shape, backed by whatever MiniCom creates for
    /// its Type.
    /// </summary>
    [Guid("b61e61e5-a0a3-437f-9248-6359247bf19b")]
    public class WBGSequencer : _WBGSequencerClass
    {
        static WBGSequencer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGSequencer.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is not forwarded. MiniCom receives only the WBGSequencer Type and IntPtr.Zero.
            return MiniCom.AnsCoCreateInstance(typeof(WBGSequencer), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGMarkers has its own Guid and its own one-time registration.
    /// </summary>
    [Guid("0926582e-6993-4b05-be36-5a9f94997abb")]
    public class WBGMarkers : _WBGMarkersClass
    {
        static WBGMarkers()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGMarkers.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Supplies the unmanaged object for each new WBGMarkers.
            return MiniCom.AnsCoCreateInstance(typeof(WBGMarkers), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGBeamSection follows the shared pattern, and its callback is reachable only through the
    /// delegate registered here.
    /// </summary>
    [Guid("5d6699a8-2cbe-4797-9189-241c1d93d70e")]
    public class WBGBeamSection : _WBGBeamSectionClass
    {
        static WBGBeamSection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGBeamSection.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Only this delegate, held by the runtime after registration, invokes this private
            // method.
            return MiniCom.AnsCoCreateInstance(typeof(WBGBeamSection), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGTransformValuesTest is wrapped exactly like the others, with no extra members.
    /// </summary>
    [Guid("267df215-f934-4685-88ea-0ddd1904074e")]
    public class WBGTransformValuesTest : _WBGTransformValuesTestClass
    {
        static WBGTransformValuesTest()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGTransformValuesTest.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // MiniCom is asked for WBGTransformValuesTest by Type, with IntPtr.Zero as the second
            // argument.
            return MiniCom.AnsCoCreateInstance(typeof(WBGTransformValuesTest), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGParallelCoord repeats the Guid-plus-callback arrangement.
    /// </summary>
    [Guid("865ee4a4-e59b-422c-8f7b-f3cd05b94102")]
    public class WBGParallelCoord : _WBGParallelCoordClass
    {
        static WBGParallelCoord()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGParallelCoord.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Returns the backing pointer for a new WBGParallelCoord.
            return MiniCom.AnsCoCreateInstance(typeof(WBGParallelCoord), IntPtr.Zero);
        }
    }

    /// <summary>
    /// WBGMultiAxis is the last wrapper in this namespace and is built the same way.
    /// </summary>
    [Guid("b6d617bd-8902-4ab5-ba9d-a45eb0285f29")]
    public class WBGMultiAxis : _WBGMultiAxisClass
    {
        static WBGMultiAxis()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBGMultiAxis.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Each WBGMultiAxis construction triggers this call once.
            return MiniCom.AnsCoCreateInstance(typeof(WBGMultiAxis), IntPtr.Zero);
        }
    }
}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using Ans.ComponentSystem.Interop;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// Wrappers in this namespace use the identical activation scheme. MelmedexBRep is the first of
    /// them.
    /// </summary>
    [Guid("7dcdf020-f223-4cc0-9ba1-d551b8ea0308")]
    public class MelmedexBRep : _MelmedexBRepClass
    {
        static MelmedexBRep()
        {
            // The static constructor is the only place this registration can be made, and it runs
            // before the first MelmedexBRep exists.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(MelmedexBRep.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MelmedexBRep), IntPtr.Zero);
        }
    }

    /// <summary>
    /// MelmedexNurbsCurveData has its own Guid and creation callback, independent of MelmedexBRep.
    /// </summary>
    [Guid("117543f7-9e09-4147-b90b-70a65a80dca1")]
    public class MelmedexNurbsCurveData : _MelmedexNurbsCurveDataClass
    {
        static MelmedexNurbsCurveData()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(MelmedexNurbsCurveData.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The pointer MiniCom returns becomes the unmanaged object of the new
            // MelmedexNurbsCurveData.
            return MiniCom.AnsCoCreateInstance(typeof(MelmedexNurbsCurveData), IntPtr.Zero);
        }
    }

    /// <summary>
    /// MelmedexNurbsSurfaceData follows the same scheme as the curve wrapper above, under a
    /// different Guid.
    /// </summary>
    [Guid("5aad5eb7-0bf6-4be9-943c-588a88f953a7")]
    public class MelmedexNurbsSurfaceData : _MelmedexNurbsSurfaceDataClass
    {
        static MelmedexNurbsSurfaceData()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(MelmedexNurbsSurfaceData.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MelmedexNurbsSurfaceData), IntPtr.Zero);
        }
    }

    /// <summary>
    /// OrphanGeometry repeats the pattern, and its creation depends only on its own static
    /// registration.
    /// </summary>
    [Guid("a4cb8ac9-f673-4d20-a4e2-8fbfa9009f7e")]
    public class OrphanGeometry : _OrphanGeometryClass
    {
        static OrphanGeometry()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(OrphanGeometry.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Requests OrphanGeometry by Type. The aggr argument plays no part.
            return MiniCom.AnsCoCreateInstance(typeof(OrphanGeometry), IntPtr.Zero);
        }
    }

    /// <summary>
    /// MelmedexBRepCache is wrapped identically. Its Guid and callback apply only to this class.
    /// </summary>
    [Guid("4da098ad-fd89-4547-8048-db56cdc347be")]
    public class MelmedexBRepCache : _MelmedexBRepCacheClass
    {
        static MelmedexBRepCache()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(MelmedexBRepCache.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MelmedexBRepCache), IntPtr.Zero);
        }
    }

    /// <summary>
    /// BRepVT uses the same Guid, static-constructor and callback arrangement.
    /// </summary>
    [Guid("1ba6cac8-f6d7-4a76-b517-8b89cefcee35")]
    public class BRepVT : _BRepVTClass
    {
        static BRepVT()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(BRepVT.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Returns MiniCom's object for BRepVT as the backing for each new instance.
            return MiniCom.AnsCoCreateInstance(typeof(BRepVT), IntPtr.Zero);
        }
    }

    /// <summary>
    /// The collection wrappers that follow (bodies, faces, edges, vertices, cells) each register
    /// separately, so each needs its own static constructor.
    /// </summary>
    [Guid("64f24d4c-29fd-4316-85c4-cc5dfb4940b2")]
    public class MelmedexBodyColl : _MelmedexBodyCollClass
    {
        static MelmedexBodyColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(MelmedexBodyColl.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Each MelmedexBodyColl gets the pointer produced here.
            return MiniCom.AnsCoCreateInstance(typeof(MelmedexBodyColl), IntPtr.Zero);
        }
    }

    /// <summary>
    /// MelmedexFaceColl follows the same pattern as MelmedexBodyColl, with a different Guid and
    /// Type.
    /// </summary>
    [Guid("d104ed9d-1e32-4baa-83f3-68b078750734")]
    public class MelmedexFaceColl : _MelmedexFaceCollClass
    {
        static MelmedexFaceColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(MelmedexFaceColl.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MelmedexFaceColl), IntPtr.Zero);
        }
    }

    /// <summary>
    /// MelmedexEdgeColl is another independent registration of the same form.
    /// </summary>
    [Guid("a2eb273e-d539-43de-9a38-f3387fbdffad")]
    public class MelmedexEdgeColl : _MelmedexEdgeCollClass
    {
        static MelmedexEdgeColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(MelmedexEdgeColl.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(MelmedexEdgeColl), IntPtr.Zero);
        }
    }

    /// <summary>
    /// MelmedexVertexColl keeps the shared scheme, and its instances are backed through the
    /// callback below.
    /// </summary>
    [Guid("662864e3-9ce1-428f-be63-a5b4304cc275")]
    public class MelmedexVertexColl : _MelmedexVertexCollClass
    {
        static MelmedexVertexColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(MelmedexVertexColl.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The Type passed must stay MelmedexVertexColl for instances to be backed by the
            // matching object.
            return MiniCom.AnsCoCreateInstance(typeof(MelmedexVertexColl), IntPtr.Zero);
        }
    }

    /// <summary>
    /// TopoCellColl has its own Guid and one-time callback registration.
    /// </summary>
    [Guid("1e42a2ed-c34d-4fab-b765-de123defca4f")]
    public class TopoCellColl : _TopoCellCollClass
    {
        static TopoCellColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(TopoCellColl.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(TopoCellColl), IntPtr.Zero);
        }
    }

    /// <summary>
    /// OrientedCellColl follows the same activation path as TopoCellColl.
    /// </summary>
    [Guid("9063f330-1643-40d8-a71f-f17d537e790c")]
    public class OrientedCellColl : _OrientedCellCollClass
    {
        static OrientedCellColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(OrientedCellColl.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Supplies the unmanaged object for each new OrientedCellColl.
            return MiniCom.AnsCoCreateInstance(typeof(OrientedCellColl), IntPtr.Zero);
        }
    }

    /// <summary>
    /// This wrapper is built exactly like the others, with nothing beyond the Guid and creation
    /// callback.
    /// </summary>
    [Guid("bcd4ef53-f9ad-4620-a416-e5650b85e9ba")]
    public class DUMMYANSYSBRep : _DUMMYANSYSBRepClass
    {
        static DUMMYANSYSBRep()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(DUMMYANSYSBRep.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DUMMYANSYSBRep), IntPtr.Zero);
        }
    }

    /// <summary>
    /// DSNurbsCurve2d and DSEllipseCurve2d below are separate wrappers, each registering its own
    /// callback.
    /// </summary>
    [Guid("fde822fb-cbad-4642-8aae-52eded3f2440")]
    public class DSNurbsCurve2d : _DSNurbsCurve2dClass
    {
        static DSNurbsCurve2d()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(DSNurbsCurve2d.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The pointer returned here backs the DSNurbsCurve2d being constructed.
            return MiniCom.AnsCoCreateInstance(typeof(DSNurbsCurve2d), IntPtr.Zero);
        }
    }

    /// <summary>
    /// DSEllipseCurve2d repeats the Guid-plus-callback arrangement.
    /// </summary>
    [Guid("af0534b1-6bdd-439d-9f30-21f74a317f91")]
    public class DSEllipseCurve2d : _DSEllipseCurve2dClass
    {
        static DSEllipseCurve2d()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(DSEllipseCurve2d.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSEllipseCurve2d), IntPtr.Zero);
        }
    }

    /// <summary>
    /// DSFacetedGeometryProviderCOM is the last wrapper in this namespace and is created the same
    /// way.
    /// </summary>
    [Guid("41c6c49d-07fb-484a-8ffa-ef3909ed6e9c")]
    public class DSFacetedGeometryProviderCOM : _DSFacetedGeometryProviderCOMClass
    {
        static DSFacetedGeometryProviderCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(DSFacetedGeometryProviderCOM.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // MiniCom receives the DSFacetedGeometryProviderCOM Type and IntPtr.Zero, and its
            // result becomes the backing object.
            return MiniCom.AnsCoCreateInstance(typeof(DSFacetedGeometryProviderCOM), IntPtr.Zero);
        }
    }
}
namespace Melmedex.Common.Interop.GraphicsDataModel
{
    using Ans.ComponentSystem.Interop;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// Wrappers in this namespace use the same scheme. DSCameraItf is its first class.
    /// </summary>
    [Guid("2b406b15-6d43-4b33-b8ef-6dc274cd21a0")]
    public class DSCameraItf : _DSCameraItfClass
    {
        static DSCameraItf()
        {
            // Runs once, before the first DSCameraItf, so its construction always goes through the
            // callback.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(DSCameraItf.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(DSCameraItf), IntPtr.Zero);
        }
    }

    /// <summary>
    /// ScenegraphAttributeNodeBuilder and the builder wrappers after it each keep their own Guid
    /// and registration.
    /// </summary>
    [Guid("76a2377e-6126-400d-822f-6a9941d5dce1")]
    public class ScenegraphAttributeNodeBuilder : _ScenegraphAttributeNodeBuilderClass
    {
        static ScenegraphAttributeNodeBuilder()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ScenegraphAttributeNodeBuilder.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Returns the backing pointer for a new ScenegraphAttributeNodeBuilder.
            return MiniCom.AnsCoCreateInstance(typeof(ScenegraphAttributeNodeBuilder), IntPtr.Zero);
        }
    }

    /// <summary>
    /// ScenegraphGroupNodeBuilder follows the shared pattern.
    /// </summary>
    [Guid("74a7f1b7-dde4-45b2-9f15-a674e0962b03")]
    public class ScenegraphGroupNodeBuilder : _ScenegraphGroupNodeBuilderClass
    {
        static ScenegraphGroupNodeBuilder()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ScenegraphGroupNodeBuilder.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ScenegraphGroupNodeBuilder), IntPtr.Zero);
        }
    }

    /// <summary>
    /// ScenegraphInstancedLineTessellationNodeBuilder repeats the arrangement under its own Guid.
    /// </summary>
    [Guid("eb74ae80-ef5c-4dc5-9f0c-f29753eee842")]
    public class ScenegraphInstancedLineTessellationNodeBuilder : _ScenegraphInstancedLineTessellationNodeBuilderClass
    {
        static ScenegraphInstancedLineTessellationNodeBuilder()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ScenegraphInstancedLineTessellationNodeBuilder.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Requests the instanced line tessellation builder by its own Type.
            return MiniCom.AnsCoCreateInstance(typeof(ScenegraphInstancedLineTessellationNodeBuilder), IntPtr.Zero);
        }
    }

    /// <summary>
    /// ScenegraphMeshOrientedTransformNodeBuilder has an independent one-time registration.
    /// </summary>
    [Guid("ed1f3552-7ba5-4f06-9169-0e1418065300")]
    public class ScenegraphMeshOrientedTransformNodeBuilder : _ScenegraphMeshOrientedTransformNodeBuilderClass
    {
        static ScenegraphMeshOrientedTransformNodeBuilder()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ScenegraphMeshOrientedTransformNodeBuilder.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ScenegraphMeshOrientedTransformNodeBuilder), IntPtr.Zero);
        }
    }

    /// <summary>
    /// ScenegraphInstancedTriTessellationNodeBuilder is wrapped the same way as its line
    /// counterpart above.
    /// </summary>
    [Guid("9530c003-d423-48ee-8e16-94375c2f0ce0")]
    public class ScenegraphInstancedTriTessellationNodeBuilder : _ScenegraphInstancedTriTessellationNodeBuilderClass
    {
        static ScenegraphInstancedTriTessellationNodeBuilder()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ScenegraphInstancedTriTessellationNodeBuilder.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ScenegraphInstancedTriTessellationNodeBuilder), IntPtr.Zero);
        }
    }

    /// <summary>
    /// ScenegraphTransformNodeBuilder is distinct from the mesh-oriented transform builder, with
    /// its own Guid and callback.
    /// </summary>
    [Guid("6ad9625b-ad4b-4a2f-bace-c5718e62accb")]
    public class ScenegraphTransformNodeBuilder : _ScenegraphTransformNodeBuilderClass
    {
        static ScenegraphTransformNodeBuilder()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ScenegraphTransformNodeBuilder.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Each new ScenegraphTransformNodeBuilder is backed by the pointer returned here.
            return MiniCom.AnsCoCreateInstance(typeof(ScenegraphTransformNodeBuilder), IntPtr.Zero);
        }
    }

    /// <summary>
    /// ScenegraphPointCloudNodeBuilder follows the same creation route.
    /// </summary>
    [Guid("7a631351-8fb0-4d52-ac89-6eb963dc4bdc")]
    public class ScenegraphPointCloudNodeBuilder : _ScenegraphPointCloudNodeBuilderClass
    {
        static ScenegraphPointCloudNodeBuilder()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ScenegraphPointCloudNodeBuilder.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ScenegraphPointCloudNodeBuilder), IntPtr.Zero);
        }
    }

    /// <summary>
    /// ScenegraphLineTessellationNodeBuilder is the last wrapper in the document and uses the same
    /// scheme.
    /// </summary>
    [Guid("ce99ed8a-3c46-41c6-9060-47b3d49ed2a8")]
    public class ScenegraphLineTessellationNodeBuilder : _ScenegraphLineTessellationNodeBuilderClass
    {
        static ScenegraphLineTessellationNodeBuilder()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ScenegraphLineTessellationNodeBuilder.ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggr pointer is ignored here as in every other callback. MiniCom creates the
            // object from the Type alone.
            return MiniCom.AnsCoCreateInstance(typeof(ScenegraphLineTessellationNodeBuilder), IntPtr.Zero);
        }
    }
}

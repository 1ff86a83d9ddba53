namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// The Guid is the class identity seen from outside. Keep it unchanged so that existing callers
    /// can still create this class.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9a271346-de2a-476d-bb38-99ca134a8ef9")]
    public class MelmedexBRep : _MelmedexBRepClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static MelmedexBRep()
        {
            // Runs once per type, from the static constructor, so the callback is in place before
            // the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// The aggregating outer object in aggr is dropped. Every instance is created unaggregated.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must name this class. A mismatch after copying the block would
            // create a different component.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBRep), System.IntPtr.Zero);
        }
        #endregion

        /// <summary>
        /// An empty public constructor is kept so the type can still be created with new.
        /// </summary>
        public MelmedexBRep()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("491cdd3e-a41a-4982-abc0-576740de1ef0")]
    public class MelmedexNurbsCurveData : _MelmedexNurbsCurveDataClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static MelmedexNurbsCurveData()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded, and IntPtr.Zero is passed on.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexNurbsCurveData), System.IntPtr.Zero);
        }
        #endregion

        public MelmedexNurbsCurveData()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("e28ba3c8-3116-4c27-b12d-68eb7ac1a40a")]
    public class MelmedexNurbsSurfaceData : _MelmedexNurbsSurfaceDataClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static MelmedexNurbsSurfaceData()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexNurbsSurfaceData), System.IntPtr.Zero);
        }
        #endregion

        public MelmedexNurbsSurfaceData()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("cc4f8ee6-c54e-4dbb-b12b-6e0b99f9104e")]
    public class OrphanGeometry : _OrphanGeometryClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static OrphanGeometry()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(OrphanGeometry), System.IntPtr.Zero);
        }
        #endregion

        public OrphanGeometry()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("f3cd3783-1b79-4a2a-bfa5-c6a1a07592c7")]
    public class MelmedexBRepCache : _MelmedexBRepCacheClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static MelmedexBRepCache()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBRepCache), System.IntPtr.Zero);
        }
        #endregion

        public MelmedexBRepCache()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("db114420-aaf6-4502-8dae-b0c830abe8e1")]
    public class BRepVT : _BRepVTClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static BRepVT()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BRepVT), System.IntPtr.Zero);
        }
        #endregion

        public BRepVT()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("008ab96a-d0db-4840-9e24-5c9622f30a30")]
    public class MelmedexBodyColl : _MelmedexBodyCollClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static MelmedexBodyColl()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBodyColl), System.IntPtr.Zero);
        }
        #endregion

        public MelmedexBodyColl()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("6e98ac98-2b0d-47b2-bdb2-94327bcb1a94")]
    public class MelmedexFaceColl : _MelmedexFaceCollClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static MelmedexFaceColl()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexFaceColl), System.IntPtr.Zero);
        }
        #endregion

        public MelmedexFaceColl()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("46d90fba-516f-4bbe-819f-caa4127dafa3")]
    public class MelmedexEdgeColl : _MelmedexEdgeCollClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static MelmedexEdgeColl()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexEdgeColl), System.IntPtr.Zero);
        }
        #endregion

        public MelmedexEdgeColl()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("93b12ddf-d8b7-4fd7-b420-3f050e6b10a3")]
    public class MelmedexVertexColl : _MelmedexVertexCollClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static MelmedexVertexColl()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexVertexColl), System.IntPtr.Zero);
        }
        #endregion

        public MelmedexVertexColl()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("7e422d4d-f1a1-4c86-ad4a-33c2d13a58f2")]
    public class TopoCellColl : _TopoCellCollClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static TopoCellColl()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(TopoCellColl), System.IntPtr.Zero);
        }
        #endregion

        public TopoCellColl()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("8ec906a0-a208-4e63-a3e4-0a5c08f8938f")]
    public class OrientedCellColl : _OrientedCellCollClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static OrientedCellColl()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(OrientedCellColl), System.IntPtr.Zero);
        }
        #endregion

        public OrientedCellColl()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("c75f8a65-e182-46fb-bb07-a0282fafefdc")]
    public class DUMMYANSYSBRep : _DUMMYANSYSBRepClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static DUMMYANSYSBRep()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYANSYSBRep), System.IntPtr.Zero);
        }
        #endregion

        public DUMMYANSYSBRep()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("484dedba-d002-46ce-a1e7-cb11d600bd14")]
    public class DSNurbsCurve2d : _DSNurbsCurve2dClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static DSNurbsCurve2d()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSNurbsCurve2d), System.IntPtr.Zero);
        }
        #endregion

        public DSNurbsCurve2d()
        {
        }
    }

}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [System.Runtime.InteropServices.Guid("e9e8969f-fb70-439f-a5cb-b5893a6e6345")]
    public class DSEllipseCurve2d : _DSEllipseCurve2dClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static DSEllipseCurve2d()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSEllipseCurve2d), System.IntPtr.Zero);
        }
        #endregion

        public DSEllipseCurve2d()
        {
        }
    }

}

/*
 * Attaches each of the sixteen managed classes below to an unmanaged object returned by
 * MiniCom.AnsCoCreateInstance. Each class pairs a static constructor, which registers a private
 * creation callback with ExtensibleClassFactory, with an empty public constructor. Calling that
 * constructor causes the runtime to invoke the callback during base construction and wrap the
 * returned IntPtr. Every callback passes its own class's Type and IntPtr.Zero to
 * AnsCoCreateInstance, never the aggregating pointer it receives.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.MelmedexBRep;

/// <summary>
/// The attribute value becomes Type.GUID for this class. Each class here carries a different one,
/// so a class added by copying this pattern needs a fresh value.
/// </summary>
[Guid("288d5103-fb12-485b-bc48-c2720ec56490")]
public class MelmedexBRep : _MelmedexBRepClass
{
    /// <summary>
    /// Registration must precede the first construction, so it sits in the static constructor. The
    /// runtime runs that constructor before the first instance of MelmedexBRep is made.
    /// </summary>
    static MelmedexBRep() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// The runtime passes aggr as the outer object; it is left unused, and IntPtr.Zero is forwarded
    /// instead.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (MelmedexBRep), IntPtr.Zero);

    public MelmedexBRep()
    {
    }
}

[Guid("0def2471-5e60-42ee-b6b3-05d3778ca273")]
public class MelmedexNurbsCurveData : _MelmedexNurbsCurveDataClass
{
    static MelmedexNurbsCurveData() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (MelmedexNurbsCurveData), IntPtr.Zero);

    /// <summary>
    /// Nothing happens in this body; creating an instance runs the base wrapper's constructor,
    /// which triggers the callback registered above.
    /// </summary>
    public MelmedexNurbsCurveData()
    {
    }
}

[Guid("76865b82-bb8d-484b-b87d-15a89e43a99e")]
public class MelmedexNurbsSurfaceData : _MelmedexNurbsSurfaceDataClass
{
    static MelmedexNurbsSurfaceData() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// typeof has to match the enclosing class, so copying this method to a new class means
    /// changing both this argument and the Guid attribute.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (MelmedexNurbsSurfaceData), IntPtr.Zero);

    public MelmedexNurbsSurfaceData()
    {
    }
}

[Guid("643196f3-659b-4035-ad6f-ec65b30c148d")]
public class OrphanGeometry : _OrphanGeometryClass
{
    static OrphanGeometry() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (OrphanGeometry), IntPtr.Zero);

    public OrphanGeometry()
    {
    }
}

[Guid("66ba44e9-765f-4cf1-a684-a74d7d1fc0c4")]
public class MelmedexBRepCache : _MelmedexBRepCacheClass
{
    /// <summary>
    /// An exception thrown here surfaces as TypeInitializationException on this and every later
    /// attempt to use MelmedexBRepCache, since a static constructor is never retried.
    /// </summary>
    static MelmedexBRepCache() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (MelmedexBRepCache), IntPtr.Zero);

    public MelmedexBRepCache()
    {
    }
}

[Guid("dcb712b2-62e3-42fa-8843-e5999caabc09")]
public class BRepVT : _BRepVTClass
{
    static BRepVT() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// The method is private and static, so nothing else calls it; it is reached only through the
    /// delegate handed to ExtensibleClassFactory.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (BRepVT), IntPtr.Zero);

    public BRepVT()
    {
    }
}

[Guid("dfaa2dc2-3549-4404-ba86-f50def714787")]
public class MelmedexBodyColl : _MelmedexBodyCollClass
{
    static MelmedexBodyColl() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (MelmedexBodyColl), IntPtr.Zero);

    /// <summary>
    /// The callback runs once for each MelmedexBodyColl constructed, so each instance gets the
    /// pointer from its own AnsCoCreateInstance call.
    /// </summary>
    public MelmedexBodyColl()
    {
    }
}

[Guid("7978fb20-a967-4c31-afb0-46a4c7eebfe0")]
public class MelmedexFaceColl : _MelmedexFaceCollClass
{
    static MelmedexFaceColl() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (MelmedexFaceColl), IntPtr.Zero);

    public MelmedexFaceColl()
    {
    }
}

[Guid("89d416f6-5347-481c-882c-8a2afd540e8e")]
public class MelmedexEdgeColl : _MelmedexEdgeCollClass
{
    /// <summary>
    /// Registration is per type: MelmedexEdgeColl needs this call even though the classes before it
    /// made identical ones for themselves.
    /// </summary>
    static MelmedexEdgeColl() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (MelmedexEdgeColl), IntPtr.Zero);

    public MelmedexEdgeColl()
    {
    }
}

[Guid("3ba03e1a-ff42-42c1-b6d6-09be3459301d")]
public class MelmedexVertexColl : _MelmedexVertexCollClass
{
    static MelmedexVertexColl() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (MelmedexVertexColl), IntPtr.Zero);

    public MelmedexVertexColl()
    {
    }
}

[Guid("fbda8f8f-98af-4061-a921-9f9dbfdbbf9c")]
public class TopoCellColl : _TopoCellCollClass
{
    static TopoCellColl() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// Declaring a static constructor makes the runtime run it at exactly the first use of the type
    /// rather than at an earlier point of its choosing.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (TopoCellColl), IntPtr.Zero);

    public TopoCellColl()
    {
    }
}

[Guid("b06c64fc-47c7-4585-899f-bb31e608f3b8")]
public class OrientedCellColl : _OrientedCellCollClass
{
    static OrientedCellColl() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (OrientedCellColl), IntPtr.Zero);

    public OrientedCellColl()
    {
    }
}

[Guid("d2d4a2c0-1308-4a3b-94d9-97644235976f")]
public class DUMMYANSYSBRep : _DUMMYANSYSBRepClass
{
    static DUMMYANSYSBRep() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// The callback follows the same pattern as the others, asking AnsCoCreateInstance for
    /// DUMMYANSYSBRep's own Type.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (DUMMYANSYSBRep), IntPtr.Zero);

    public DUMMYANSYSBRep()
    {
    }
}

[Guid("45c6c0eb-a644-402f-91eb-f0361cb6f937")]
public class DSNurbsCurve2d : _DSNurbsCurve2dClass
{
    static DSNurbsCurve2d() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (DSNurbsCurve2d), IntPtr.Zero);

    public DSNurbsCurve2d()
    {
    }
}

[Guid("52d6335e-7edf-4a2f-8120-2315068b4ae9")]
public class DSEllipseCurve2d : _DSEllipseCurve2dClass
{
    static DSEllipseCurve2d() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// Changing this Type argument changes which object every DSEllipseCurve2d wraps, since the
    /// returned pointer is used as-is.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (DSEllipseCurve2d), IntPtr.Zero);

    public DSEllipseCurve2d()
    {
    }
}

[Guid("26a69d3c-1284-428d-871c-dcc4b8f06bf2")]
public class DSFacetedGeometryProviderCOM : _DSFacetedGeometryProviderCOMClass
{
    static DSFacetedGeometryProviderCOM() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (DSFacetedGeometryProviderCOM), IntPtr.Zero);

    /// <summary>
    /// This public parameterless constructor is what new calls, and it is where creation of the
    /// wrapped object is triggered.
    /// </summary>
    public DSFacetedGeometryProviderCOM()
    {
    }
}

/*
 * Declares the managed view of a COM geometry component: a dual interface whose methods mostly
 * take a part manager and a part id and query or change that part's topology and geometry, integer
 * enums that mirror native reference families, geometry types, repair methods and topology
 * operations, and COM-creatable classes for fault, repair-result and entity-data objects. Every
 * call crosses the runtime's COM marshaller, so the attributes on each member and parameter fix
 * the native signature. detectFaults produces a fault collection of the same type that fixFaults
 * accepts, and fixFaults reports what it did through a repair-result collection.
 */
namespace Melmedex.Common.Interop.WBKernel;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Because the interface is ComImport and dual, the declaration order of its members sets their
/// vtable slots, while each DispId serves late-bound IDispatch callers; reordering, inserting or
/// renumbering members sends managed calls to the wrong native method.
/// </summary>
[ComImport]
[Guid("92ee92ee-1e7a-4291-8100-233abc79ec98")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBKernelDispatch
{
    [DispId(1)]
    void Initialize([In] int initialize);

    /// <summary>
    /// The result is marshalled as a bare IUnknown and typed object, so the caller must cast it to
    /// the interface it expects, and that cast performs a QueryInterface on the native object.
    /// </summary>
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object PerformEdgeMerge([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, [In] UInt32 partId, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piUInts);

    /// <summary>
    /// The fault collection comes back through an out parameter as an interface pointer, and its
    /// type is the one fixFaults takes as piFaultsStructure, so one call's output can feed the
    /// other.
    /// </summary>
    [DispId(3)]
    void detectFaults([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, [In] UInt32 partId, [In] eFaultType faultType, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piDoubles, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piUInts, [MarshalAs(UnmanagedType.Interface)] out IAnsVFaultCollectionColl piFaultsStructure);

    /// <summary>
    /// The three UINT collections are passed in separately from the fault collection, and the
    /// outcome comes back as a repair-result collection through ppResults.
    /// </summary>
    [DispId(4)]
    void fixFaults([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, [In] UInt32 partId, [In][MarshalAs(UnmanagedType.Interface)] IAnsVFaultCollectionColl piFaultsStructure, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piExcludeds, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piActives, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piNamedSelections, [MarshalAs(UnmanagedType.Interface)] out IAnsVRepairResultColl ppResults);

    [DispId(5)]
    void GetEdgeEndVertices([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In] UInt32 partId, [In] UInt32 faceRefId, out int numPoints, out UInt32 startRefId, out UInt32 endRefId);

    /// <summary>
    /// SizeConst = 3 makes the marshaller treat each array as exactly three doubles, so point and
    /// tangent must each hold at least three elements; tangent is [Out], so the caller allocates it
    /// and reads back what the native side writes into it.
    /// </summary>
    [DispId(6)]
    void GetEdgeTangentAtPoint([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In] UInt32 partId, [In] UInt32 edgeRefId, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform piTransform, [In] double scale, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] tangent);

    /// <summary>
    /// Same parameter shapes as GetEdgeTangentAtPoint, so the same three-element, caller-allocated
    /// array rules apply to point and tangent.
    /// </summary>
    [DispId(7)]
    void GetEdgeTangentAtNearestVertex([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In] UInt32 partId, [In] UInt32 edgeRefId, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform piTransform, [In] double scale, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] tangent);

    /// <summary>
    /// basePoint and axis are caller-allocated three-element [Out] arrays, while radius is a plain
    /// out value; the transform and scale are inputs alongside the face reference.
    /// </summary>
    [DispId(8)]
    void GetCylinderData([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In] UInt32 partId, [In] UInt32 faceRefId, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform piTransform, [In] double scale, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] basePoint, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis, out double radius);

    /// <summary>
    /// Adds halfAngle and an integer isExpanding to the cylinder-style outputs; isExpanding is
    /// marshalled as an int, not a bool.
    /// </summary>
    [DispId(9)]
    void GetConeData([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In] UInt32 partId, [In] UInt32 faceRefId, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform piTransform, [In] double scale, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] basePoint, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis, out double radius, out double halfAngle, out int isExpanding);

    [DispId(10)]
    void GetCircleData([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In] UInt32 partId, [In] UInt32 edgeRefId, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform piTransform, [In] double scale, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] center, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] normal, out double radius);

    /// <summary>
    /// assemblyName crosses as a BSTR, which the marshaller allocates for the call and frees
    /// afterwards.
    /// </summary>
    [DispId(11)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.DSPartMgr.IPmAssembly CreateEmptyBoxAssembly([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In][MarshalAs(UnmanagedType.BStr)] string assemblyName);

    /// <summary>
    /// minParams and maxParams must each be caller-allocated with at least two elements, because
    /// SizeConst = 2 fixes the marshalled length.
    /// </summary>
    [DispId(12)]
    void faceParamRange([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In] UInt32 partId, [In] UInt32 refId, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] minParams, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] maxParams);

    [DispId(13)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPartBodies([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, [In] UInt32 partId);

    [DispId(14)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetAllLowerTopologiesInAndAround([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, [In] UInt32 partId, [In] UInt32 entityRef);

    /// <summary>
    /// Takes corner points as three-element double arrays, whereas UpdateBoxPrimitiveInAssembly
    /// takes the same two corners as IAnsXYZ objects.
    /// </summary>
    [DispId(15)]
    void UpdateBoxPrimitive([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In] UInt32 partId, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point1, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point2);

    [DispId(16)]
    double ComputeDefaultValuesForRepair([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr);

    /// <summary>
    /// Unlike most methods here, the part name comes first and the part manager second, so
    /// positional callers must follow this order.
    /// </summary>
    [DispId(17)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.DSPartMgr.IPmPart AddBoxToAssembly([In][MarshalAs(UnmanagedType.BStr)] string bsPartName, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmAssembly piAssembly, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ pt1, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ pt2);

    [DispId(18)]
    void UpdateBoxPrimitiveInAssembly([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partMgr, [In] UInt32 partId, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ point1, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ point2);
}

/// <summary>
/// Values are grouped in numeric bands: 0 to 6 for the topology and container labels, 10 for a
/// point, 20 to 24 for curves, 40 to 46 for surfaces, 60 to 62 for the V-prefixed labels, then 100,
/// 110 and 200 bands; the gaps keep each band separate, so native values must match these numbers
/// exactly.
/// </summary>
public enum ReferenceFamilyLabelEquivalent
{
    RFLEq_UNKNOWN = 0,
    RFLEq_VERTEX = 1,
    RFLEq_EDGE = 2,
    RFLEq_FACE = 3,
    RFLEq_BODY = 4,
    RFLEq_PART = 5,
    RFLEq_ASSEMBLY = 6,
    RFLEq_POINT = 10,
    RFLEq_LINE = 20,
    RFLEq_CIRCLE = 21,
    RFLEq_ELLIPSE = 22,
    RFLEq_NURBSCURVE = 23,
    RFLEq_FACETEDCURVE = 24,
    RFLEq_PLANE = 40,
    RFLEq_CYLINDER = 41,
    RFLEq_SPHERE = 42,
    RFLEq_CONE = 43,
    RFLEq_TORUS = 44,
    RFLEq_NURBSSURFACE = 45,
    RFLEq_CAPPEDSURFACE = 46,
    RFLEq_VFACE = 60,
    RFLEq_VEDGE = 61,
    RFLEq_VVERTEX = 62,
    RFLEq_SKIN = 100,
    RFLEq_NODES = 101,
    RFLEq_ELEMENTS = 102,
    RFLEq_ELEMENTFACES = 103,
    RFLEq_CONNECTOR = 110,
    RFLEq_CONNECTORPOINT = 111,
    RFLEq_INDEPENDENTREGION = 112,
    RFLEq_OVERLAYREGION = 113,
    RFLEq_POINTMESH = 114,
    RFLEq_ISOSURFACE = 200,
    RFLEq_STREAMLINE = 201,
    RFLEq_BOUNDARY = 202
}

/// <summary>
/// Apart from RGTEq_NoGeometry, each value is a distinct power of two, so any bitwise OR of them
/// can be split back into its members unambiguously.
/// </summary>
public enum ReferenceGeometryTypeEquivalent
{
    RGTEq_NoGeometry = 0,
    RGTEq_BRep = 1,
    RGTEq_Point = 2,
    RGTEq_Curve = 4,
    RGTEq_StraightLine = 8,
    RGTEq_Circle = 16,
    RGTEq_Ellipse = 32,
    RGTEq_SplineCurve = 64,
    /// <summary>
    /// Derived rather than written out: RGTEq_SplineCurve is 64, so this is 64 + 64 = 128, the next
    /// power of two before RGTEq_FacetedCurve at 256.
    /// </summary>
    RGTEq_NURBSCurve = RGTEq_SplineCurve + 64,
    RGTEq_FacetedCurve = 256,
    RGTEq_Surface = 512,
    RGTEq_SplineSurface = 1024,
    RGTEq_Plane = 2048,
    RGTEq_Cylinder = 4096,
    RGTEq_Cone = 8192,
    RGTEq_Sphere = 16384,
    RGTEq_Torus = 32768,
    RGTEq_NURBSSurface = 65536,
    RGTEq_RightCyl = 131072,
    RGTEq_FacetedSurface = 262144,
    RGTEq_Solid = 524288,
    RGTEq_Sheet = 1048576,
    RGTEq_Wire = 2097152
}

/// <summary>
/// Members take implicit values 0 to 4 in declaration order, so VRM_Ignore is also the default
/// value of an unset field; inserting a member shifts every later value.
/// </summary>
public enum VirtualRepairMethods
{
    VRM_Ignore,
    VRM_Edge_Merge,
    VRM_Face_Merge,
    VRM_Chop,
    VRM_Automatic
}

/// <summary>
/// Implicit values run 0 to 4, so WBKOperations_Undefined is 4 and the default value of an unset
/// field is WBKOperations_Deleted, not Undefined.
/// </summary>
public enum WBKernelTopoOperationTypes
{
    WBKOperations_Deleted,
    WBKOperations_Created,
    WBKOperations_Merged,
    WBKOperations_Splitted,
    WBKOperations_Undefined
}

/// <summary>
/// Calling new on this ComImport class creates the native object through CoCreateInstance with its
/// class GUID; the extern members have no managed body and are forwarded to that object through
/// IAnsVFaultCollection, and ClassInterfaceType.None adds no extra class interface.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("74b9dd3e-485a-4246-b4ef-7da5003d1094")]
public class _AnsVFaultCollectionClass : IAnsVFaultCollection
{
    [DispId(1)]
    public virtual extern eFaultType FaultType
    {
        [DispId(1)]
        get;
    }

    [DispId(2)]
    public virtual extern UInt32 Entity
    {
        [DispId(2)]
        get;
    }

    [DispId(3)]
    public virtual extern double Width
    {
        [DispId(3)]
        get;
    }

    [DispId(4)]
    public virtual extern IAnsWBKernelEntityDataColl FirstLoopEdges
    {
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [DispId(5)]
    public virtual extern IAnsWBKernelEntityDataColl SecondLoopEdges
    {
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// The only writable member across these classes, so a caller can change this value on a fault
    /// object it holds; the setter's argument is marked [In].
    /// </summary>
    [DispId(6)]
    public virtual extern bool MergeEdges
    {
        [DispId(6)]
        get;
        [DispId(6)]
        [param: In]
        set;
    }
}

/// <summary>
/// A collection class created the same way as the fault class, with a Count, an indexer and Add and
/// Clear members forwarded to the native object.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("5c999334-68cd-43bc-bb96-474938debb01")]
public class _AnsVFaultCollectionCollClass : IAnsVFaultCollectionColl
{
    [DispId(1)]
    public virtual extern UInt32 Count
    {
        [DispId(1)]
        get;
    }

    /// <summary>
    /// DispId 0 is the dispatch default member, so late-bound callers can index the collection
    /// directly; the index is an unsigned 32-bit value.
    /// </summary>
    [DispId(0)]
    public virtual extern IAnsVFaultCollection this[[In] UInt32 lNum]
    {
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// The element is passed as an interface pointer, so the collection receives the native object
    /// rather than a managed copy of its values.
    /// </summary>
    [DispId(2)]
    public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IAnsVFaultCollection piParam);

    [DispId(4)]
    public virtual extern void Clear();
}

/// <summary>
/// Read-only result of one repair step: the operation type plus the old and new entities it
/// involved, each exposed as an entity-data collection.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("d987a8f0-f5a5-4a45-9666-5c9ef6c37813")]
public class _AnsVRepairResultClass : IAnsVRepairResult
{
    [DispId(1)]
    public virtual extern WBKernelTopoOperationTypes ResultOperationType
    {
        [DispId(1)]
        get;
    }

    [DispId(2)]
    public virtual extern IAnsWBKernelEntityDataColl OldEntities
    {
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [DispId(3)]
    public virtual extern IAnsWBKernelEntityDataColl NewEntities
    {
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
}

/// <summary>
/// Collection of repair results with the same Count, default-member indexer, Add and Clear layout
/// as the fault collection class.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("41de80a6-3cf3-42fe-b323-c45fa01594e9")]
public class _AnsVRepairResultCollClass : IAnsVRepairResultColl
{
    [DispId(1)]
    public virtual extern UInt32 Count
    {
        [DispId(1)]
        get;
    }

    [DispId(0)]
    public virtual extern IAnsVRepairResult this[[In] UInt32 lNum]
    {
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [DispId(2)]
    public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IAnsVRepairResult piParam);

    [DispId(4)]
    public virtual extern void Clear();
}

/// <summary>
/// Describes one entity by its part id and reference id together with its family label and geometry
/// type.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("f66b8faa-4583-46af-a7f1-3aa19751bbe8")]
public class _AnsWBKernelEntityDataClass : IAnsWBKernelEntityData
{
    [DispId(1)]
    public virtual extern UInt32 PartId
    {
        [DispId(1)]
        get;
    }

    [DispId(2)]
    public virtual extern UInt32 RefId
    {
        [DispId(2)]
        get;
    }

    /// <summary>
    /// The native integer is converted to the enum without a range check, so a value outside the
    /// listed members arrives unchanged and needs handling by callers.
    /// </summary>
    [DispId(3)]
    public virtual extern ReferenceFamilyLabelEquivalent Family
    {
        [DispId(3)]
        get;
    }

    /// <summary>
    /// Same conversion as Family; because the geometry values are powers of two, a combined value
    /// arrives as their bitwise OR.
    /// </summary>
    [DispId(4)]
    public virtual extern ReferenceGeometryTypeEquivalent GeomType
    {
        [DispId(4)]
        get;
    }
}

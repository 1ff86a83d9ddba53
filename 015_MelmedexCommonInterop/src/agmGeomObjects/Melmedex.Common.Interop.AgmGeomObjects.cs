/*
 * Declares managed views of native COM interfaces: identifiers and owner lookup, a 2D grid with
 * range, snap counts, spacing and colours, matching of two groups of sets, 2D spline curve data,
 * an object sequence number, and a persistence map built from entities or sets. Each interface
 * derives only from IUnknown, so every method is bound to a vtable slot by its position in the
 * declaration, and inserting, removing or reordering members shifts every later slot. Methods
 * return void, so a failing HRESULT from the native side surfaces as an exception instead of a
 * return value. Buffers cross either as fixed-length arrays copied by the marshaller or as raw
 * IntPtr values the caller must prepare or read with Marshal methods.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using 
Melmedex.Common.Interop.agmTypes
;
    using 
Melmedex.Common.Interop.idldsgelib
;

    /// <summary>
    /// The Guid must equal the native interface ID, otherwise the cast or QueryInterface that
    /// yields this interface fails.
    /// </summary>
    [
    ComImport, 
    Guid("909d8857-3e2a-46b6-98e6-b22ca498a3ac"), 
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface 
IAGMGE_Geometry3d

    {
        /// <summary>
        /// The marshaller treats the buffer as exactly 1024 elements and copies them back because
        /// of Out, so the caller should pass an array of that length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFullId(
        [
            Out, 
            MarshalAs(UnmanagedType.LPArray, SizeConst=1024)] 
sbyte[] 
str);

        /// <summary>
        /// The runtime wraps the returned interface pointer in a runtime callable wrapper; a null
        /// pointer from native code comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getOwnerBody(
        [
MarshalAs(UnmanagedType.Interface)] out 
IAGMGE_Body 
piBody);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
GetGeomTagPtr(out 
ansGeomTag 
entityTag);
    }

    [
    ComImport, 
    Guid("f2cf442e-cd13-4648-9f18-366201a4fa66"), 
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface 
IAGMGE_Grid

    {
        /// <summary>
        /// Arguments go in the order minimum x, minimum y, maximum x, maximum y; getGridRange
        /// returns them in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGridRange(
        [
            In] double 
xmin, 
        [
In] double 
ymin, 
        [
In] double 
xmax, 
        [
In] double 
ymax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getGridRange(out double 
xmin, out double 
ymin, out double 
xmax, out double 
ymax);

        /// <summary>
        /// The snap, minor-grid and sequence counts are uint, so a negative managed value cannot be
        /// passed without an explicit cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getNumXSnap(out uint 
num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
setNumXSnap([
In] uint 
num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getNumYSnap(out uint 
num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
setNumYSnap([
In] uint 
num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getNumXMinorGrids(out uint 
num);


        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
setNumXMinorGrids([
In] uint 
num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getNumYMinorGrids(out uint 
num);


        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
setNumYMinorGrids([
In] uint 
num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getXMajorGridDist(out double 
dist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
setXMajorGridDist([
In] double 
dist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getYMajorGridDist(out double 
dist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
setYMajorGridDist([
In] double 
dist);

        /// <summary>
        /// The display and snap settings cross as 32-bit integers, not bool, so callers pass and
        /// test int values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getGridDisplay(out int 
num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
setGridDisplay([
In] int 
num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getSnapToGrid(out int 
num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
setSnapToGrid([
In] int 
num);

        /// <summary>
        /// The input point goes by value and the result comes back in a separate out struct, so the
        /// input variable is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
snapToGrid(
        [
In] idlDSGePoint2d 
ptIn, out 
idlDSGePoint2d 
ptOut);

        /// <summary>
        /// Exactly three doubles are sent; In means nothing is copied back into the caller's array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
setMajorGridColor(
        [
In, 
MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] 
color);

        /// <summary>
        /// The caller allocates a three-element array, which the marshaller fills after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getMajorGridColor(
        [
Out, 
MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] 
color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
setMinorGridColor(
        [
In, 
MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] 
color);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getMinorGridColor(
        [
Out, 
MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] 
color);
    }

    [
    ComImport, 
    Guid("1f2d2e4b-1d54-46ec-844e-6927dc6d00a5"), 
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface 
IAGMGE_MatchSets

    {
        /// <summary>
        /// Passing the IntPtr by ref hands native code the address of the caller's pointer
        /// variable, one level of indirection more than the pointer itself; the caller keeps the
        /// memory it points to alive for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNewSets(
        [
            In] int 
rows, 
        [
In] int 
cols, 
        [
In] 
ref IntPtr 
newSets);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddOldSets(
        [
            In] int 
rows, 
        [
In] int 
cols, 
        [
In] 
ref IntPtr
 oldSets);

        /// <summary>
        /// Both size arguments are read on entry and may be rewritten on return, so they must be
        /// initialised first; the three out IntPtr values are native addresses that managed code
        /// reads with Marshal methods. Omitting useOptimizations makes the compiler pass 0 at the
        /// call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateMapping(
        [
            In, Out] 
ref int 
mappingSize, out 
IntPtr 
matchedSetsIndex, out 
IntPtr 
matchingSetsIndex, 
        [
In, Out] 
ref int 
unMatchedSize, out 
IntPtr 
unMatchedSetsIndex,
        [
In, MarshalAs(UnmanagedType.Interface)] 
IAGMGE_DistanceMetric 
metric, 
        [
In] int 
useOptimizations = 0);
    }

    [
    ComImport, 
    Guid("241adf2e-29fc-476d-ba6d-ca850b44ee21"), 
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface 
IAGMGE_Nurbs2d

    {
        /// <summary>
        /// Every ref argument is both read and possibly overwritten by native code, so the counts
        /// and pointers must be taken from the variables after the call, not from copies made
        /// before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBCurveData(
        [
            In, Out] 
ref int 
nCtrls, 
        [
In, Out] 
ref int 
nKnots, out int 
order, out int 
periodic, out int 
closed, out int 
type, out int 
dim, out int 
rational, 
        [
In, Out] 
ref IntPtr 
knots, 
        [
In, Out] 
ref IntPtr 
weights, 
        [
In, Out] 
ref IntPtr 
ctrls);

        /// <summary>
        /// A ref int, unlike out, must be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
isPeriodic(ref int 
isPeriodic);

        /// <summary>
        /// Both parameters are passed by reference in both directions, so they need initial values
        /// even when only the returned values are wanted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getCurveParameters(
        [
In, Out] 
ref double 
sbegin, 
        [
In, Out] 
ref double 
send);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
getCurrentParameters(
        [
In, Out] 
ref double 
begin, 
        [
In, Out] 
ref double 
end);

        /// <summary>
        /// The ref passes the address of one point struct alongside the count, so the caller
        /// decides what storage that address refers to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
updateSplineFitPoints(
        [
In] int 
numFitPts, 
        [
In] 
ref idlDSGePoint2d 
fitPts);
    }

    [
    ComImport, 
    Guid("ff06de87-d09f-47b0-b453-3b3e6dc58f38"), 
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface 
IAGMGE_Object

    {
        /// <summary>
        /// The sequence number is returned through an out uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSeqNum(out uint 
objId);
    }

    [
    ComImport, 
    Guid("d2b64a80-da03-42d3-bc72-b13cfb37379f"), 
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface 
IAGMGE_PersistenceMap

    {
        /// <summary>
        /// Callers that omit cstype get CS_INTEGER, filled in at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void initializePersistenceMap(
        [
            In] uint 
entity, 
        [
In] 
ansPersistenceMapEntityType type, 
        [
In] 
ansPersistenceMapCSType cstype = ansPersistenceMapCSType.CS_INTEGER);

        /// <summary>
        /// eList is a raw address paired with size; the caller builds the unmanaged buffer and
        /// keeps it valid until the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void initializePersistenceMap2(
        [
            In] int 
size, 
        [
In] IntPtr 
eList, 
        [
In] 
ansPersistenceMapEntityType type, 
        [
In] 
ansPersistenceMapCSType cstype = ansPersistenceMapCSType.CS_INTEGER);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void initializePersistenceMap3(
        [
            In] int 
setSize, 
        [
In] IntPtr 
cSet, 
        [
In, MarshalAs(UnmanagedType.LPArray, SizeConst=1024)] 
sbyte[] 
label, 
        [
In] 
ansTopoType entityType = ansTopoType.ANS_NOT_DEFINED);

        /// <summary>
        /// Unlike initializePersistenceMap3, cSet goes by ref, so native code receives the address
        /// of the pointer variable; swapping the two forms passes the wrong level of indirection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void initializePersistenceMap4(
        [
            In] int 
setSize, 
        [
In] 
ref IntPtr cSet, 
        [
In, MarshalAs(UnmanagedType.LPArray, SizeConst=1024)] 
sbyte[] 
label);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void initializePersistenceMapGT(
        [
            In] int 
size, 
        [
In] IntPtr 
eList, 
        [
In] 
ansPersistenceMapEntityType type, 
        [
In] 
ansPersistenceMapCSType cstype = ansPersistenceMapCSType.CS_INTEGER);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void addCSet(
        [
            In] uint 
entity, 
        [
In] 
ansPersistenceMapEntityType type, 
        [
In] 
ansPersistenceMapCSType cstype = ansPersistenceMapCSType.CS_INTEGER);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void addCSet2(
        [
            In] int 
eSize, 
        [
In] IntPtr 
eList, 
        [
In] 
ansPersistenceMapEntityType type, 
        [
In] 
ansPersistenceMapCSType cstype = ansPersistenceMapCSType.CS_INTEGER);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void addCSet3(
        [
            In] uint 
entity, 
        [
In] int 
setSize, 
        [
In] IntPtr 
cSet);

        /// <summary>
        /// Same ref-versus-value distinction as addCSet3: this overload receives the address of the
        /// cSet variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addCSet4(
        [
            In] uint 
entity, 
        [
In] int 
setSize, 
        [
In] 
ref IntPtr 
cSet);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void generateMapping(
        [
            In] int 
useOptimizations = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void updatePersistenceMap(
        [
            In] uint 
entity);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void updatePersistenceMap2(
        [
            In] int 
eSize, 
        [
In] IntPtr 
eList);

        /// <summary>
        /// size is read on entry and rewritten on return; eList comes back as a native address to
        /// be read with Marshal methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUnMatchedEntities(
        [
            In, Out] 
ref int 
size, out 
IntPtr 
eList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isMatched(
        [
            In] uint 
entity, out int 
flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUniqueIdentifier(
        [
            In] uint 
entity, out int 
id);

        /// <summary>
        /// typeStr passes the address of a single sbyte, unlike featureIdStr, which is copied as a
        /// 1024-element array; both trailing flags default to 1 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void labelUsingPersistenceMap(
        [
            In, MarshalAs(UnmanagedType.LPArray, SizeConst=1024)] 
sbyte[] 
featureIdStr, 
        [
In] 
ref sbyte 
typeStr, 
        [
In] int 
stdLabels = 1, 
        [
In] int 
regenerateLabels = 1);

        /// <summary>
        /// EditorBrowsable Never only hides the member from code completion; it still occupies its
        /// vtable slot and can be called.
        /// </summary>
        [
EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.InternalCall)]
        void savePersistenceMap();

        [
EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.InternalCall)]
        void loadPersistenceMap();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void resetPersistenceMap();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearPersistenceMap();

        /// <summary>
        /// Without an attribute a by-value enum is marshalled as input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setBRepType(
ansBRepType brepType);
    }
}

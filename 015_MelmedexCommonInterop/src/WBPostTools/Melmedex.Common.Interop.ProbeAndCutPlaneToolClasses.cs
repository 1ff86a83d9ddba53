/*
 * Declares two COM-imported classes whose extern members have no managed bodies: creating either
 * class makes the runtime create the native COM object with the class GUID, and each member call
 * is forwarded to the matching method of one of the interfaces the class lists. _ProbeToolItfClass
 * pairs a probe interface with a mesh-tool interface, and _RunCutPlaneToolItfClass pairs a
 * cut-plane interface with a stream-persistence interface. Object arguments cross as raw IUnknown
 * or IDispatch pointers, as their MarshalAs attributes state. Out parameters and out structs are
 * copied back after the native call returns. Because the members bind to their interface
 * counterparts, each signature here must stay identical to the interface member it implements.
 */
namespace Melmedex.Common.Interop.WBPostTools
{
    /// <summary>
    /// ComImport with this Guid makes `new _ProbeToolItfClass()` activate the COM class registered
    /// under that CLSID instead of building a managed object. FCanCreate marks it as creatable.
    /// ClassInterfaceType.None generates no extra class interface, so the members can be reached
    /// only through IProbeToolItf and IDSMeshTools. A failing HRESULT from any member surfaces as a
    /// COMException, because none of these methods preserve signatures.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("6c2f2af2-7c33-4427-80f8-c8bf4760be7d")]
    public class _ProbeToolItfClass : global::Melmedex.Common.Interop.WBPostTools.IProbeToolItf, global::Melmedex.Common.Interop.DSMeshTools.IDSMeshTools
    {
        /// <summary>
        /// Takes pStrm as an IUnknown pointer plus two integer coordinates, and receives result, x,
        /// y, z and the MSProbeSnapData_ struct as values copied back on return. vbSnap and
        /// vbFlexible are bool, so they marshal as VARIANT_BOOL, the COM default for bool. partID
        /// carries Optional and a default of 0 only as metadata; C# callers still pass an out
        /// variable for it. DispId 2 is the id that late-bound callers use.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern void Probe([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pStrm, [global::System.Runtime.InteropServices.In] int ix, [global::System.Runtime.InteropServices.In] int iy, out double result, out double x, out double y, out double z, [global::System.Runtime.InteropServices.In] bool vbSnap, [global::System.Runtime.InteropServices.In] bool vbFlexible, out global::Melmedex.Common.Interop.WBPostTools.MSProbeSnapData_ pProbeData, [global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.DefaultParameterValue(0)] out int partID);

        /// <summary>
        /// pStrm crosses as a bare IUnknown pointer, the same marshalling that Probe uses for its
        /// stream argument. minHashSize is passed by value as a 32-bit int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern void OpenProbe([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pStrm, [global::System.Runtime.InteropServices.In] int minHashSize);

        /// <summary>
        /// Takes no arguments and returns nothing, so only a COMException from a failing HRESULT
        /// reports a problem to the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern void CloseProbe();

        /// <summary>
        /// The argument is marshalled as IDispatch, so the runtime must obtain an IDispatch pointer
        /// from the object passed. AttachToResult, by contrast, takes its argument as plain
        /// IUnknown.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetResult(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            object pPostAssyResult);

        /// <summary>
        /// gfxStream is handed over as an IUnknown pointer; the runtime adds no type check beyond
        /// obtaining that interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetGfxStream(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object gfxStream);

        /// <summary>
        /// Same argument name as SetResult, but marshalled as IUnknown rather than IDispatch, so
        /// objects without IDispatch are accepted here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AttachToResult(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object pPostAssyResult);

        /// <summary>
        /// Has no parameters; which attachment it ends is decided entirely by the native object's
        /// state.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Detach();

        /// <summary>
        /// The MESHTOOLTYPE enum comes back through an out parameter as its underlying integer
        /// value, which is then viewed as the enum. A value with no named member is still returned
        /// unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetToolType(out global::Melmedex.Common.Interop.DSMeshTools.MESHTOOLTYPE type);

        /// <summary>
        /// pCaeModels is passed as IUnknown. getCaeModels hands back an object through the same
        /// kind of pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onCreate(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object pCaeModels);

        /// <summary>
        /// `ref int pProtoIds` marshals as the address of the caller's int, not as a copied array.
        /// size travels separately as a 32-bit value, so the callee gets a pointer and a count
        /// rather than a managed array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onAfterAttachTool([global::System.Runtime.InteropServices.In] int size, [global::System.Runtime.InteropServices.In] ref int pProtoIds);

        /// <summary>
        /// Receives the models object as IUnknown, with the same marshalling as onCreate.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onCaeModelsDestroyed(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object pCaeModels);

        /// <summary>
        /// The returned IUnknown pointer is wrapped in a runtime callable wrapper. A null interface
        /// pointer comes back as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getCaeModels(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            out object pCaeModels);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onDelete();

        /// <summary>
        /// protoID is a uint here and in the other proto callbacks, so values above int.MaxValue
        /// pass through without sign change.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onAddMesh([global::System.Runtime.InteropServices.In] uint protoID);

        /// <summary>
        /// flag is a plain int passed by value alongside the uint protoID.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onUpdateMesh([global::System.Runtime.InteropServices.In] uint protoID, [global::System.Runtime.InteropServices.In] int flag);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onCleanUp([global::System.Runtime.InteropServices.In] uint protoID);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onPlugIn_NodalResults([global::System.Runtime.InteropServices.In] uint protoID);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onPlugIn_NodalDeformations([global::System.Runtime.InteropServices.In] uint protoID);

        /// <summary>
        /// scale_1to1 crosses as an unconverted 64-bit double.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onSetDeformRatio([global::System.Runtime.InteropServices.In] double scale_1to1);

        /// <summary>
        /// The PREFSCHANGEDTYPE enum is passed by value as its underlying integer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onPrefsChanged([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.DSMeshTools.PREFSCHANGEDTYPE type);

        /// <summary>
        /// bNeedsRegenNormals is an int rather than a bool, so it crosses unchanged as a 32-bit
        /// value with no VARIANT_BOOL conversion.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onBeforeRegenNormalsInDraw([global::System.Runtime.InteropServices.In] int bNeedsRegenNormals, [global::System.Runtime.InteropServices.In] uint protoID);

        /// <summary>
        /// activeModel and useVertexNormals are likewise plain ints. pVertexNormal is passed as an
        /// IUnknown pointer rather than as a typed interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onAfterRegenNormalsInDraw(
            [global::System.Runtime.InteropServices.In] int activeModel,
            [global::System.Runtime.InteropServices.In] uint protoID,
            [global::System.Runtime.InteropServices.In] int useVertexNormals,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object pVertexNormal);

        /// <summary>
        /// drawMode has a C# default of 2, so a caller that omits it gets 2 compiled in at the call
        /// site. gfxStream and pContourTsl both cross as IUnknown.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onPvDrawModel(
            [global::System.Runtime.InteropServices.In] uint protoID,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object gfxStream,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object pContourTsl,
            [global::System.Runtime.InteropServices.In] int drawMode = 2);

        /// <summary>
        /// Same first three parameters as onPvDrawModel, but drawType has no default, so every
        /// caller supplies it together with the double val.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onDrawDynamic(
            [global::System.Runtime.InteropServices.In] uint protoID,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object gfxStream,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object pContourTsl,
            [global::System.Runtime.InteropServices.In] int drawType,
            [global::System.Runtime.InteropServices.In] double val);

        /// <summary>
        /// Returns two outputs: protoResults as an IUnknown wrapped on return, and numResults as an
        /// int. The count comes back as a separate value from the object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_plugInResults(
            [global::System.Runtime.InteropServices.In] uint protoID,
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            out object protoResults,
            out int numResults);

        /// <summary>
        /// ppMeshPart comes back through an out IUnknown. A null pointer from the native side
        /// arrives as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_protoMesh(
            [global::System.Runtime.InteropServices.In] uint protoID,
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            out object ppMeshPart);

        /// <summary>
        /// coordList is an IntPtr passed by value, so the caller supplies an address it owns and
        /// gets no new pointer back. numNodes returns as an out int. EditorBrowsable Never hides
        /// the member from IntelliSense without changing how it can be called.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void get_nodalCoordinates(
            [global::System.Runtime.InteropServices.In] uint protoID,
            [global::System.Runtime.InteropServices.Out] global::System.IntPtr coordList,
            out int numNodes);

        /// <summary>
        /// The container object is returned as IUnknown and wrapped by the runtime.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getIDrawObjectsContainer(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            out object pDrawContainer);

        /// <summary>
        /// The returned object is wrapped the same way as getIDrawObjectsContainer's result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getIDataProbe(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            out object pIDataProbe);

        /// <summary>
        /// part, inum and bHit come back as ints, and pnt as a single double. dirty and size pass
        /// by value, and `ref int pArr` marshals as the address of the caller's int, with size
        /// passed separately.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HitDetectPoint(
            [global::System.Runtime.InteropServices.In] int ix,
            [global::System.Runtime.InteropServices.In] int iy,
            out int part,
            out int inum,
            out int bHit,
            out double pnt,
            [global::System.Runtime.InteropServices.In] int dirty,
            [global::System.Runtime.InteropServices.In] int size,
            [global::System.Runtime.InteropServices.In] ref int pArr);

        /// <summary>
        /// Takes only the uint protoID and returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setMeshDirty([global::System.Runtime.InteropServices.In] uint protoID);

        /// <summary>
        /// The MSVisibleMinMaxInfo_ struct is copied back to the caller on return. drawMode
        /// defaults to 2 here as well, matching onPvDrawModel.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onGetVisibleMinMaxInfo(
            [global::System.Runtime.InteropServices.In] uint protoID,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object pContourTsl,
            out global::Melmedex.Common.Interop.DSMeshTools.MSVisibleMinMaxInfo_ pInfo,
            [global::System.Runtime.InteropServices.In] int drawMode = 2);
    }

    /// <summary>
    /// Activated like _ProbeToolItfClass, but from its own CLSID. It implements both the cut-plane
    /// interface and IAnsPersistStream, so one native object serves both.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("6d2b702c-727b-4af8-a354-b0a6a3c8bc98")]
    public class _RunCutPlaneToolItfClass : global::Melmedex.Common.Interop.WBPostTools.IRunCutPlaneToolItf, global::Melmedex.Common.Interop.ComDefinedInterfacesLib.IAnsPersistStream
    {
        /// <summary>
        /// Read-only property: the getter carries the same DispId 1, so late-bound reads resolve to
        /// it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// Four ints passed by value, read as two coordinate pairs, (ix1, iy1) and (ix2, iy2).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern void SetPlane([global::System.Runtime.InteropServices.In] int ix1, [global::System.Runtime.InteropServices.In] int iy1, [global::System.Runtime.InteropServices.In] int ix2, [global::System.Runtime.InteropServices.In] int iy2);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern void RetainPlane();

        /// <summary>
        /// Same four-int shape as SetPlane, but with its own DispId 4, so the native object
        /// receives it as a separate call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern void DragPlane([global::System.Runtime.InteropServices.In] int ix1, [global::System.Runtime.InteropServices.In] int iy1, [global::System.Runtime.InteropServices.In] int ix2, [global::System.Runtime.InteropServices.In] int iy2);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern void DoneDragging();

        /// <summary>
        /// Takes an int iPlane. DeletePlaneId, with DispId 13, is a separate entry point that takes
        /// iPlaneId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern void DeletePlane([global::System.Runtime.InteropServices.In] int iPlane);

        /// <summary>
        /// The int result is the callee's retval, returned directly rather than through an out
        /// parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern int HitDetectLabels([global::System.Runtime.InteropServices.In] int x, [global::System.Runtime.InteropServices.In] int y);

        /// <summary>
        /// Read-write property whose getter and setter both use DispId 8, as a COM propget/propput
        /// pair does.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        public virtual extern int ActivePlane
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(8)]
            get;
            // The [param: In] attribute targets the setter's implicit value parameter, which is
            // passed by value.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(8)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// CapStyle is another propget/propput pair sharing one dispatch id, here 9.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        public virtual extern int CapStyle
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(9)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(9)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Both arguments are marshalled as IDispatch, so each object passed must support
        /// IDispatch.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(10)]
        public virtual extern void SetDrawables(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            object pDisp1,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            object pDisp2);

        /// <summary>
        /// gfxStream and gfxStreamGS are two IUnknown pointers passed in a single call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern void SetGfxStreams(
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object gfxStream,
            [global::System.Runtime.InteropServices.In]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object gfxStreamGS);

        /// <summary>
        /// These parameters carry no [In] attribute, but by-value ints only travel inward anyway,
        /// so the marshalling is the same as for the other members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern void DefineOneClipPlane(int bUseDynamicData, int cntPlanes, int activePlane);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern void DeletePlaneId([global::System.Runtime.InteropServices.In] int iPlaneId);

        /// <summary>
        /// ActivePlaneId mirrors ActivePlane as a get/set pair under its own DispId 14.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        public virtual extern int ActivePlaneId
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(14)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(14)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-only property whose value is returned as an IDispatch pointer and wrapped by the
        /// runtime.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        public virtual extern object OnAddPlane
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(15)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Same shape as OnAddPlane: a get-only IDispatch-typed object, here under DispId 16.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        public virtual extern object OnDeletePlane
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(16)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// From IAnsPersistStream. The CLSID comes back as a Guid struct copied out on return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out global::System.Guid pClassID);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        /// <summary>
        /// pStm is marshalled as its IAnsStream interface pointer, so the object passed must
        /// implement IAnsStream.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Melmedex.Common.Interop.ComDefinedInterfacesLib.IAnsStream pStm);

        /// <summary>
        /// Its single argument, named fClearDirty, is typed IAnsStream and marshalled as that
        /// interface pointer, the same as Load's stream.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Melmedex.Common.Interop.ComDefinedInterfacesLib.IAnsStream fClearDirty);

        /// <summary>
        /// The size comes back as a 32-bit int through an out parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out int pcbSize);
    }
}

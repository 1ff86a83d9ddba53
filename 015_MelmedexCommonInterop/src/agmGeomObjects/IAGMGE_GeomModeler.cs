/*
 * Declares the managed view of a native COM geometry-modeling object, so .NET code can drive it
 * through a runtime callable wrapper. Each call passes through the interop marshaler into the
 * native vtable. The marshaler converts strings to BSTRs, pins or copies arrays and structs, and
 * turns failing HRESULTs into exceptions. Many methods hand back further COM objects as untyped
 * object, IDispatch or a named interface, which callers cast to what they need. The interface
 * holds no state, so anything read back by the paired get and set calls lives in the native object
 * behind the wrapper.
 */
using Melmedex.Common.Interop.AGObjects;
using Melmedex.Common.Interop.agmTypes;
using Melmedex.Common.Interop.idldsgelib;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.agmGeomObjects
{
    /// <summary>
    /// The Guid is the IID the runtime passes to QueryInterface whenever a COM object is cast to
    /// this interface; if it does not match the native IID, the cast throws InvalidCastException.
    /// InterfaceIsIUnknown means the slots start right after QueryInterface, AddRef and Release,
    /// with no IDispatch slots. Methods are therefore bound by position: inserting, removing or
    /// reordering a declaration shifts every later slot and calls the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("f3c1ab68-a1e6-4080-b478-f6d0f64cb4f6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGMGE_GeomModeler
    {
        /// <summary>
        /// InternalCall with ComImport gives the method no managed body, and the runtime routes the
        /// call to the matching vtable slot. No method here sets PreserveSig, so each native method
        /// is expected to return an HRESULT, and a failure code surfaces as a COMException. A
        /// declared non-void result comes back through a trailing out-retval argument. The BStr
        /// path is allocated for the call and freed after it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializePlus([In][MarshalAs(UnmanagedType.BStr)] string appletRegistryPath, [MarshalAs(UnmanagedType.Interface)] IAGMGE_Events eventMgr, int licPref);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Activate();

        /// <summary>
        /// The out object receives an IUnknown wrapped in an RCW. Casting it to a ComImport
        /// interface issues a QueryInterface, which throws if the native object lacks that
        /// interface. The other manager and engine getters below follow the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSelectionMgr([MarshalAs(UnmanagedType.IUnknown)] out object ppSelMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSketchMgr([MarshalAs(UnmanagedType.IUnknown)] out object ppSketchMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBatchMgr([MarshalAs(UnmanagedType.IUnknown)] out object ppBatchMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEngine([MarshalAs(UnmanagedType.IUnknown)] out object ppEngine);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVirtualEngine([MarshalAs(UnmanagedType.IUnknown)] out object ppEngine);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetGUIMgr([MarshalAs(UnmanagedType.IUnknown)] out object ppGuiMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getModelState(out ansModelState state);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLicenseStatus(out short status);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void HaveCapability([In] uint capibility, out int flag);

        /// <summary>
        /// SizeConst = 8 tells the marshaler the native side sees eight ints. Because int is
        /// blittable, the managed array is pinned and written in place, so pass an array of at
        /// least eight elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getModelState2([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 8)] int[] modelState2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setupForPicking();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void cutCopy([In] int mode, [In] double originX, [In] double originY, [In] int clearSelections, out int numRemoved);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOrigin(out double originX, out double originY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setOrigin([In] double originX, [In] double originY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void initTransform();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void lastTransform();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void translateTransform([In] double deltaX, [In] double deltaY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void rotateTransform([In] double originX, [In] double originY, [In] double radiansCCW);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void scaleTransform([In] double originX, [In] double originY, [In] double scale);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void mirrorTransformXaxis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void mirrorTransformYaxis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void mirrorTransform([In] double x1, [In] double y1, [In] double x2, [In] double y2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void pasteClipboard([In] double pasteX, [In] double pasteY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getClipboardSizes(out int nCurves, out int nDims, out int nConstraints);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void generateClipboardFacets([In] int mode, [In][MarshalAs(UnmanagedType.Interface)] IAGMGE_Facets facets);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumClipboardPoints([In] int mode, out int numPoints);

        /// <summary>
        /// pt is a single double passed by address, so each call yields exactly one value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getClipboardPoint([In] int indx, out double pt);

        /// <summary>
        /// The nine-double array is blittable and is pinned during the call, so the native code
        /// fills the caller's array directly; it must have at least nine elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPasteMatrix([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] matrix);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void moveReplicate([In] int mode, [In] double pasteX, [In] double pasteY, out int nRemoved);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void adjustClipboardSelections([In] int mode, out int numRemoved, out int numCurves, out int numDimensions, out int numConstraints);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsMRSelectValid(out int mrValid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearClipboard();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDisplay([In] int disptype);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDisplay(out int disptype);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPlaneVisibility([In] int vis);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPlaneVisibility(out int vis);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFrozenBodyTransparency([In] int trans);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFrozenBodyTransparency(out int trans);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setJointDisplay([In] int showJoints);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getJointDisplay(out int showJoints);

        /// <summary>
        /// The int result is read from the native out-retval argument, not from the HRESULT, so a
        /// failure throws instead of returning a sentinel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetGeneralBodyDisplay();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetGeneralBodyDisplay([In] int flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetShareTopologyStatus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetShareTopologyStatus([In] int flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetShareTopologyFeatureListIndex();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ansAddSelectedRecord([In][MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo piTopo);

        /// <summary>
        /// pt is a three-element double array that is only read by native code. selInfo is copied
        /// by value, so changes made on the native side never reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ansAddSelectionRecord([In][MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo piTopo, [In] ansSelectionInfo selInfo, [In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pt);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ansAddMultiSelectedObjectEntity([In][MarshalAs(UnmanagedType.Interface)] IAGMGE_Object body, [In] ansSelectionInfo selInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getNumFeatures();

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getNumBodies();

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getNumBodyGroups();

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getNumInstances();

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getUniverseCount();

        /// <summary>
        /// The returned object is an RCW over an IDispatch pointer. It can be used late-bound or
        /// cast to a ComImport interface, which triggers a QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object getUniverse([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object getUniverseFromID([In] int uid);

        /// <summary>
        /// In a COM interface, bool marshals by default as a two-byte VARIANT_BOOL. Note that this
        /// lookup takes a uint, while getUniverseFromID takes an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool hasUniverse([In] uint uid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getLatticeCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object getLattice([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool hasLattice([In] uint uid);

        /// <summary>
        /// The struct is copied in, and the native result is copied back into the same caller
        /// variable, so the passed point is overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void snapToGrid([In][Out] ref idlDSGePoint2d snappt);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumActiveSketches(out int num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearTempItems();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTreeViewFlag(out int n);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTreeViewFlag([In] int m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteBody([MarshalAs(UnmanagedType.Interface)] IAnsBody pBody);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void deleteObject();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void deleteFeatures();

        /// <summary>
        /// ref, unlike out, makes the marshaler send the variable's current interface pointer in
        /// and also read the result back. C# also requires the variable to be assigned before the
        /// call, so callers typically start it at null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFPlane(uint i, [MarshalAs(UnmanagedType.Interface)] ref IAGMGE_FPlane ppPlane);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void set2DEdgeChange(int changeFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearFeaturePreview();

        /// <summary>
        /// As with getFPlane, ref sends the current value of ppFeature in as well. getBody below
        /// uses out, so its caller needs no initial value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFeature(uint id, [MarshalAs(UnmanagedType.IDispatch)] ref object ppFeature);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBody([In] uint id, [MarshalAs(UnmanagedType.IDispatch)] out object ppBody);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyGroup(uint id, [MarshalAs(UnmanagedType.IDispatch)] ref object ppBodyGroup);

        /// <summary>
        /// nSize travels both ways. pBodyList is a raw IntPtr, so the runtime neither interprets,
        /// copies nor frees the memory it addresses; reading and releasing it is the caller's job.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAllBodyGroups([In][Out] ref int nSize, out IntPtr pBodyList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getInstance(uint id, [MarshalAs(UnmanagedType.IDispatch)] ref object ppInstance);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void queryMultiBodyPartExistance(out int result);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumFPlanes(out uint n);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateAllDimText();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumFPlanesBeforeST(out uint n);

        /// <summary>
        /// planeCreated is copied in and the native value is copied back, so the caller sees the
        /// updated int after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void checkFaceForPlane([In][Out] ref int planeCreated);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getActivePlane([MarshalAs(UnmanagedType.Interface)] ref IAGMGE_FPlane ppPlane);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getActiveSketch([MarshalAs(UnmanagedType.Interface)] ref IAGMGE_FSketch ppSketch);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void addSketchHeaderMarkerUndoRecord();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDimDisplayMode([In] int dispMode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDimDisplayMode(out int dispMode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlightDimEdges([In] int seqNum);

        /// <summary>
        /// dimName is marshaled as a BSTR that exists only for the duration of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlightDimNameEdges([In][MarshalAs(UnmanagedType.BStr)] string dimName, [In] int selLoc);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlightConEdges([In] int seqNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlightEdge([In] int seqNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlightWireEdge([In] int seqNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlightSketch([In] int seqNum, [In] int mode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void showSpots([In] int isShowSpots);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlightSkinProfileByName([In][MarshalAs(UnmanagedType.BStr)] string feature, [In][MarshalAs(UnmanagedType.BStr)] string profile);

        /// <summary>
        /// Both structs are passed by reference, so native writes to idlp1 or idlp2 land directly
        /// in the caller's variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void transformLocalTo2dDatum(ref idlDatumPoint3dRep idlp1, ref idlDSGePoint2d idlp2, int err);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void delCurrentSpline();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoSuppression([In] int code);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EditFeatureSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateUnitFactors();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void modifyAxisExtents(double extent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDrawMode([In] int drawmode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int getDrawMode();

        /// <summary>
        /// The three floats are read from a pinned blittable array. The int result comes back
        /// through the retval argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int verifyPointInBoundingBox([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] point);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void computeBoundingBox();

        /// <summary>
        /// The native BSTR is converted to a managed string and then freed by the marshaler, so the
        /// caller owns only the managed copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string showDebugDetail();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string showAssemblyDetail();

        /// <summary>
        /// A native null pointer comes back as null. Otherwise the result is an RCW already typed
        /// to IAGMGE_Facets through QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Facets getFacets();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Facets getClipBoardFacets();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Topo GetRevolutionAxis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void floodSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void floodBlendSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void adjacentSelection([In] ansAdjacentType adtype);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void selectAll();

        /// <summary>
        /// name is passed by reference, so native code receives the address of that one sbyte. str
        /// is a caller-supplied buffer of at least 32 chars that native code fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPrefsRVStr([In] ref sbyte name, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 32)] char[] str);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetFaceBoundarySize();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Feature getFeatureFromEntity([In][MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo entity);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Object getObjectFromSeqNum([In] int seqNum);

        /// <summary>
        /// The argument crosses as an IDispatch pointer. For a managed object, the runtime supplies
        /// one through a COM-callable wrapper, and the native side can hold that reference after
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAddinManager([In][MarshalAs(UnmanagedType.IDispatch)] object piDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReleaseLic();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetWB([In][MarshalAs(UnmanagedType.IDispatch)] object piWB);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getFeatureID([In][MarshalAs(UnmanagedType.IDispatch)] object ppFeature);

        /// <summary>
        /// Like setAddinManager, this passes an IDispatch pointer rather than a typed interface, so
        /// any object exposing IDispatch is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setScript([In][MarshalAs(UnmanagedType.IDispatch)] object _BIDL_NAME_0000);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetVirtualTopoStatus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetVirtualTopoStatus([In] int flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetAllowPlaneDraw();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetAllowPlaneDraw([In] int flag);

        /// <summary>
        /// For one face tag, this reports the two counts that GetFaceFacetArraysIUO takes as
        /// inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFaceFacetCounts([In] ansGeomTag faceGeomTag, out int numFacets, out int numPoints);

        /// <summary>
        /// This method takes no face tag, so its arguments do not select which face it reads. The
        /// counts it expects are the ones GetFaceFacetCounts reports, and the caller must allocate
        /// index, points and normals in unmanaged memory sized from them. [Out] has no effect on a
        /// by-value IntPtr, so results arrive only through the memory the pointers address.
        /// EditorBrowsable hides the method from IntelliSense, but it remains callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetFaceFacetArraysIUO([In] int numFacets, [In] int numPoints, [Out] IntPtr index, [Out] IntPtr points, [Out] IntPtr normals);

        /// <summary>
        /// It takes no arguments and returns nothing, so its effect shows only through later facet
        /// queries on the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsureBodyFacets();

        /// <summary>
        /// The returned interface pointer is wrapped in an RCW typed to IAnsFeatureCreation, and a
        /// native null comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFeatureCreation GetFeatureCreator();
    }
}

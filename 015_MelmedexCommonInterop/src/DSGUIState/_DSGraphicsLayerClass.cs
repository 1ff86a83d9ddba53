/*
 * Wraps a COM coclass so managed code can create it with new and read or change display and
 * selection state through it. Creating an instance makes the runtime activate the COM class
 * registered under the GUID on the class. Every call on the resulting object is forwarded by the
 * runtime into that native object; none of it runs as managed code. Most members are parameterless
 * bool queries, three are parameterless void members, and one hands a caller-supplied object to
 * the native side as an IDispatch pointer. Late-bound callers identify members by their DispId
 * values, which fall into separate numeric blocks by topic.
 */
namespace Melmedex.Common.Interop.DSGUIState
{
/// <summary>
/// ClassInterfaceType.None stops the runtime from generating a class interface, so COM sees only
/// IDSGraphicsLayer. With ComImport, the Guid serves as the CLSID used at construction, and
/// FCanCreate marks the coclass as creatable in its type library. If no class is registered under
/// that GUID, construction throws a COMException instead of returning an object.
/// </summary>
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("34FFEA23-C6DD-4DB6-837E-A133C426A69E")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
public class _DSGraphicsLayerClass
    :  IDSGraphicsLayer
{
    /// <summary>
    /// Each member is extern with InternalCall, so it has no managed body and the runtime binds it
    /// to the matching IDSGraphicsLayer slot on the wrapped object. Names, return types and
    /// parameter lists must therefore stay identical to the interface declaration. DispId 1 is the
    /// number a late-bound IDispatch caller uses to reach this member.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    public extern virtual bool ViewingGeometry();

    /// <summary>
    /// ViewingWireFrame takes 5 and CanLookAtPick takes 6, leaving 2 to 4 unassigned. These numbers
    /// must match the native dispatch interface, so gaps are kept as they stand and not closed up.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(5)]
    public extern virtual bool ViewingWireFrame();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(6)]
    public extern virtual bool CanLookAtPick();
    /// <summary>
    /// DispIds 18 through 26 form one consecutive run of pick and select queries ending at
    /// IsBoxSelectMode. Each returns its own bool and nothing in this class makes them mutually
    /// exclusive, so a caller that needs the active mode has to test them one by one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(18)]
    public extern virtual bool IsSmartPickMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(19)]
    public extern virtual bool IsLabelPickMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(20)]
    public extern virtual bool IsBodyPickMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(21)]
    public extern virtual bool IsFacePickMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(22)]
    public extern virtual bool IsEdgePickMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(23)]
    public extern virtual bool IsVertexPickMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(24)]
    public extern virtual bool IsDirectionPickMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(25)]
    public extern virtual bool IsSingleSelectMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(26)]
    public extern virtual bool IsBoxSelectMode();
    /// <summary>
    /// The rotate, pan, zoom, zoom-box and picked-point queries continue at 30 to 34, after a gap
    /// at 27 to 29.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(30)]
    public extern virtual bool IsRotateMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(31)]
    public extern virtual bool IsPanMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(32)]
    public extern virtual bool IsZoomMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(33)]
    public extern virtual bool IsZoomBoxMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(34)]
    public extern virtual bool IsPickedPointMode();
    /// <summary>
    /// The three Do members at 100 to 102 take no arguments and return nothing, so a caller learns
    /// their effect only through a later query. Each Do member at 100+n pairs by name with the Is
    /// query at 103+n; for example, DoDrawBothFaceMode is 101 and IsDrawBothFaceMode is 104.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(100)]
    public extern virtual void DoDrawFrontFaceMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(101)]
    public extern virtual void DoDrawBothFaceMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(102)]
    public extern virtual void DoDrawAutoFaceMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(103)]
    public extern virtual bool IsDrawFrontFaceMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(104)]
    public extern virtual bool IsDrawBothFaceMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(105)]
    public extern virtual bool IsDrawAutoFaceMode();
    /// <summary>
    /// Result-view queries open a new block at 500, grouped in tens: 500 to 503, 510 to 513, 520 to
    /// 523, 530 to 532 plus 535, 540 to 541, and 550 to 553.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(500)]
    public extern virtual bool IsExteriorResultView();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(501)]
    public extern virtual bool IsIsoSurfacesResultView();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(502)]
    public extern virtual bool IsCappedIsoSurfacesResultView();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(503)]
    public extern virtual bool IsSlicePlanesResultView();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(510)]
    public extern virtual bool IsSmoothContoursResultView();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(511)]
    public extern virtual bool IsBandedContoursResultView();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(512)]
    public extern virtual bool IsIsoLinesResultView();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(513)]
    public extern virtual bool IsSolidFillResultView();
    /// <summary>
    /// The name must stay exactly as the IDSGraphicsLayer member is spelled, because the class
    /// implements that interface member implicitly by matching name and signature.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(520)]
    public extern virtual bool IsNoWireFrameResultViewResultView();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(521)]
    public extern virtual bool IsUndeformedWireFrameResultView();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(522)]
    public extern virtual bool IsElementsResultView();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(523)]
    public extern virtual bool IsUndeformedModelResultView();
    /// <summary>
    /// Slice-plane queries occupy 530 to 532, and IsProbeActive follows at 535 after a gap.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(530)]
    public extern virtual bool IsDefineSlicePlaneMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(531)]
    public extern virtual bool IsModifySlicePlaneMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(532)]
    public extern virtual bool CanModifySlicePlanes();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(535)]
    public extern virtual bool IsProbeActive();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(540)]
    public extern virtual bool IsMaxResultLabelVisible();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(541)]
    public extern virtual bool IsMinResultLabelVisible();
    /// <summary>
    /// IsAnimating and IsPaused are separate bool queries that this class does not tie together, so
    /// a caller must read both to tell running from paused.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(550)]
    public extern virtual bool IsAnimating();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(551)]
    public extern virtual bool IsPaused();
    /// <summary>
    /// The argument is marshaled In as an IDispatch pointer, so the native side receives a
    /// reference to the caller's object and the reference is not marshaled back. Native code can
    /// still call into the object through that pointer. A managed object passed here must be
    /// exposable to COM through IDispatch, and null goes through as a null pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(552)]
    public extern virtual void FillAnimationRange([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] System.Object pWBCustomRangeDisp);
    /// <summary>
    /// CanAnimate at 553 closes the animation block.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(553)]
    public extern virtual bool CanAnimate();
    /// <summary>
    /// The lower-case is prefix on these three members at 700 to 702 follows the interface's
    /// casing. C# matches interface members case-sensitively, so renaming them to Is would stop
    /// them implementing the interface.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(700)]
    public extern virtual bool isNormalImageResolution();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(701)]
    public extern virtual bool isEnhancedImageResolution();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(702)]
    public extern virtual bool isHighImageResolution();
    /// <summary>
    /// DispIds 715 to 717 carry three separate bool queries about unscoped bodies, and nothing in
    /// this class forces only one of them to report true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(715)]
    public extern virtual bool IsInvisibleModeForUnscopedBodies();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(716)]
    public extern virtual bool IsTranslucentModeForUnscopedBodies();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(717)]
    public extern virtual bool IsInvisibleModeForUnscopedBodiesAndDoubleMaxEntities();
    /// <summary>
    /// The last block starts at 901 and runs without gaps to 910, mixing pick, select and viewing
    /// queries such as ViewingMesh at 905.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(901)]
    public extern virtual bool IsPickGeometry();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(902)]
    public extern virtual bool IsPickMesh();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(903)]
    public extern virtual bool IsBoxVolumeSelectMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(904)]
    public extern virtual bool IsLassoSelectMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(905)]
    public extern virtual bool ViewingMesh();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(906)]
    public extern virtual bool IsLassoExteriorSelectMode();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(907)]
    public extern virtual bool IsEntityPicked();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(908)]
    public extern virtual bool IsPickMeshRegion();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(909)]
    public extern virtual bool IsEngineeringModel();
    /// <summary>
    /// At 910 this is the highest DispId here. Any added member needs a value unused by every
    /// identifier in this class, or dispatch by number would be ambiguous.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(910)]
    public extern virtual bool IsImportedObjectsPickMode();
}
}

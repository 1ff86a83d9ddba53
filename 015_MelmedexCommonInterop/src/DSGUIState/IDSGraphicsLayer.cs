#pragma warning disable

namespace Melmedex.Common.Interop.DSGUIState
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport makes the runtime bind to an existing COM type, so the Guid must equal the
    /// server's interface ID or casting a COM object to this interface fails. InterfaceIsDual puts
    /// the IUnknown and IDispatch slots first. Members are then called through vtable slots in
    /// declaration order, so inserting, removing or reordering members shifts every later slot and
    /// calls the wrong server method, whatever the DispIds say.
    /// </summary>
    [ComImport, Guid("8b3bc9ff-59b4-4d95-8d7a-6cc40b39dd91"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSGraphicsLayer
    {
        /// <summary>
        /// InternalCall with no body is the usual form for imported COM members. There is no
        /// PreserveSig, so the bool is the method's [out, retval] value, and a failing HRESULT
        /// surfaces as a thrown exception instead of false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool ViewingGeometry();
        /// <summary>
        /// DispIds are used only for late-bound IDispatch calls and must match the server's type
        /// library. They need not be consecutive, and the gaps, such as 1 then 5, are kept as they
        /// are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool ViewingWireFrame();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool CanLookAtPick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        bool IsSmartPickMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        bool IsLabelPickMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        bool IsBodyPickMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        bool IsFacePickMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        bool IsEdgePickMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        bool IsVertexPickMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        bool IsDirectionPickMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        bool IsSingleSelectMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        bool IsBoxSelectMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        bool IsRotateMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1f)]
        bool IsPanMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x20)]
        bool IsZoomMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x21)]
        bool IsZoomBoxMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x22)]
        bool IsPickedPointMode();
        /// <summary>
        /// These three void members return nothing and take no input, so callers can only see their
        /// effect through the matching query members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void DoDrawFrontFaceMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x65)]
        void DoDrawBothFaceMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x66)]
        void DoDrawAutoFaceMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x67)]
        bool IsDrawFrontFaceMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x68)]
        bool IsDrawBothFaceMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x69)]
        bool IsDrawAutoFaceMode();
        /// <summary>
        /// In this group the DispIds jump from 0x1f7 to 0x1fe and later from 0x201 to 520. Only the
        /// declared order matters for vtable calls, so the gaps must not be closed by renumbering.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(500)]
        bool IsExteriorResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1f5)]
        bool IsIsoSurfacesResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1f6)]
        bool IsCappedIsoSurfacesResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1f7)]
        bool IsSlicePlanesResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1fe)]
        bool IsSmoothContoursResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1ff)]
        bool IsBandedContoursResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x200)]
        bool IsIsoLinesResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x201)]
        bool IsSolidFillResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(520)]
        bool IsNoWireFrameResultViewResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x209)]
        bool IsUndeformedWireFrameResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x20a)]
        bool IsElementsResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x20b)]
        bool IsUndeformedModelResultView();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x212)]
        bool IsDefineSlicePlaneMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x213)]
        bool IsModifySlicePlaneMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x214)]
        bool CanModifySlicePlanes();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x217)]
        bool IsProbeActive();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(540)]
        bool IsMaxResultLabelVisible();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x21d)]
        bool IsMinResultLabelVisible();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(550)]
        bool IsAnimating();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x227)]
        bool IsPaused();
        /// <summary>
        /// The argument is marshaled in as an IDispatch pointer. The server therefore works with
        /// the caller's object itself through that interface, and an object that cannot supply
        /// IDispatch will fail to marshal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x228)]
        void FillAnimationRange([In, MarshalAs(UnmanagedType.IDispatch)] object pWBCustomRangeDisp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x229)]
        bool CanAnimate();
        /// <summary>
        /// These lowercase names are kept as declared. Renaming a member does not change its vtable
        /// slot or DispId, but it does change the name that late-bound callers look up through
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(700)]
        bool isNormalImageResolution();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2bd)]
        bool isEnhancedImageResolution();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2be)]
        bool isHighImageResolution();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2cb)]
        bool IsInvisibleModeForUnscopedBodies();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2cc)]
        bool IsTranslucentModeForUnscopedBodies();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2cd)]
        bool IsInvisibleModeForUnscopedBodiesAndDoubleMaxEntities();
        /// <summary>
        /// From here the DispIds resume at 0x385 after the 0x2cd block. New members appended after
        /// the last one keep existing slots intact.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x385)]
        bool IsPickGeometry();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x386)]
        bool IsPickMesh();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x387)]
        bool IsBoxVolumeSelectMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x388)]
        bool IsLassoSelectMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x389)]
        bool ViewingMesh();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x38a)]
        bool IsLassoExteriorSelectMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x38b)]
        bool IsEntityPicked();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x38c)]
        bool IsPickMeshRegion();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x38d)]
        bool IsEngineeringModel();
        /// <summary>
        /// As the last member, this holds the final vtable slot, so new members belong after it to
        /// avoid shifting earlier calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(910)]
        bool IsImportedObjectsPickMode();
    }
}

/*
 * Declares a COM dual interface that managed code uses to query a native object through a
 * runtime-callable wrapper. ToggleShowDetailedMeshButton returns nothing and every other member
 * returns bool. No member has a managed body: the runtime forwards each call to the COM object,
 * early-bound through the vtable or late-bound through IDispatch by DispId. The declaration keeps
 * no managed state and does not enforce any order of calls.
 */
namespace Melmedex.Common.Interop.DSGUIState
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// The Guid is the interface IID: casting a COM object to IDSMeshLayer makes the runtime call
    /// QueryInterface with it, and an object that does not expose this IID makes the cast throw
    /// InvalidCastException. InterfaceIsDual means both vtable and IDispatch calls are valid, so
    /// the IID, the method order and the DispIds must all agree with the native definition.
    /// </summary>
    [Guid("776ced8e-645d-476f-a079-bd1ded16ceb9"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IDSMeshLayer
    {
        /// <summary>
        /// For a ComImport interface the vtable slots follow declaration order, not DispId order.
        /// Inserting, removing or sorting members here shifts every later slot, so early-bound
        /// calls would land on the wrong native method. The bool result is marshalled as a
        /// VARIANT_BOOL return value, and a failing HRESULT is raised as an exception.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsMeshing();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsActiveObjectMeshing();
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshRelevance();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshRefinement();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshElementShape();
        /// <summary>
        /// DispIds mix hex and decimal for the same numbering: 0x11 is 17 and 0x12 is 18, following
        /// CanAddMeshElementShape at 15.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshMappedMeshing();
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshSize();
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPreviewMesh();
        /// <summary>
        /// CanGenerateMesh carries DispId 0x2b (43) but sits between 20 and 0x15 (21). Declaration
        /// order is the vtable order and must stay as written even though its DispId is out of
        /// sequence.
        /// </summary>
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanGenerateMesh();
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPreviewSurfaceMesh();
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPreviewSweepable();
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPreviewMappable();
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSuppressableMeshTreeItemActive();
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsActiveMeshTreeItemSuppressed();
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshMatchControl();
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshContactSize();
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddInflation();
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPreviewSrcTrg();
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInflateSelection();
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMergeControl();
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPreviewAutoInflation();
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAutoPinch();
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPreviewInflation();
        /// <summary>
        /// Decimal 40 equals 0x28, so the run continues from 0x27 above to 0x29 below.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanShowOverlappingNamedSelections();
        [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanViewPinchGeometrySelection();
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPreviewHoleRemovable();
        /// <summary>
        /// DispIds 11 through 13 appear after 0x2a (42). Only uniqueness and agreement with the
        /// native type matter for late binding, not position.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanStartRecording();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanStopRecording();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshWrap();
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshSharpAngle();
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanForceUpdateMeshState();
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsMeshingBlockedDueToModelAssembly();
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanShowDiagnosticsMenu();
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
        bool ShouldShowDetailedMesh();
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        bool ShouldHideDetailedMesh();
        /// <summary>
        /// A void member still maps to an HRESULT-returning native method, so a native failure
        /// reaches the caller as a COMException instead of being silently ignored.
        /// </summary>
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        void ToggleShowDetailedMeshButton();
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshFaceGroup();
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanShowProtected();
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanSuppressEdges();
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanUnsuppressEdges();
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanSuppressVertices();
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanUnsuppressVertices();
        /// <summary>
        /// Decimal 60 equals 0x3c, so this member falls between 0x3b and 0x3d.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        bool ShouldShowEnableDSMesherLogging();
        [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)]
        bool ShouldHideEnableDSMesherLogging();
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        bool ShouldShowEnableLogging();
        [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)]
        bool ShouldHideEnableLogging();
        [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanShowAutoSuppressedTopos();
        [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshCopy();
        [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanGenerateScaffold();
        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
        bool ShouldShowGenerateScaffold();
        [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanShowUnmeshedFaces();
        [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInitializeEngineeringModel();
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanConnectTopology();
        [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanConnectFreeTopology();
        [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddWeld();
        [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsScaffolding();
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactToolContactRegionDynamicMenu();
        [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanCreateMeshConnectionOrContactSizingFromContactDynamicMenu();
        [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanConnectSelected();
        [DispId(0x4d), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddRepairTopology();
        [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddMeshMappedMeshingScaffold();
        [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanHideAllOtherBodiesMeshControl();
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddGasketControl();
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDoPrimeMeshDiagnostic();
        [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanShowProtectedEntities();
        [DispId(0x53), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanShowUnprotectEntities();
        [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddSplitFaces();
        [DispId(0x55), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsEngineeringModelScope();
        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddConnect();
        [DispId(0x57), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddWeldGroup();
        [DispId(0x58), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAutoGenWeld();
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddSagControl();
        [DispId(0x5b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddWasherControl();
        [DispId(0x5c), MethodImpl(MethodImplOptions.InternalCall)]
        bool WeldGroupRegistryKeyOn();
        [DispId(0x5d), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDeactivateWeldWorksheetEntries();
        [DispId(0x5e), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPreviewWelds();
        [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanGenerateWeldIntersectionTag();
        /// <summary>
        /// DispId 0x60 is 96 and this member occupies the last vtable slot. A member added in
        /// managed code can only be appended after it, and then only if the native interface has
        /// the same slot.
        /// </summary>
        [DispId(0x60), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddStacker();
    }
}

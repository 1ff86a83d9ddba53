/*
 * Defines a managed class bound to a COM class, in which every method is a yes/no query except one
 * action, and the COM object supplies every answer. Creating an instance with new makes the
 * runtime create the COM object registered under the Guid. Each later call is then forwarded to
 * that object's implementation of the matching IDSMeshLayer member. The class keeps no fields, so
 * every result is fetched fresh on each call and nothing is cached between calls. Late-bound
 * IDispatch callers find each member by its DispId, so those numbers, not the declaration order,
 * must stay matched to the COM side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Melmedex.Common.Interop.DSGfx;

#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSGUIState
{
    /// <summary>
    /// ComImport ties the class to the COM class id in Guid, and construction throws a COMException
    /// if nothing is registered under that id. ClassInterfaceType.None means no class interface is
    /// generated, so COM-side callers reach these members only through IDSMeshLayer. FCanCreate
    /// marks the class as creatable.
    /// </summary>
    [ComImport()]
    [Guid("b6abaa77-3b9a-4577-8c8d-f3ea06d57d7b")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSMeshLayerClass : IDSMeshLayer
    {
        
        /// <summary>
        /// Like every method below, this extern InternalCall declaration has no managed body, and
        /// the runtime forwards the call to the COM object. A failure HRESULT comes back as a
        /// managed exception, so a false return is a real answer and not an error code. Numbering
        /// starts at 3 here because ids 1 and 2 are not used in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public extern virtual bool IsMeshing();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public extern virtual bool IsActiveObjectMeshing();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public extern virtual bool CanAddMeshRelevance();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public extern virtual bool CanAddMeshRefinement();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public extern virtual bool CanAddMeshElementShape();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public extern virtual bool CanAddMeshMappedMeshing();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public extern virtual bool CanAddMeshSize();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public extern virtual bool CanPreviewMesh();
        
        /// <summary>
        /// DispId 43 is declared here, between 20 and 21, because the ids follow no declaration
        /// order. Late-bound callers find the member by this number, so renumbering it would break
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public extern virtual bool CanGenerateMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public extern virtual bool CanPreviewSurfaceMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public extern virtual bool CanPreviewSweepable();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public extern virtual bool CanPreviewMappable();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public extern virtual bool IsSuppressableMeshTreeItemActive();
        
        /// <summary>
        /// This query and IsSuppressableMeshTreeItemActive (25) are two separate COM calls, and
        /// nothing makes the pair atomic. A caller that combines them reads the COM object at two
        /// moments, not one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public extern virtual bool IsActiveMeshTreeItemSuppressed();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public extern virtual bool CanAddMeshMatchControl();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public extern virtual bool CanAddMeshContactSize();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public extern virtual bool CanAddInflation();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public extern virtual bool CanPreviewSrcTrg();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public extern virtual bool CanInflateSelection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public extern virtual bool CanAddMergeControl();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public extern virtual bool CanPreviewAutoInflation();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public extern virtual bool CanAutoPinch();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public extern virtual bool CanPreviewInflation();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public extern virtual bool CanShowOverlappingNamedSelections();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public extern virtual bool CanViewPinchGeometrySelection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public extern virtual bool CanPreviewHoleRemovable();
        
        /// <summary>
        /// Ids 11 to 13 are declared here, after 42. A late-bound caller finds each member by its
        /// id, not by its position in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public extern virtual bool CanStartRecording();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public extern virtual bool CanStopRecording();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public extern virtual bool CanAddMeshWrap();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public extern virtual bool CanAddMeshSharpAngle();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public extern virtual bool CanForceUpdateMeshState();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public extern virtual bool IsMeshingBlockedDueToModelAssembly();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public extern virtual bool CanShowDiagnosticsMenu();
        
        /// <summary>
        /// This query and ShouldHideDetailedMesh (52) are answered by two separate COM calls, and
        /// nothing in this class ties their answers together. A caller should not assume that one
        /// is the negation of the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public extern virtual bool ShouldShowDetailedMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public extern virtual bool ShouldHideDetailedMesh();
        
        /// <summary>
        /// This is the only member in this class with no return value, so the call itself gives the
        /// caller nothing back. Any change it makes is held by the COM object, because this class
        /// has no fields to hold it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public extern virtual void ToggleShowDetailedMeshButton();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public extern virtual bool CanAddMeshFaceGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public extern virtual bool CanShowProtected();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public extern virtual bool CanSuppressEdges();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public extern virtual bool CanUnsuppressEdges();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public extern virtual bool CanSuppressVertices();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public extern virtual bool CanUnsuppressVertices();
        
        /// <summary>
        /// This follows the same pattern as the detailed-mesh pair: show (60) and hide (61) come
        /// from separate calls, and so do 62 and 63 below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public extern virtual bool ShouldShowEnableDSMesherLogging();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        public extern virtual bool ShouldHideEnableDSMesherLogging();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        public extern virtual bool ShouldShowEnableLogging();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public extern virtual bool ShouldHideEnableLogging();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        public extern virtual bool CanShowAutoSuppressedTopos();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public extern virtual bool CanAddMeshCopy();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        public extern virtual bool CanGenerateScaffold();
        
        /// <summary>
        /// This query (67) and CanGenerateScaffold (66) are separate ids and separate calls, and
        /// managed code derives neither answer from the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public extern virtual bool ShouldShowGenerateScaffold();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        public extern virtual bool CanShowUnmeshedFaces();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        public extern virtual bool CanInitializeEngineeringModel();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        public extern virtual bool CanConnectTopology();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        public extern virtual bool CanConnectFreeTopology();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        public extern virtual bool CanAddWeld();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public extern virtual bool IsScaffolding();
        
        /// <summary>
        /// Each of these queries is a full call into the COM object. A caller polling many of them
        /// pays one COM call per query, since nothing here stores earlier answers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        public extern virtual bool CanInsertContactToolContactRegionDynamicMenu();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public extern virtual bool CanCreateMeshConnectionOrContactSizingFromContactDynamicMenu();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        public extern virtual bool CanConnectSelected();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        public extern virtual bool CanAddRepairTopology();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        public extern virtual bool CanAddMeshMappedMeshingScaffold();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        public extern virtual bool CanHideAllOtherBodiesMeshControl();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public extern virtual bool CanAddGasketControl();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        public extern virtual bool CanDoPrimeMeshDiagnostic();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        public extern virtual bool CanShowProtectedEntities();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        public extern virtual bool CanShowUnprotectEntities();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        public extern virtual bool CanAddSplitFaces();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        public extern virtual bool IsEngineeringModelScope();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        public extern virtual bool CanAddConnect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        public extern virtual bool CanAddWeldGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        public extern virtual bool CanAutoGenWeld();
        
        /// <summary>
        /// DispId 89 is skipped between CanAutoGenWeld (88) and this method. Gaps in the numbering
        /// stay as they are, because each id must match the one the COM server assigns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        public extern virtual bool CanAddSagControl();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public extern virtual bool CanAddWasherControl();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public extern virtual bool WeldGroupRegistryKeyOn();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public extern virtual bool CanDeactivateWeldWorksheetEntries();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        public extern virtual bool CanPreviewWelds();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        public extern virtual bool CanGenerateWeldIntersectionTag();
        
        /// <summary>
        /// At 96 this is the highest id in the class. A member added after it needs the DispId the
        /// COM side gives it, not simply the next free number here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        public extern virtual bool CanAddStacker();
    }
}

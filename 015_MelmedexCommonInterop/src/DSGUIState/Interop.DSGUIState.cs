/*
 * Wraps a creatable COM class, whose CLSID is the Guid below, so managed code can construct it
 * with new and get back a runtime-callable wrapper around the COM object. Each member is a
 * parameterless extern method that returns bool. Each one implements a member of IDSGeometryLayer
 * and carries its own dispatch identifier, so a call is forwarded to the COM object and its answer
 * comes back as a managed bool. The class holds no fields and caches nothing, so every call asks
 * the COM object again. Nothing in this class requires the methods to be called in any order.
 */
namespace Melmedex.Common.Interop.DSGUIState {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface for this type.
    /// When the object is handed to COM, it is reached only through the interfaces it implements,
    /// here IDSGeometryLayer. A public member added to the class without a matching interface
    /// member would not be visible to COM callers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("0C285E88-C9AB-442e-B62B-4B7AD3DDE02B")]
    [ComImport()]
    public class _DSGeometryLayerClass : IDSGeometryLayer {
        
        /// <summary>
        /// InternalCall on an extern method tells the runtime to supply the body itself; for a
        /// ComImport class that body is a forwarding call into the COM object. Without this
        /// attribute, the extern method has no source of implementation, so it stays on every
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern bool CanAutoGenContact();
        
        /// <summary>
        /// A call made from a thread in a different COM apartment than the one that created the
        /// object goes through a proxy. Such calls cost more than same-apartment calls, and they
        /// only work if the server's interface can be marshaled across apartments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern bool CanInsertGeometry();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern bool CanUpdateGeometry();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern bool CanAutoGenJoint();
        
        /// <summary>
        /// The identifiers jump from 4 to 10 here. Dispatch identifiers need not be consecutive or
        /// follow the order of declaration; each one only has to be unique within the interface and
        /// equal to the server's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool ActiveBranchHasSolids();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern bool ActiveBranchHasSheets();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern bool ActiveBranchHasWires();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool ActiveBranchHasFluidBeams();
        
        /// <summary>
        /// DispId 18 lies between 13 and 20, and 14 through 17 and 19 are not used by any method in
        /// this class. A new member given one of those numbers is correct only if the COM server
        /// assigns that member the same identifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool IsAMBondConnectionTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern bool CanAddSurfaceContact();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern bool CanAddSpotWeld();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern bool CanAddJoint();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool CanAddEdgeContact();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool CanAddSymmetryRegion();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern bool CanAddSpring();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern bool CanAddBodyContact();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern bool CanAddAMBondConnection();
        
        /// <summary>
        /// None of these query methods takes another's result as input. As far as this class is
        /// concerned, any subset of them can be called in any order, and calling one has no effect
        /// on what this wrapper returns from the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern bool IsPartTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern bool IsActivePartTreeItemSuppressed();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern bool BranchHasSuppressedParts();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern bool BranchHasHiddenParts();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern bool BranchHasMultipleParts();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern bool IsActivePartTreeItemHidden();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern bool CanEditGeometryInAGP();
        
        /// <summary>
        /// This member and CanInsertVirtualCell_Toolbar are separate interface members with
        /// different identifiers, 45 and 88. Merging them, or giving one name the other's DispId,
        /// would change which COM method a late-bound call reaches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern bool CanInsertVirtualCell();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern bool CanInsertVTGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern bool CanInsertCoordinateSystem();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern bool CanCreateCoordinateSystem();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern bool CanCreateJointCoordinateSystem();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern bool CanInsertSymmetryGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern bool CanInsertContactGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern bool CanInsertRemotePointGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern bool CanInsertRemotePoint();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public virtual extern bool CanInsertSolutionCombination();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern bool CanInsertSolutionSteps();
        
        /// <summary>
        /// Before picking an identifier for a new member, check this list for a clash. Two members
        /// sharing one DispId would make IDispatch resolve both names to the same number, so one of
        /// the COM methods could no longer be reached late-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern bool IsSuppressableModelTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        public virtual extern bool IsActiveSuppressableModelTreeItemSuppressed();
        
        /// <summary>
        /// Unless the interface member is declared with PreserveSig, a failing HRESULT from the COM
        /// side reaches the caller as an exception, not as false. Code that treats false as
        /// unavailable still has to handle COMException around these calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        public virtual extern bool IsContactTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        public virtual extern bool IsContactTransparencyEnabled();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern bool IsContactRegionTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        public virtual extern bool CanDetermineContactInitialStatus();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        public virtual extern bool CanInsertContactTool();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern bool CanInsertPointMass();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        public virtual extern bool CanInsertContactInfoTool();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern bool IsResultTrackerTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        public virtual extern bool CanRenameResultByDefinition();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        public virtual extern bool CanRenameCommandSnippetByDefinition();
        
        /// <summary>
        /// Each call crosses into COM, and the class stores nothing between calls. A caller that
        /// checks many of these flags in a tight loop can cache the answers itself, but a cached
        /// value no longer matches once the COM object's state changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        public virtual extern bool CanAutoGenerateVirtualCells();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        public virtual extern bool CanRenameMeshControlByDefinition();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public virtual extern bool IsBodyDeclaredDeformable();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        public virtual extern bool IsBodyDeclaredRigid();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        public virtual extern bool IsPrototypeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        public virtual extern bool CanDeleteVCellAndDependents();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        public virtual extern bool CanSuppressVCellAndDependents();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        public virtual extern bool CanDeleteAllVCells();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        public virtual extern bool CanSuppressVCell();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        public virtual extern bool CanUnsuppressVCell();
        
        /// <summary>
        /// Identifier 88 is far from the 45 of its counterpart without the _Toolbar suffix. The
        /// distance between two identifiers says nothing about how the members relate; only the
        /// exact value decides which COM method is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        public virtual extern bool CanInsertVirtualCell_Toolbar();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        public virtual extern bool IsJointTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        public virtual extern bool CanAddSymmetryPeriodic();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern bool IsJointConditionTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern bool CanRelinkVT();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public virtual extern bool CanShowConnectionWindows();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        public virtual extern bool CanSyncWindows();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        public virtual extern bool CanDoRedundancyAnalysis();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        public virtual extern bool CanInsertConstructionGeometryGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        public virtual extern bool CanInsertPath();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        public virtual extern bool CanInsertBodyInteraction();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        public virtual extern bool CanExportPathPointsToTextFile();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern bool CanDisableFiltering();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern bool CanEnableFiltering();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern bool CanInsertSurface();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern bool CanRefreshMaterials();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        public virtual extern bool CanRefreshGeometry();
        
        /// <summary>
        /// Late-bound callers turn the member name into this number, 106. Renumbering it on only
        /// one side of the boundary sends their calls to a different COM method, or to none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern bool CanAddBeamConnection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        public virtual extern bool CanInsertMeshRenumberingControlGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern bool CanInsertMeshRenumberingControl();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern bool CanRenumberMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern bool IsPeriodicSymmetryRegionTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        public virtual extern bool CanInsertThermalPointMass();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        public virtual extern bool CanSnapPathEndsToMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        public virtual extern bool CanGenerateAllNamedSelections();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        public virtual extern bool CanGenerateNamedSelections();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        public virtual extern bool CanInsertVirtualSplitEdge();
        
        /// <summary>
        /// This _Toolbar member takes the identifier right after its counterpart at 115, unlike the
        /// 45 and 88 virtual-cell pair. Both spacings are valid, as long as each value matches what
        /// the server defines.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern bool CanInsertVirtualSplitEdge_Toolbar();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        public virtual extern bool CanAddVirtualBodyGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        public virtual extern bool CanAddVirtualBody();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        public virtual extern bool CanAddMeshConnection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern bool IsMeshConnectionTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        public virtual extern bool CanInsertDAAttribute();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        public virtual extern bool CanUpdateGeometryFromResultsFile();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        public virtual extern bool CanUpdateAssemblyFromResultsFile();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        public virtual extern bool CanDeleteVirtualSplitEdgeAndDependents();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        public virtual extern bool CanDeleteAllVirtualSplitEdges();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        public virtual extern bool CanSuppressVirtualSplitEdgeAndDependents();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        public virtual extern bool CanSuppressVirtualSplitEdge();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        public virtual extern bool CanUnsuppressVirtualSplitEdge();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        public virtual extern bool CanAddConnectionGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        public virtual extern bool CanInsertThickness();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        public virtual extern bool CanShowMissingTessellations();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        public virtual extern bool CanAddBeamEndRelease();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        public virtual extern bool CanMakeThicknessManual();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        public virtual extern bool CanDeleteAllVirtualEntities();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(135)]
        public virtual extern bool CanAddBearing();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        public virtual extern bool CanResetBodyColors();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        public virtual extern bool CanAutoGenerateVirtualCellsOnSelectEntities();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(138)]
        public virtual extern bool CanInsertExternalThickness();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(139)]
        public virtual extern bool CanInsertVirtualSplitFace();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(140)]
        public virtual extern bool CanInsertVirtualSplitFace_Toolbar();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(141)]
        public virtual extern bool CanDeleteVirtualSplitFaceAndDependents();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(142)]
        public virtual extern bool CanDeleteAllVirtualSplitFaces();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(143)]
        public virtual extern bool CanSuppressVirtualSplitFaceAndDependents();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(144)]
        public virtual extern bool CanSuppressVirtualSplitFace();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(145)]
        public virtual extern bool CanUnsuppressVirtualSplitFace();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(146)]
        public virtual extern bool CanImportExternalThicknessGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(147)]
        public virtual extern bool CanImportExternalThickness();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(148)]
        public virtual extern bool CanInsertVirtualHardVertex();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(149)]
        public virtual extern bool CanInsertVirtualHardVertex_Toolbar();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        public virtual extern bool CanDeleteVirtualHardVertexAndDependents();
        
        /// <summary>
        /// The singular Vertex here differs from the plural used by CanDeleteAllVirtualSplitEdges
        /// and CanDeleteAllVirtualSplitFaces. The spelling must stay as it is because it has to
        /// match the interface member exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        public virtual extern bool CanDeleteAllVirtualHardVertex();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(152)]
        public virtual extern bool CanSuppressVirtualHardVertexAndDependents();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(153)]
        public virtual extern bool CanSuppressVirtualHardVertex();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(154)]
        public virtual extern bool CanUnsuppressVirtualHardVertex();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        public virtual extern bool CanInsertFrictionalContact();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        public virtual extern bool CanInsertAdvancedContact();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(157)]
        public virtual extern bool CanAddFluidSurface();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(158)]
        public virtual extern bool CanDoModelTopology();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(159)]
        public virtual extern bool CanInsertFractureGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        public virtual extern bool CanInsertCrack();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        public virtual extern bool CanGenerateCrackMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(162)]
        public virtual extern bool IsBodySelectedVirtualBody();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(163)]
        public virtual extern bool CanCreateAlignedCoordinateSystem();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(164)]
        public virtual extern bool CanInsertPreMeshedOrArbitraryCrack();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(165)]
        public virtual extern bool CanInsertDelamination();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(166)]
        public virtual extern bool CanInsertDelaminationFromPreMeshedCrack();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(167)]
        public virtual extern bool CanJointsFlipReferenceMobile();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(168)]
        public virtual extern bool CanGenerateInterfaceDelamination();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(169)]
        public virtual extern bool CanInsertLayeredSection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(170)]
        public virtual extern bool CanInsertCondensedGeometry();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(171)]
        public virtual extern bool CanInsertCondensedPart();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(172)]
        public virtual extern bool CanCondenseGeometry();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(173)]
        public virtual extern bool CanInsertElementOrientation();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(174)]
        public virtual extern bool CanAddMeshConnectionsParent();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(175)]
        public virtual extern bool CanGenerateElementOrientation();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(176)]
        public virtual extern bool IsCondensedGeometryTransparencyEnabled();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(177)]
        public virtual extern bool CanAddMeshConnectionsGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(178)]
        public virtual extern bool CanAutoGenMeshConnections();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(179)]
        public virtual extern bool IsMeshConnectionsParentGroupItemTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(180)]
        public virtual extern bool IsMeshConnectionTransparencyEnabled();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(181)]
        public virtual extern bool CanAutoGenCondensedPart();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(182)]
        public virtual extern bool CanAutoDetectCondensedPartInterface();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(183)]
        public virtual extern bool CanGenerateAllMeshConnections();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(185)]
        public virtual extern bool CanClearMeshConnections();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(186)]
        public virtual extern bool CanInsertMeshEditGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(187)]
        public virtual extern bool CanInsertNodeMove();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(188)]
        public virtual extern bool CanUndoLastNodeMove();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(189)]
        public virtual extern bool CanDoLayeredSectionRegroupToDefault();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(190)]
        public virtual extern bool CanAddNodeMergeGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(191)]
        public virtual extern bool CanAddNodeMerge();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(192)]
        public virtual extern bool CanInsertDistributedMass();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(193)]
        public virtual extern bool CanRevertLastMeshConnection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(194)]
        public virtual extern bool CanImportExternalMetalFractionGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(195)]
        public virtual extern bool CanImportExternalMetalFraction();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(196)]
        public virtual extern bool CanInsertExternalMetalFraction();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(197)]
        public virtual extern bool CanInsertCompositeFailureCriteriaGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(198)]
        public virtual extern bool CanInsertCompositeFailureCriteria();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(199)]
        public virtual extern bool CanExpandCondensedParts();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(200)]
        public virtual extern bool CanAddSymmetryCyclic();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        public virtual extern bool CanInsertCondensedPartInformationTool();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(202)]
        public virtual extern bool CanAddContactMatchGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        public virtual extern bool CanAddContactMatch();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(204)]
        public virtual extern bool CanAddBodyToBodyBearing();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        public virtual extern bool CanAddSymmetryCyclicExternal();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        public virtual extern bool CanInsertExternalMaterialField();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(207)]
        public virtual extern bool CanImportExternalMaterialFieldGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(208)]
        public virtual extern bool CanImportExternalMaterialField();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(209)]
        public virtual extern bool CanInsertSolid();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        public virtual extern bool CanPromoteSolid();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        public virtual extern bool CanUpdateSolid();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        public virtual extern bool CanUpdateAllSolids();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(215)]
        public virtual extern bool CanInsertSurfaceCoating();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(216)]
        public virtual extern bool CanRemoveSolid();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(217)]
        public virtual extern bool IsPhysicsRegionTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(218)]
        public virtual extern bool CanInsertCrackGrowth();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(219)]
        public virtual extern bool CanInsertAMProcessSimulation();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(220)]
        public virtual extern bool CanDetectAMSupports();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(221)]
        public virtual extern bool CanInsertAMSupport();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(222)]
        public virtual extern bool CanInsertFatigueCombination();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(223)]
        public virtual extern bool CanGenerateAMSupportBodies();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(224)]
        public virtual extern bool CanHideSolidBodies();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(225)]
        public virtual extern bool CanHideSurfaceBodies();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(226)]
        public virtual extern bool CanHideWireBodies();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(227)]
        public virtual extern bool CanShowSolidBodies();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(228)]
        public virtual extern bool CanShowSurfaceBodies();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(229)]
        public virtual extern bool CanShowWireBodies();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(230)]
        public virtual extern bool CanInsertAMCartesianMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(231)]
        public virtual extern bool CanCreateAutomaticAMSupports();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(232)]
        public virtual extern bool CanInsertAMSupportGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(233)]
        public virtual extern bool CanHideAMGeneratedSupport();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(234)]
        public virtual extern bool IsAMGeneratedSupport();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(235)]
        public virtual extern bool CanInsertAMContactRegion();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(236)]
        public virtual extern bool CanInsertEngineeringConnection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(237)]
        public virtual extern bool CanInsertGeneralAxisymmetric();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(238)]
        public virtual extern bool CanGenerateEngineeringConnection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(239)]
        public virtual extern bool CanInsertStl();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(240)]
        public virtual extern bool CanEvaluateStl();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(241)]
        public virtual extern bool CanInsertEngineeringModel();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(242)]
        public virtual extern bool CanRelinkReferences();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(243)]
        public virtual extern bool CanRelinkReferencesForSelectedItems();
        
        /// <summary>
        /// Callers must use this shortened Engr spelling, which differs from
        /// CanInsertEngineeringModel at 241, because managed calls bind to the name exactly as the
        /// interface declares it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(244)]
        public virtual extern bool CanInsertEngrModel_Toolbar();
        
        /// <summary>
        /// C# is case-sensitive, so STL in this name and Stl in CanInsertStl and CanEvaluateStl are
        /// different spellings. Managed code must call each member with the exact case shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(245)]
        public virtual extern bool CanMeshSTLSupport();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(246)]
        public virtual extern bool CanInsertForceFrictionalContact();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(247)]
        public virtual extern bool CanInsertBondedContact();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(248)]
        public virtual extern bool CanInsertConstructionLine();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(250)]
        public virtual extern bool CanAddCrossSection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(251)]
        public virtual extern bool CanExportCondensedPart();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(252)]
        public virtual extern bool CanInsertImportedCondensedPart();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(253)]
        public virtual extern bool CanImportCondensedPart();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(254)]
        public virtual extern bool IsEngineeringModel();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        public virtual extern bool CanInsertNoSeparationContact();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(257)]
        public virtual extern bool CanInsertRoughContact();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(258)]
        public virtual extern bool CanAddPointOnCurveJoint();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(259)]
        public virtual extern bool CanCommitEngineeringModelMesh();
        
        /// <summary>
        /// Despite the ShouldShow prefix, this member is declared, called and marshaled exactly
        /// like the Can and Is members; the prefix makes no difference to how the call is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(260)]
        public virtual extern bool ShouldShowGenerateEngineeringModel();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(261)]
        public virtual extern bool ShouldShowApplyEngineeringModel();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(262)]
        public virtual extern bool CanInsertMeshExtrude();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(263)]
        public virtual extern bool CanGenerateMeshExtrudes();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(264)]
        public virtual extern bool CanClearMeshExtrudes();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(265)]
        public virtual extern bool CanInsertFeatureDetection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(266)]
        public virtual extern bool CanDetectFeatures();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(267)]
        public virtual extern bool CanImportExternalElementOrientation();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(268)]
        public virtual extern bool CanImportExternalElementOrientationGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(269)]
        public virtual extern bool CanInsertExternalElementOrientation();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(270)]
        public virtual extern bool CanRemovePartFromConstructionLine();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(271)]
        public virtual extern bool CanUpdatePartFromConstructionLine();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(272)]
        public virtual extern bool CanAddPartFromConstructionLine();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(273)]
        public virtual extern bool CanGenerateAllMeshEdits();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(274)]
        public virtual extern bool CanClearMeshEdits();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(275)]
        public virtual extern bool CanInsertSpotWeldGroup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(276)]
        public virtual extern bool CanInsertStage();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(277)]
        public virtual extern bool CanAddInterStage();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(278)]
        public virtual extern bool ShouldShowDeleteMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(279)]
        public virtual extern bool IsImportedObjectTreeItemActive();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(280)]
        public virtual extern bool CanFreezeMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(281)]
        public virtual extern bool CanUnfreezeMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(282)]
        public virtual extern bool CanFreezeMeshOnAllParts();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(283)]
        public virtual extern bool CanUnfreezeMeshOnAllParts();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(284)]
        public virtual extern bool CanRenameMaterialAssignmentByDefinition();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(285)]
        public virtual extern bool CanInsertScriptResult();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(286)]
        public virtual extern bool CanInsertDirectMorph();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(287)]
        public virtual extern bool CanGenerateDirectMorphs();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(288)]
        public virtual extern bool CanClearDirectMorphs();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(289)]
        public virtual extern bool CanGenerateExtraMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(290)]
        public virtual extern bool CanCleanExtraMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(291)]
        public virtual extern bool CanInsertConstructionPoint();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(292)]
        public virtual extern bool CanImportComponentsFromResultFile();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(293)]
        public virtual extern bool IsPrototypePullGenerated();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(294)]
        public virtual extern bool IsPrototypeMeshDependent();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(295)]
        public virtual extern bool CanSelectComponentElementClusters();
        
        /// <summary>
        /// The highest identifier in the class is 296. A member added after this one needs the
        /// identifier the server assigns it, which is not necessarily 297, since earlier numbers in
        /// this list were skipped as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(296)]
        public virtual extern bool CanInsertMeshPullCoating();
    }
}

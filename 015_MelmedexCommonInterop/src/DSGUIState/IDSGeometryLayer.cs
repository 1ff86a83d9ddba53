/*
 * Declares a dual COM interface through which managed code asks a native object a long run of
 * yes/no questions, each a parameterless method returning bool. Because the interface is
 * ComImport, no managed class implements it. A COM object obtained elsewhere is cast to it, the
 * runtime queries that object for the GUID below, and each call is forwarded to the native method.
 * The call goes through the vtable in declaration order or through IDispatch by DispId. No call
 * takes arguments, so each answer comes only from what the native object holds at the moment of
 * the call, and no state is kept on the managed side between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSGUIState
{
    /// <summary>
    /// ComImport tells the runtime that this interface's members have no managed bodies. Casting a
    /// runtime callable wrapper to this type makes the runtime call QueryInterface with the GUID
    /// declared here. If the native object does not answer for that GUID, the cast fails with
    /// InvalidCastException. Changing the GUID therefore breaks every cast to this interface, even
    /// if the method list still matches.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("107b8597-1015-48cd-a7f2-64cadffb8710")]
    public interface IDSGeometryLayer
    {
        /// <summary>
        /// InternalCall marks the body as supplied by the runtime rather than by managed code.
        /// PreserveSig is not set, so the native method is seen as returning an HRESULT with the
        /// bool as its out/retval parameter. A failing HRESULT surfaces as a thrown exception, not
        /// as false. Under COM marshalling, bool maps to VARIANT_BOOL by default. As the first
        /// declared member after the three IUnknown and four IDispatch slots, this method occupies
        /// vtable slot 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool CanAutoGenContact();

        /// <summary>
        /// Declared second, this method sits in vtable slot 8. Moving or inserting any member above
        /// another shifts the slots of everything after it. Callers bound to the vtable would then
        /// reach a different native method than the name says. Callers that bind late by DispId are
        /// not affected by reordering.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool CanInsertGeometry();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool CanUpdateGeometry();

        /// <summary>
        /// Fourth in declaration order, so vtable slot 10, with DispId 4. This is the last member
        /// whose DispId equals its position in the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool CanAutoGenJoint();

        /// <summary>
        /// DispIds 5 to 9 are not assigned in this interface, so this fifth member has vtable slot
        /// 11 but DispId 10. The two numbers are independent: the vtable index comes from position,
        /// and the DispId comes only from the attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool ActiveBranchHasSolids();

        /// <summary>
        /// This and its three neighbours are four separate queries, each a round trip to the native
        /// object. A caller that needs all four answers makes four calls. Nothing in this interface
        /// makes those answers a single consistent snapshot if the native state changes between the
        /// calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        bool ActiveBranchHasSheets();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        bool ActiveBranchHasWires();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool ActiveBranchHasFluidBeams();

        /// <summary>
        /// DispId jumps from 13 to 18 here; 14 to 17 are not assigned. The vtable slot still
        /// follows directly from the previous member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        bool IsAMBondConnectionTreeItemActive();

        /// <summary>
        /// The CanAdd queries from here run on contiguous DispIds 20 through 27, after 19, which is
        /// not assigned. Any new DispId must be unique within this interface. Reusing one of these
        /// values would send IDispatch calls for the new member to the existing method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        bool CanAddSurfaceContact();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        bool CanAddSpotWeld();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        bool CanAddJoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        bool CanAddEdgeContact();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        bool CanAddSymmetryRegion();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        bool CanAddSpring();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        bool CanAddBodyContact();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        bool CanAddAMBondConnection();

        /// <summary>
        /// DispIds 30 to 35 group queries about parts in the tree. Two of them concern the active
        /// part item: suppressed at 31 and hidden at 35. Those two are not adjacent, so neither
        /// DispId order nor declaration order follows name similarity.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        bool IsPartTreeItemActive();

        /// <summary>
        /// This is a separate native call from IsPartTreeItemActive. The interface does not require
        /// the caller to check that an active part item exists first. Whatever the native side
        /// returns when none is active reaches the caller unchanged as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        bool IsActivePartTreeItemSuppressed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        bool BranchHasSuppressedParts();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        bool BranchHasHiddenParts();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        bool BranchHasMultipleParts();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        bool IsActivePartTreeItemHidden();

        /// <summary>
        /// DispIds 36 to 39 are not assigned, so this member carries 40 while sitting only one
        /// vtable slot after the member with DispId 35.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        bool CanEditGeometryInAGP();

        /// <summary>
        /// 41 to 44 are not assigned here; declaration order keeps rising with DispId even across
        /// gaps, which is true throughout this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        bool CanInsertVirtualCell();

        /// <summary>
        /// DispIds 46 to 50 are not assigned. A late-bound caller that names this method gets
        /// DispId 51 from GetIDsOfNames, not a value computed from its position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        bool CanInsertVTGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        bool CanInsertCoordinateSystem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        bool CanCreateCoordinateSystem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        bool CanCreateJointCoordinateSystem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        bool CanInsertSymmetryGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        bool CanInsertContactGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        bool CanInsertRemotePointGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        bool CanInsertRemotePoint();

        /// <summary>
        /// DispId 59 is not assigned, so these two solution queries take 60 and 61.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        bool CanInsertSolutionCombination();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        bool CanInsertSolutionSteps();

        /// <summary>
        /// DispIds 62 to 64 are not assigned. This query and the next one form a pair about the
        /// active suppressable model item. The second is its own native method and takes no input
        /// from the first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        bool IsSuppressableModelTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        bool IsActiveSuppressableModelTreeItemSuppressed();

        /// <summary>
        /// DispId 67 is not assigned; 68 to 70 cover contact-related tree and display queries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        bool IsContactTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        bool IsContactTransparencyEnabled();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        bool IsContactRegionTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        bool CanDetermineContactInitialStatus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        bool CanInsertContactTool();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        bool CanInsertPointMass();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        bool CanInsertContactInfoTool();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        bool IsResultTrackerTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        bool CanRenameResultByDefinition();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        bool CanRenameCommandSnippetByDefinition();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        bool CanAutoGenerateVirtualCells();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        bool CanRenameMeshControlByDefinition();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        bool IsBodyDeclaredDeformable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        bool IsBodyDeclaredRigid();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        bool IsPrototypeItemActive();

        /// <summary>
        /// DispIds 83 to 87 form a family of delete and suppress queries on VCells. The same
        /// five-query pattern appears again for virtual split edges, split faces and hard vertices.
        /// Each family is a separate block of native methods, and none of them shares a call with
        /// another.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        bool CanDeleteVCellAndDependents();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        bool CanSuppressVCellAndDependents();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        bool CanDeleteAllVCells();

        /// <summary>
        /// This suppress query and the unsuppress query that follows are independent. As far as
        /// this interface shows, both may return true or both false for the same state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        bool CanSuppressVCell();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        bool CanUnsuppressVCell();

        /// <summary>
        /// The _Toolbar variant is a different native method from CanInsertVirtualCell at DispId
        /// 45, with its own DispId 88 and vtable slot. The interface does not tie its result to the
        /// other's. A menu entry and a toolbar button that both need the answer must call the
        /// member that matches them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        bool CanInsertVirtualCell_Toolbar();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        bool IsJointTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        bool CanAddSymmetryPeriodic();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        bool IsJointConditionTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        bool CanRelinkVT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        bool CanShowConnectionWindows();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        bool CanSyncWindows();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        bool CanDoRedundancyAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        bool CanInsertConstructionGeometryGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        bool CanInsertPath();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        bool CanInsertBodyInteraction();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        bool CanExportPathPointsToTextFile();

        /// <summary>
        /// This and CanEnableFiltering are two queries rather than one value and its negation. A
        /// caller that needs both answers must make both calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        bool CanDisableFiltering();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        bool CanEnableFiltering();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        bool CanInsertSurface();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        bool CanRefreshMaterials();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        bool CanRefreshGeometry();

        /// <summary>
        /// DispId 105 is not assigned, so this member follows 104 directly in the vtable but skips
        /// one DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        bool CanAddBeamConnection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        bool CanInsertMeshRenumberingControlGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        bool CanInsertMeshRenumberingControl();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        bool CanRenumberMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        bool IsPeriodicSymmetryRegionTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        bool CanInsertThermalPointMass();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        bool CanSnapPathEndsToMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        bool CanGenerateAllNamedSelections();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        bool CanGenerateNamedSelections();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        bool CanInsertVirtualSplitEdge();

        /// <summary>
        /// Unlike the virtual cell pair, this _Toolbar variant takes the DispId right after its
        /// non-toolbar counterpart, 116 following 115.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        bool CanInsertVirtualSplitEdge_Toolbar();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        bool CanAddVirtualBodyGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        bool CanAddVirtualBody();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        bool CanAddMeshConnection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        bool IsMeshConnectionTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        bool CanInsertDAAttribute();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        bool CanUpdateGeometryFromResultsFile();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        bool CanUpdateAssemblyFromResultsFile();

        /// <summary>
        /// DispIds 124 to 128 repeat for virtual split edges the delete, delete-all,
        /// suppress-with-dependents, suppress and unsuppress pattern seen at 83 to 87 for VCells.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        bool CanDeleteVirtualSplitEdgeAndDependents();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        bool CanDeleteAllVirtualSplitEdges();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        bool CanSuppressVirtualSplitEdgeAndDependents();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        bool CanSuppressVirtualSplitEdge();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        bool CanUnsuppressVirtualSplitEdge();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        bool CanAddConnectionGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        bool CanInsertThickness();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        bool CanShowMissingTessellations();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        bool CanAddBeamEndRelease();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        bool CanMakeThicknessManual();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        bool CanDeleteAllVirtualEntities();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(135)]
        bool CanAddBearing();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        bool CanResetBodyColors();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        bool CanAutoGenerateVirtualCellsOnSelectEntities();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(138)]
        bool CanInsertExternalThickness();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(139)]
        bool CanInsertVirtualSplitFace();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(140)]
        bool CanInsertVirtualSplitFace_Toolbar();

        /// <summary>
        /// DispIds 141 to 145 apply the same five-query pattern to virtual split faces, after the
        /// insert and _Toolbar insert queries at 139 and 140.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(141)]
        bool CanDeleteVirtualSplitFaceAndDependents();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(142)]
        bool CanDeleteAllVirtualSplitFaces();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(143)]
        bool CanSuppressVirtualSplitFaceAndDependents();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(144)]
        bool CanSuppressVirtualSplitFace();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(145)]
        bool CanUnsuppressVirtualSplitFace();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(146)]
        bool CanImportExternalThicknessGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(147)]
        bool CanImportExternalThickness();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(148)]
        bool CanInsertVirtualHardVertex();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(149)]
        bool CanInsertVirtualHardVertex_Toolbar();

        /// <summary>
        /// DispIds 150 to 154 repeat the pattern once more for virtual hard vertices, following the
        /// insert pair at 148 and 149. That makes four parallel families of five in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        bool CanDeleteVirtualHardVertexAndDependents();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        bool CanDeleteAllVirtualHardVertex();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(152)]
        bool CanSuppressVirtualHardVertexAndDependents();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(153)]
        bool CanSuppressVirtualHardVertex();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(154)]
        bool CanUnsuppressVirtualHardVertex();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        bool CanInsertFrictionalContact();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        bool CanInsertAdvancedContact();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(157)]
        bool CanAddFluidSurface();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(158)]
        bool CanDoModelTopology();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(159)]
        bool CanInsertFractureGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        bool CanInsertCrack();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        bool CanGenerateCrackMesh();

        /// <summary>
        /// Unlike most members, this query reports a property of a selected body rather than
        /// whether an action is allowed. It uses the same parameterless bool signature and
        /// marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(162)]
        bool IsBodySelectedVirtualBody();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(163)]
        bool CanCreateAlignedCoordinateSystem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(164)]
        bool CanInsertPreMeshedOrArbitraryCrack();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(165)]
        bool CanInsertDelamination();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(166)]
        bool CanInsertDelaminationFromPreMeshedCrack();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(167)]
        bool CanJointsFlipReferenceMobile();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(168)]
        bool CanGenerateInterfaceDelamination();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(169)]
        bool CanInsertLayeredSection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(170)]
        bool CanInsertCondensedGeometry();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(171)]
        bool CanInsertCondensedPart();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(172)]
        bool CanCondenseGeometry();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(173)]
        bool CanInsertElementOrientation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(174)]
        bool CanAddMeshConnectionsParent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(175)]
        bool CanGenerateElementOrientation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(176)]
        bool IsCondensedGeometryTransparencyEnabled();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(177)]
        bool CanAddMeshConnectionsGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(178)]
        bool CanAutoGenMeshConnections();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(179)]
        bool IsMeshConnectionsParentGroupItemTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(180)]
        bool IsMeshConnectionTransparencyEnabled();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(181)]
        bool CanAutoGenCondensedPart();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(182)]
        bool CanAutoDetectCondensedPartInterface();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(183)]
        bool CanGenerateAllMeshConnections();

        /// <summary>
        /// DispId 184 is not assigned; this member carries 185 while following 183 directly in the
        /// vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(185)]
        bool CanClearMeshConnections();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(186)]
        bool CanInsertMeshEditGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(187)]
        bool CanInsertNodeMove();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(188)]
        bool CanUndoLastNodeMove();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(189)]
        bool CanDoLayeredSectionRegroupToDefault();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(190)]
        bool CanAddNodeMergeGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(191)]
        bool CanAddNodeMerge();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(192)]
        bool CanInsertDistributedMass();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(193)]
        bool CanRevertLastMeshConnection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(194)]
        bool CanImportExternalMetalFractionGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(195)]
        bool CanImportExternalMetalFraction();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(196)]
        bool CanInsertExternalMetalFraction();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(197)]
        bool CanInsertCompositeFailureCriteriaGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(198)]
        bool CanInsertCompositeFailureCriteria();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(199)]
        bool CanExpandCondensedParts();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(200)]
        bool CanAddSymmetryCyclic();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        bool CanInsertCondensedPartInformationTool();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(202)]
        bool CanAddContactMatchGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        bool CanAddContactMatch();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(204)]
        bool CanAddBodyToBodyBearing();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        bool CanAddSymmetryCyclicExternal();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        bool CanInsertExternalMaterialField();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(207)]
        bool CanImportExternalMaterialFieldGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(208)]
        bool CanImportExternalMaterialField();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(209)]
        bool CanInsertSolid();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        bool CanPromoteSolid();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        bool CanUpdateSolid();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        bool CanUpdateAllSolids();

        /// <summary>
        /// DispIds 213 and 214 are not assigned, so this member follows the solid update queries at
        /// 211 and 212 with DispId 215.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(215)]
        bool CanInsertSurfaceCoating();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(216)]
        bool CanRemoveSolid();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(217)]
        bool IsPhysicsRegionTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(218)]
        bool CanInsertCrackGrowth();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(219)]
        bool CanInsertAMProcessSimulation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(220)]
        bool CanDetectAMSupports();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(221)]
        bool CanInsertAMSupport();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(222)]
        bool CanInsertFatigueCombination();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(223)]
        bool CanGenerateAMSupportBodies();

        /// <summary>
        /// DispIds 224 to 229 list three hide queries (solid, surface, wire) followed by three show
        /// queries in the same body order. These are six independent native calls. A toggle that
        /// needs both the hide and show answers for one body type makes two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(224)]
        bool CanHideSolidBodies();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(225)]
        bool CanHideSurfaceBodies();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(226)]
        bool CanHideWireBodies();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(227)]
        bool CanShowSolidBodies();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(228)]
        bool CanShowSurfaceBodies();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(229)]
        bool CanShowWireBodies();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(230)]
        bool CanInsertAMCartesianMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(231)]
        bool CanCreateAutomaticAMSupports();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(232)]
        bool CanInsertAMSupportGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(233)]
        bool CanHideAMGeneratedSupport();

        /// <summary>
        /// This query takes no argument naming a support. Whatever item it reports on is chosen on
        /// the native side from its own current state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(234)]
        bool IsAMGeneratedSupport();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(235)]
        bool CanInsertAMContactRegion();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(236)]
        bool CanInsertEngineeringConnection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(237)]
        bool CanInsertGeneralAxisymmetric();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(238)]
        bool CanGenerateEngineeringConnection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(239)]
        bool CanInsertStl();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(240)]
        bool CanEvaluateStl();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(241)]
        bool CanInsertEngineeringModel();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(242)]
        bool CanRelinkReferences();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(243)]
        bool CanRelinkReferencesForSelectedItems();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(244)]
        bool CanInsertEngrModel_Toolbar();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(245)]
        bool CanMeshSTLSupport();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(246)]
        bool CanInsertForceFrictionalContact();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(247)]
        bool CanInsertBondedContact();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(248)]
        bool CanInsertConstructionLine();

        /// <summary>
        /// DispId 249 is not assigned between the construction line query at 248 and this one at
        /// 250.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(250)]
        bool CanAddCrossSection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(251)]
        bool CanExportCondensedPart();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(252)]
        bool CanInsertImportedCondensedPart();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(253)]
        bool CanImportCondensedPart();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(254)]
        bool IsEngineeringModel();

        /// <summary>
        /// DispId 255 is not assigned; this member and the next continue the contact insert queries
        /// at 256 and 257.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        bool CanInsertNoSeparationContact();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(257)]
        bool CanInsertRoughContact();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(258)]
        bool CanAddPointOnCurveJoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(259)]
        bool CanCommitEngineeringModelMesh();

        /// <summary>
        /// The ShouldShow prefix does not change the contract here. The method has the same
        /// parameterless bool signature, marshalling and exception behaviour as the Can and Is
        /// queries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(260)]
        bool ShouldShowGenerateEngineeringModel();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(261)]
        bool ShouldShowApplyEngineeringModel();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(262)]
        bool CanInsertMeshExtrude();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(263)]
        bool CanGenerateMeshExtrudes();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(264)]
        bool CanClearMeshExtrudes();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(265)]
        bool CanInsertFeatureDetection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(266)]
        bool CanDetectFeatures();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(267)]
        bool CanImportExternalElementOrientation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(268)]
        bool CanImportExternalElementOrientationGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(269)]
        bool CanInsertExternalElementOrientation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(270)]
        bool CanRemovePartFromConstructionLine();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(271)]
        bool CanUpdatePartFromConstructionLine();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(272)]
        bool CanAddPartFromConstructionLine();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(273)]
        bool CanGenerateAllMeshEdits();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(274)]
        bool CanClearMeshEdits();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(275)]
        bool CanInsertSpotWeldGroup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(276)]
        bool CanInsertStage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(277)]
        bool CanAddInterStage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(278)]
        bool ShouldShowDeleteMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(279)]
        bool IsImportedObjectTreeItemActive();

        /// <summary>
        /// DispIds 280 to 283 form two freeze/unfreeze pairs: one for a single mesh and one over
        /// all parts. Each of the four is queried separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(280)]
        bool CanFreezeMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(281)]
        bool CanUnfreezeMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(282)]
        bool CanFreezeMeshOnAllParts();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(283)]
        bool CanUnfreezeMeshOnAllParts();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(284)]
        bool CanRenameMaterialAssignmentByDefinition();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(285)]
        bool CanInsertScriptResult();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(286)]
        bool CanInsertDirectMorph();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(287)]
        bool CanGenerateDirectMorphs();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(288)]
        bool CanClearDirectMorphs();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(289)]
        bool CanGenerateExtraMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(290)]
        bool CanCleanExtraMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(291)]
        bool CanInsertConstructionPoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(292)]
        bool CanImportComponentsFromResultFile();

        /// <summary>
        /// This query and the next both report on a prototype item. They are independent native
        /// calls with consecutive DispIds 293 and 294.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(293)]
        bool IsPrototypePullGenerated();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(294)]
        bool IsPrototypeMeshDependent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(295)]
        bool CanSelectComponentElementClusters();

        /// <summary>
        /// The last declared member, with the highest DispId, 296. Appending a new member below it
        /// leaves every existing vtable slot in place. Any DispId above 296, or one inside an
        /// unassigned gap, is unused within this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(296)]
        bool CanInsertMeshPullCoating();
    }
}

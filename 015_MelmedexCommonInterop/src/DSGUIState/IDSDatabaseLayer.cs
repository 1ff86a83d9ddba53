/*
 * Declares a dual COM interface of yes/no queries that the runtime forwards to an unmanaged
 * object, with no managed code implementing them. A caller gets an instance by casting a COM
 * object, then asks each question with its own call, and nothing is stored on the managed side
 * between calls. Each member returns a bool, and all but one take no arguments. Early-bound calls
 * reach members by declaration order and late-bound ones by dispatch id, so both must stay fixed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSGUIState;

/// <summary>
/// The Guid is the interface id the runtime asks the unmanaged object for when code casts a COM
/// object to this type; an object that does not answer to it makes the cast throw
/// InvalidCastException.
/// </summary>
[Guid("b92443d1-3963-4774-8ae3-1695729d2d4f")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDSDatabaseLayer
{
    /// <summary>
    /// In the vtable a dual interface first carries the three IUnknown and four IDispatch entries,
    /// so this first declared member sits at slot index 7, the next at 8, and so on; reordering or
    /// inserting members shifts every later slot and sends early-bound calls to the wrong method.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanModifyDatabase();

    /// <summary>
    /// Dispatch ids need not match slot order or run without gaps: this member is slot 8 but
    /// dispatch id 4, and late-bound callers find it by the 4, so changing the number breaks them
    /// even though vtable calls keep working.
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool ActiveObjectLocked();

    /// <summary>
    /// Each bool result is marshaled as a COM VARIANT_BOOL taken from the method's out-value, while
    /// a failing HRESULT from the unmanaged call is thrown as an exception instead, so false means
    /// the call succeeded and answered no.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool DocumentBusy();

    /// <summary>
    /// Every member also carries MethodImplOptions.InternalCall, marking it as having no managed
    /// body; the runtime supplies the stub that makes the COM call, so there is nothing here to
    /// step into or alter.
    /// </summary>
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDuplicate();

    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanCut();

    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanCopy();

    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanPaste();

    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDelete();

    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanCleanDSDB();

    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool ShouldHideInsertMenu();

    [DispId(20)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertModel();

    [DispId(23)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertOutlineBranch();

    [DispId(24)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertFigure();

    [DispId(25)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertComment();

    [DispId(26)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDoImageCapture();

    [DispId(27)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddComponent();

    [DispId(28)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDropSelectionList();

    [DispId(29)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanActivateSelection();

    [DispId(30)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddComponentFromBodiesSelectedInTree();

    [DispId(31)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertImage();

    [DispId(32)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanExportAnimationFile();

    /// <summary>
    /// Dispatch ids jump here from 32 to 40 and then to 50; no member holds the numbers in between,
    /// and they have no bearing on vtable slots, which follow declaration order alone.
    /// </summary>
    [DispId(40)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsEngineeringDataItem();

    [DispId(50)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsEngineeringDataActive();

    [DispId(51)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertMaterial();

    [DispId(52)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertConvection();

    [DispId(53)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertFatigueCurve();

    [DispId(55)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDisplayDEDropdown();

    /// <summary>
    /// The only member with an argument: the string is copied into a BSTR for the duration of the
    /// call and freed afterwards, and a null string reaches the unmanaged side as a null BSTR
    /// rather than an empty one.
    /// </summary>
    [DispId(56)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsAppletInstalled([In][MarshalAs(UnmanagedType.BStr)] string bsAppName);

    [DispId(70)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsVectorResult();

    /// <summary>
    /// The CurrentUnits queries are separate calls spread over dispatch ids 100 to 104, 106, 131,
    /// 132 and 188; nothing in the interface ties their answers together, so a caller looking for
    /// one match has to ask each in turn.
    /// </summary>
    [DispId(100)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CurrentUnitsMKS();

    [DispId(101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CurrentUnitsCGS();

    [DispId(102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CurrentUnitsNMM();

    [DispId(103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CurrentUnitsBFT();

    [DispId(104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CurrentUnitsBIN();

    [DispId(105)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanExportTree();

    [DispId(106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CurrentUnitsUMKS();

    [DispId(107)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewMechanicalAnalysis();

    [DispId(108)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewThermalAnalysis();

    [DispId(109)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewElectromagneticAnalysis();

    [DispId(110)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDisplayNameSelectionMenuItems();

    [DispId(111)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertChart();

    [DispId(113)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertStaticFigure();

    [DispId(114)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewThermalTransientAnalysis();

    [DispId(115)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewMechanicalTransientAnalysis();

    [DispId(116)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewMechanicalRigidTransientAnalysis();

    [DispId(117)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewMechanicalSpectrumAnalysis();

    [DispId(118)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewMechanicalHarmonicAnalysis();

    /// <summary>
    /// The Is...Allowed queries at ids 119 to 127 sit apart from the CanInsertNew... queries at 108
    /// to 118; each is an independent call, and the interface links no answer to any other.
    /// </summary>
    [DispId(119)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsFatigueAllowed();

    [DispId(120)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsThermalAllowed();

    [DispId(121)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsThermalTransientAllowed();

    [DispId(122)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsMechanicalAllowed();

    [DispId(123)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsMechanicalTransientAllowed();

    [DispId(124)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsMechanicalRigidTransientAllowed();

    [DispId(125)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsMechanicalHarmonicAllowed();

    [DispId(126)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsElectromagneticAllowed();

    [DispId(127)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsMechanicalSpectrumAllowed();

    [DispId(128)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanSaveWithConfigureButton();

    [DispId(129)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanMergeNamedSelections();

    [DispId(130)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool MoreThanOneModelActive();

    [DispId(131)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CurrentUnitsNMMton();

    [DispId(132)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CurrentUnitsNMMdat();

    [DispId(133)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDuplicateWithoutResults();

    [DispId(134)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewElectricAnalysis();

    [DispId(135)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewMechanicalResponseSpectrumAnalysis();

    [DispId(136)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsMechanicalResponseSpectrumAllowed();

    [DispId(137)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanMakeRemotePointGlobal();

    /// <summary>
    /// Manual and automatic mode are asked through two separate members, ids 138 and 139, and each
    /// returns its own answer with no check here against the other.
    /// </summary>
    [DispId(138)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanStateEngineManualMode();

    [DispId(139)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanStateEngineAutomaticMode();

    [DispId(140)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewMechanicalExplicitAnalysis();

    [DispId(141)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanCopyToClipboard();

    [DispId(142)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanPasteFromClipboard();

    [DispId(143)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanFindObjectInTree();

    /// <summary>
    /// DocumentBusyForExit has its own slot and dispatch id, distinct from DocumentBusy at id 5;
    /// calling one never consults the other on the managed side.
    /// </summary>
    [DispId(144)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool DocumentBusyForExit();

    [DispId(145)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddComponentAndHideFaces();

    [DispId(146)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddPathProbeLabels();

    [DispId(147)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddEmptyComponent();

    [DispId(148)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDeleteRestartPoints();

    [DispId(149)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanImportObjectLinkMap();

    [DispId(150)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsVisibleTemperatureUnits();

    [DispId(151)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsVisualizeThicknessPossible();

    [DispId(152)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanExportDataASM();

    [DispId(153)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanPromoteToNamedSelection();

    [DispId(154)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddTreeGroupingFolder();

    [DispId(155)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanRemoveTreeGroupingFolder();

    [DispId(156)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDeleteGroupAndChildren();

    /// <summary>
    /// ActiveObjectLocked2 is its own member with id 157 and its own slot, not an overload of
    /// ActiveObjectLocked; COM interfaces carry no overloading, so the suffix is what keeps the two
    /// names distinct for late binding by name.
    /// </summary>
    [DispId(157)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool ActiveObjectLocked2();

    [DispId(158)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsReadOnlyForModelAssembly();

    [DispId(159)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanKeepObjectDeleteChildren();

    [DispId(160)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddElementFromNDFile();

    [DispId(161)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddSharedNodesNamedSelection();

    [DispId(162)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanRepairOverlappingNamedSelections();

    [DispId(163)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanGenerateSelectedMeshConnections();

    [DispId(164)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddFromCDBFile();

    [DispId(165)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool ShouldHideConvertMenu();

    [DispId(166)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanSwitchScopingToGeometrySelection();

    [DispId(167)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanExportToCDBFile();

    [DispId(168)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewMechanicalStaticAnalysis();

    [DispId(169)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertMaterialPlot();

    [DispId(170)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertMaterialPlotFromBodiesSelectedInTree();

    [DispId(171)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanCleanMaterialPlot();

    [DispId(172)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanGenerateMaterialPlot();

    [DispId(173)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertMaterialAssignment();

    [DispId(174)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertMaterialAssignmentFromItemsSelectedInTree();

    [DispId(175)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsMaterialAssignmentTreeItemActive();

    [DispId(176)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanCreateNamedSelectionForAMGeneratedSupportBody();

    [DispId(177)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewAcousticAnalysis();

    [DispId(178)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewTopologyAnalysis();

    [DispId(179)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddPartTransform();

    [DispId(180)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanTransformGeometry();

    [DispId(181)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddPartTransformFromSelectedItems();

    [DispId(182)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanAddMaterialCombFromMaterials();

    [DispId(183)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewCoupledMechanicalStaticAnalysis();

    [DispId(184)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewCoupledMechanicalTransientAnalysis();

    [DispId(185)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewCoupledFieldHarmonicAnalysis();

    [DispId(186)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewLSDynaAnalysis();

    [DispId(187)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanShowWorksheetTraceMaterialFlyout();

    [DispId(188)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CurrentUnitsKNMS();

    [DispId(189)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewCoupledFieldModalAnalysis();

    [DispId(190)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanMakeCoordinateSystemGlobal();

    [DispId(191)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInsertNewMechanicalSubstructureAnalysis();

    [DispId(192)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanShowInsertMenuSubstructure();

    /// <summary>
    /// This is the last vtable slot; a member added after it takes the next slot and leaves
    /// existing early-bound callers working, while one added anywhere above shifts all that follow.
    /// </summary>
    [DispId(193)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool ActiveObjectsUnderSameConfiguration();
}

/*
 * Wraps a creatable COM class so managed code can ask a native object a long series of yes-or-no
 * questions about what the current document, tree and selection allow. Constructing the class asks
 * COM to create the object from the class GUID. The runtime then routes each extern method to the
 * matching member of that native object through IDSDatabaseLayer. Every member returns bool, and
 * only IsAppletInstalled takes an argument. No managed state is kept, so each answer comes fresh
 * from the native side on every call.
 */
namespace Melmedex.Common.Interop.DSGUIState
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with Guid makes that GUID the class identifier, so `new _DSDatabaseLayerClass()`
    /// becomes a COM activation and throws a COMException when no such class is registered.
    /// ClassInterfaceType.None means no class interface is generated, so the object is reached
    /// through IDSDatabaseLayer. FCanCreate marks the coclass as creatable in its type-library
    /// description. The native object is released when the wrapper is finalized, or earlier when
    /// Marshal.ReleaseComObject drops its count to zero.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("e1563d77-ad39-4e70-a5ab-f019658a4a8e")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSDatabaseLayerClass : IDSDatabaseLayer
    {
        
        /// <summary>
        /// InternalCall on an extern member of a ComImport class means there is no managed body;
        /// the runtime forwards the call to the native object. Without PreserveSig, a failing
        /// HRESULT from that object is thrown as a managed exception instead of being returned. The
        /// bool is the native method's out return value, marshalled as VARIANT_BOOL by default for
        /// COM calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern bool CanModifyDatabase();

        /// <summary>
        /// The DispId values skip numbers (1, 4, 5, 10 and so on). They are the identifiers used
        /// when a member is called late-bound through IDispatch, so each must equal the native
        /// type's value for that member. Changing one would send late-bound callers to a different
        /// member or to none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern bool ActiveObjectLocked();

        /// <summary>
        /// Nothing is cached here. Two calls to DocumentBusy query the native object twice, and the
        /// answers can differ if its state changes between them, so a check followed by an action
        /// relies on that state holding in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern bool DocumentBusy();

        /// <summary>
        /// CanDuplicate, CanCut, CanCopy, CanPaste and CanDelete are five separate native queries,
        /// and none is derived from another here. For example, CanCut returning true says nothing
        /// in this class about CanCopy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool CanDuplicate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern bool CanCut();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern bool CanCopy();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool CanPaste();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern bool CanDelete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern bool CanCleanDSDB();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool ShouldHideInsertMenu();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern bool CanInsertModel();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool CanInsertOutlineBranch();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool CanInsertFigure();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern bool CanInsertComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern bool CanDoImageCapture();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern bool CanAddComponent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern bool CanDropSelectionList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern bool CanActivateSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern bool CanAddComponentFromBodiesSelectedInTree();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern bool CanInsertImage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern bool CanExportAnimationFile();

        /// <summary>
        /// IsEngineeringDataItem (DispId 40) and IsEngineeringDataActive (DispId 50) are distinct
        /// members. Neither result is computed from the other, so code that needs both conditions
        /// must call both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern bool IsEngineeringDataItem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern bool IsEngineeringDataActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern bool CanInsertMaterial();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern bool CanInsertConvection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern bool CanInsertFatigueCurve();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern bool CanDisplayDEDropdown();

        /// <summary>
        /// IsAppletInstalled is the only member with an argument. With [In] and UnmanagedType.BStr,
        /// the marshaller builds a BSTR copy of the managed string for the call and frees it
        /// afterwards, and nothing the native side does to it comes back. A null string is passed
        /// as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern bool IsAppletInstalled([In()] [MarshalAs(UnmanagedType.BStr)] string bsAppName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern bool IsVectorResult();

        /// <summary>
        /// The CurrentUnits queries are each their own member: MKS, CGS, NMM, BFT and BIN here, and
        /// UMKS, NMMton, NMMdat and KNMS further down. This class does not check that exactly one
        /// of them returns true, so a caller branching on them has to handle the case where none or
        /// several do.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern bool CurrentUnitsMKS();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern bool CurrentUnitsCGS();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern bool CurrentUnitsNMM();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern bool CurrentUnitsBFT();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        public virtual extern bool CurrentUnitsBIN();

        /// <summary>
        /// Where a method sits in this class does not change which native member it reaches. That
        /// is set by the interface method it implements and, for late binding, by its DispId, which
        /// is why CanExportTree at 105 can sit among the unit queries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern bool CanExportTree();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern bool CurrentUnitsUMKS();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        public virtual extern bool CanInsertNewMechanicalAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern bool CanInsertNewThermalAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern bool CanInsertNewElectromagneticAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern bool CanDisplayNameSelectionMenuItems();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        public virtual extern bool CanInsertChart();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        public virtual extern bool CanInsertStaticFigure();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        public virtual extern bool CanInsertNewThermalTransientAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        public virtual extern bool CanInsertNewMechanicalTransientAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern bool CanInsertNewMechanicalRigidTransientAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        public virtual extern bool CanInsertNewMechanicalSpectrumAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        public virtual extern bool CanInsertNewMechanicalHarmonicAnalysis();

        /// <summary>
        /// The Is...Allowed queries (DispIds 119 to 127, and 136) are separate from the
        /// CanInsertNew... queries, and nothing here ties one to the other. For example,
        /// IsThermalAllowed and CanInsertNewThermalAnalysis can disagree, and each has to be asked
        /// on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        public virtual extern bool IsFatigueAllowed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern bool IsThermalAllowed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        public virtual extern bool IsThermalTransientAllowed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        public virtual extern bool IsMechanicalAllowed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        public virtual extern bool IsMechanicalTransientAllowed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        public virtual extern bool IsMechanicalRigidTransientAllowed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        public virtual extern bool IsMechanicalHarmonicAllowed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        public virtual extern bool IsElectromagneticAllowed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        public virtual extern bool IsMechanicalSpectrumAllowed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        public virtual extern bool CanSaveWithConfigureButton();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        public virtual extern bool CanMergeNamedSelections();

        /// <summary>
        /// Only whether more than one model is active comes back, not how many. A caller that needs
        /// the number cannot get it from this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        public virtual extern bool MoreThanOneModelActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        public virtual extern bool CurrentUnitsNMMton();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        public virtual extern bool CurrentUnitsNMMdat();

        /// <summary>
        /// CanDuplicateWithoutResults (DispId 133) is its own native member and not an option on
        /// CanDuplicate (DispId 10). A menu offering both commands needs both calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        public virtual extern bool CanDuplicateWithoutResults();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        public virtual extern bool CanInsertNewElectricAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(135)]
        public virtual extern bool CanInsertNewMechanicalResponseSpectrumAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        public virtual extern bool IsMechanicalResponseSpectrumAllowed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        public virtual extern bool CanMakeRemotePointGlobal();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(138)]
        public virtual extern bool CanStateEngineManualMode();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(139)]
        public virtual extern bool CanStateEngineAutomaticMode();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(140)]
        public virtual extern bool CanInsertNewMechanicalExplicitAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(141)]
        public virtual extern bool CanCopyToClipboard();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(142)]
        public virtual extern bool CanPasteFromClipboard();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(143)]
        public virtual extern bool CanFindObjectInTree();

        /// <summary>
        /// DocumentBusyForExit (DispId 144) and DocumentBusy (DispId 5) reach different native
        /// members. Using one in place of the other asks the native object a different question.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(144)]
        public virtual extern bool DocumentBusyForExit();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(145)]
        public virtual extern bool CanAddComponentAndHideFaces();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(146)]
        public virtual extern bool CanAddPathProbeLabels();

        /// <summary>
        /// CanAddEmptyComponent, CanAddComponent, CanAddComponentAndHideFaces and
        /// CanAddComponentFromBodiesSelectedInTree are four separate queries. A true from one gives
        /// this class no basis to assume the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(147)]
        public virtual extern bool CanAddEmptyComponent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(148)]
        public virtual extern bool CanDeleteRestartPoints();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(149)]
        public virtual extern bool CanImportObjectLinkMap();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        public virtual extern bool IsVisibleTemperatureUnits();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        public virtual extern bool IsVisualizeThicknessPossible();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(152)]
        public virtual extern bool CanExportDataASM();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(153)]
        public virtual extern bool CanPromoteToNamedSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(154)]
        public virtual extern bool CanAddTreeGroupingFolder();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        public virtual extern bool CanRemoveTreeGroupingFolder();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        public virtual extern bool CanDeleteGroupAndChildren();

        /// <summary>
        /// ActiveObjectLocked2 at DispId 157 is not a wrapper around ActiveObjectLocked at DispId
        /// 4. Each call goes to its own native member, so the two results are unrelated as far as
        /// this class is concerned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(157)]
        public virtual extern bool ActiveObjectLocked2();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(158)]
        public virtual extern bool IsReadOnlyForModelAssembly();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(159)]
        public virtual extern bool CanKeepObjectDeleteChildren();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        public virtual extern bool CanAddElementFromNDFile();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        public virtual extern bool CanAddSharedNodesNamedSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(162)]
        public virtual extern bool CanRepairOverlappingNamedSelections();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(163)]
        public virtual extern bool CanGenerateSelectedMeshConnections();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(164)]
        public virtual extern bool CanAddFromCDBFile();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(165)]
        public virtual extern bool ShouldHideConvertMenu();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(166)]
        public virtual extern bool CanSwitchScopingToGeometrySelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(167)]
        public virtual extern bool CanExportToCDBFile();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(168)]
        public virtual extern bool CanInsertNewMechanicalStaticAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(169)]
        public virtual extern bool CanInsertMaterialPlot();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(170)]
        public virtual extern bool CanInsertMaterialPlotFromBodiesSelectedInTree();

        /// <summary>
        /// CanCleanMaterialPlot and CanGenerateMaterialPlot are queried independently of
        /// CanInsertMaterialPlot. Any ordering between these commands lives on the native side,
        /// because nothing here records whether a plot was inserted or generated.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(171)]
        public virtual extern bool CanCleanMaterialPlot();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(172)]
        public virtual extern bool CanGenerateMaterialPlot();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(173)]
        public virtual extern bool CanInsertMaterialAssignment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(174)]
        public virtual extern bool CanInsertMaterialAssignmentFromItemsSelectedInTree();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(175)]
        public virtual extern bool IsMaterialAssignmentTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(176)]
        public virtual extern bool CanCreateNamedSelectionForAMGeneratedSupportBody();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(177)]
        public virtual extern bool CanInsertNewAcousticAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(178)]
        public virtual extern bool CanInsertNewTopologyAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(179)]
        public virtual extern bool CanAddPartTransform();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(180)]
        public virtual extern bool CanTransformGeometry();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(181)]
        public virtual extern bool CanAddPartTransformFromSelectedItems();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(182)]
        public virtual extern bool CanAddMaterialCombFromMaterials();

        /// <summary>
        /// Each coupled-field analysis type (static, transient, harmonic and modal) has its own
        /// CanInsertNew... query with its own DispId. Adding a new analysis type therefore means
        /// adding a member here with the native DispId, not extending an existing one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(183)]
        public virtual extern bool CanInsertNewCoupledMechanicalStaticAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(184)]
        public virtual extern bool CanInsertNewCoupledMechanicalTransientAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(185)]
        public virtual extern bool CanInsertNewCoupledFieldHarmonicAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(186)]
        public virtual extern bool CanInsertNewLSDynaAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(187)]
        public virtual extern bool CanShowWorksheetTraceMaterialFlyout();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(188)]
        public virtual extern bool CurrentUnitsKNMS();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(189)]
        public virtual extern bool CanInsertNewCoupledFieldModalAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(190)]
        public virtual extern bool CanMakeCoordinateSystemGlobal();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(191)]
        public virtual extern bool CanInsertNewMechanicalSubstructureAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(192)]
        public virtual extern bool CanShowInsertMenuSubstructure();

        /// <summary>
        /// ActiveObjectsUnderSameConfiguration has the highest DispId here, 193. Because the
        /// numbers skip, they are not a count of members, and a new member's DispId has to come
        /// from the native type rather than from the next free number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(193)]
        public virtual extern bool ActiveObjectsUnderSameConfiguration();
    }
}

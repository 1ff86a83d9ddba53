/*
 * Maps an existing dual COM interface, identified by its GUID, onto a managed interface, so a COM
 * object obtained elsewhere can be cast to it and called early-bound through its vtable or
 * late-bound through IDispatch by DispId. Most members pass or return uint item ids, BSTR strings,
 * VARIANT_BOOL flags and K-prefixed enum values. Several members hand back further COM objects as
 * IDispatch, VARIANT or typed interface pointers, which the runtime wraps in callable wrappers.
 * Declaration order fixes the vtable layout, so members must stay in the native order; DispIds are
 * separate fixed numbers that do not follow that order. A failing HRESULT from any call surfaces
 * as a managed exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.AQWAObjects;

/// <summary>
/// The GUID is the interface id the runtime passes to QueryInterface when a COM object is cast to
/// this type, so it must equal the native IID or the cast throws InvalidCastException. Because the
/// interface is dual, vtable slots 0 to 2 belong to IUnknown and 3 to 6 to IDispatch, so ProjectNew
/// is slot 7, ProjectOpen slot 8, and so on down the declarations.
/// </summary>
[ComImport]
[Guid("d955db51-b40c-46e6-b784-598d7d95f71b")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAQWAProjectMgr
{
    /// <summary>
    /// InternalCall with no body routes the call through the runtime's COM interop stub. Without
    /// PreserveSig, the native method returns an HRESULT and the declared return type is its
    /// trailing [out, retval] argument. So this uint arrives as the retval, and a failing HRESULT
    /// throws instead of returning a value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    uint ProjectNew();

    /// <summary>
    /// The string is copied into a BSTR for the call and freed by the marshaler afterwards; a null
    /// string goes across as a null BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void ProjectOpen([In, MarshalAs(UnmanagedType.BStr)] string FileName);

    /// <summary>
    /// In a COM interop interface, bool marshals by default as VARIANT_BOOL, a 16-bit value where
    /// true is -1 and false is 0; the same holds for every bool parameter and return below.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void ProjectClose([In] bool Save);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void ProjectSave();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void ProjectSaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool UpdateProjectPrior);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    bool IsProjectOpen();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    bool IsProjectSaved();

    /// <summary>
    /// This member has DispId 128 yet sits right after IsProjectSaved, DispId 7, in the vtable.
    /// DispIds only name members for IDispatch, so slot position and DispId must each match the
    /// native side independently, and neither may be renumbered here alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(128)]
    bool IsGeometryLoaded();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(132)]
    bool IsShuttingDown();

    /// <summary>
    /// Ids are 32-bit unsigned throughout. An int needs an explicit cast, and in an unchecked
    /// context -1 becomes 4294967295.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    bool IsModelMeshed([In] uint ModelID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    bool IsAnalysisSolved([In] uint AnalysisID);

    /// <summary>
    /// A get-only property takes one vtable slot for its getter. Marshaled as IDispatch, the result
    /// is a runtime callable wrapper with no typed interface, reached through dynamic, InvokeMember
    /// or a cast to an imported interface the object supports. The wrapper holds a COM reference
    /// until it is collected or released with Marshal.ReleaseComObject.
    /// </summary>
    [DispId(10)]
    object Project
    {
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// The returned BSTR is copied into a managed string and freed by the marshaler, so the caller
    /// owns no native memory; a null BSTR comes back as null.
    /// </summary>
    [DispId(11)]
    string FileName
    {
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// The argument goes as an IDispatch pointer: a COM wrapper passes its underlying object, a
    /// managed object is exposed through a COM callable wrapper, and null passes a null pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    void Initialise([In, MarshalAs(UnmanagedType.IDispatch)] object pAppDisp);

    /// <summary>
    /// All six are [In][Out] by ref, so C# requires each variable to be assigned before the call;
    /// the values are sent in and whatever the callee writes is copied back. Enums cross as their
    /// underlying integers.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    void GetUnits([In][Out] ref KAQWARotationUnit Angle, [In][Out] ref KAQWAForceUnit Force, [In][Out] ref KAQWALengthUnit Length, [In][Out] ref KAQWAMassUnit Mass, [In][Out] ref KAQWATimeUnit Time, [In][Out] ref KAQWAFrequencyUnit Frequency);

    /// <summary>
    /// Takes the six units by value in the same order as GetUnits, so a set read from GetUnits can
    /// be passed straight back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    void PutUnits([In] KAQWARotationUnit Angle, [In] KAQWAForceUnit Force, [In] KAQWALengthUnit Length, [In] KAQWAMassUnit Mass, [In] KAQWATimeUnit Time, [In] KAQWAFrequencyUnit Frequency);

    /// <summary>
    /// plugin has no [In] attribute, but a by-value string is marshaled in-only by default, like
    /// the FileName beside it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    uint AttachGeometry([In] int GeomID, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string plugin);

    /// <summary>
    /// GeomID is a signed int in this member, AttachGeometry and UpdateAQWAGeometry, but a uint in
    /// CanUpdateWBGeometry and get_AttachedAssemblyID. Both are 4 bytes on the wire, and C# needs
    /// explicit casts between them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    void UpdateWBGeometry([In] int GeomID);

    /// <summary>
    /// The four strings share one type, so swapping two path arguments still compiles; their order
    /// must match the native signature.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    uint UpdateAQWAGeometry([In] int GeomID, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string plugin, [In, MarshalAs(UnmanagedType.BStr)] string outputPmdbFilePath, [In, MarshalAs(UnmanagedType.BStr)] string outputAcmoFilePath, [In] bool isDesignPoint);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    bool CanUpdateWBGeometry([In] uint GeomID);

    /// <summary>
    /// CanAddTreeItem, DispId 23, takes the same three arguments in the same order, so one set of
    /// values fits both calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    uint AddTreeItem([In] uint ParentID, [In] KAQWAClassID ClassID, [In] KAQWAInit InitCode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    void RemoveTreeItem([In] uint ItemID);

    /// <summary>
    /// CanChangeState, DispId 22, has the identical parameter list, so the same triple can be
    /// passed to both.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    void SetTreeItemState([In] uint ItemID, [In] KAQWAStateType State, [In] bool NewState);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    bool CanChangeState([In] uint ItemID, [In] KAQWAStateType State, [In] bool NewState);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    bool CanAddTreeItem([In] uint ParentID, [In] KAQWAClassID ClassID, [In] KAQWAInit InitCode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    KAQWAClassID FindTreeItemClass([In] uint ParentID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    void MeshGenerate([In] uint ParentID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(26)]
    KAQWAClassID FindTreeItemBaseClass([In] uint ParentID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(27)]
    KAQWACanSolve CanSolve([In] uint ParentID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(28)]
    bool CanMeshGenerate([In] uint ParentID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112)]
    bool CanMeshClear([In] uint ID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(29)]
    uint CreateModelGroup();

    /// <summary>
    /// The four BSTRs follow the analysis type in the order SetupHash, SolutionHash, ResultHash,
    /// WB2ID. This order must match the native side, since reordering compiles without complaint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    uint CreateAnalysisGroup([In] uint ParentID, [In] KAQWAAnalysisType AnalysisType, [In, MarshalAs(UnmanagedType.BStr)] string SetupHash, [In, MarshalAs(UnmanagedType.BStr)] string SolutionHash, [In, MarshalAs(UnmanagedType.BStr)] string ResultHash, [In, MarshalAs(UnmanagedType.BStr)] string WB2ID);

    /// <summary>
    /// The default action is a C# optional parameter. The compiler writes AQWAAnalysisActionRun
    /// into each call site that omits it, so the COM side always receives an explicit value. A
    /// changed default reaches callers only once they are recompiled.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(31)]
    void Analyse([In] uint AnalysisID, [In] bool Analyse, [In] KAQWAAnalysisAction AnalysisAction = KAQWAAnalysisAction.AQWAAnalysisActionRun);

    /// <summary>
    /// NoOfFoundIDs must be assigned before the call because it is ref; its value is sent in and
    /// the callee's write is copied back, separately from the uint return.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(32)]
    uint FindTreeItem([In] uint StartingID, [In] KAQWAClassID ClassOfItemToFind, [In] KAQWADirection DirectionOfSearch, [In][Out] ref uint NoOfFoundIDs);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(33)]
    void UpdateProjectPageName();

    /// <summary>
    /// Declared as an ordinary method, not a property, so callers write get_AssociatedMesh(id). It
    /// keeps its own vtable slot here and returns an IDispatch wrapper.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object get_AssociatedMesh([In] uint MeshID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(35)]
    uint get_AttachedAssemblyID([In] uint GeomID);

    /// <summary>
    /// UnitTool, DispId 36, and UnitsTool, DispId 98, are distinct members with their own slots;
    /// one cannot stand in for the other.
    /// </summary>
    [DispId(36)]
    object UnitTool
    {
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [DispId(37)]
    object App
    {
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [DispId(38)]
    uint ProjID
    {
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Marshaled as Interface, the result is wrapped directly as IDSListWrapper for early-bound
    /// calls. partids goes by reference with [In], so the callee gets the address of the caller's
    /// uint, and partidsize travels as its own value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(39)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDSListWrapper get_ListBodyIds([In] ref uint partids, [In] uint partidsize);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(41)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string FindTreeItemName([In] uint ID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(42)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string FindTreeItemNamePath([In] uint ID);

    [DispId(43)]
    object ResultsMgr
    {
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(44)]
    void MeshForSystem([In] uint System);

    /// <summary>
    /// The default works as in Analyse. A caller using a named argument must spell it
    /// AnalysisActiony, exactly as declared.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(45)]
    void AnalyseForSystem([In, MarshalAs(UnmanagedType.BStr)] string Hash, [In] bool HydrostaticsOnly, [In] KAQWAAnalysisAction AnalysisActiony = KAQWAAnalysisAction.AQWAAnalysisActionRun);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(46)]
    uint AttachGeometryForSystem([In] uint System, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string Plugin, [In, MarshalAs(UnmanagedType.BStr)] string Hash, [In, MarshalAs(UnmanagedType.BStr)] string outputPmdbFilePath, [In, MarshalAs(UnmanagedType.BStr)] string outputAcmoFilePath);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(47)]
    KAQWAIconState getState([In] uint ObjectID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(48)]
    void putChangeAffects([In] uint ObjectID);

    /// <summary>
    /// A plain method, not a property setter, so C# calls it as put_ModelRootDir(value); it has no
    /// getter counterpart here.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(49)]
    void put_ModelRootDir([In, MarshalAs(UnmanagedType.BStr)] string NewVal);

    [DispId(50)]
    bool OverWriteAsk
    {
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// A get/set property takes two consecutive vtable slots, getter first as declared. Over
    /// IDispatch both accessors share DispId 51 and are told apart by the property-get or
    /// property-put invoke flag.
    /// </summary>
    [DispId(51)]
    uint CurrentTreeID
    {
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// DispId 216 sits between DispIds 51 and 52 in slot order, another case where the number does
    /// not reflect position.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(216)]
    bool IsBodyVisible([In] uint WBPartID, [In] uint WBBodyID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(52)]
    bool CanSelectPickMode([In] uint ID, [In] int PropertyFocus, [In] KAQWAPickMode PickMode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(53)]
    void AlterGeomLoc([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool IsForLiveAssembly);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(54)]
    void WB2SaveToLoc([In, MarshalAs(UnmanagedType.BStr)] string FileLoc);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(55)]
    uint WB2import([In, MarshalAs(UnmanagedType.BStr)] string FileLoc);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(56)]
    void WB2SetModelName([In, MarshalAs(UnmanagedType.BStr)] string newName);

    [DispId(57)]
    bool WB2Connected
    {
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(58)]
    uint WB2ProjectNew();

    /// <summary>
    /// Only a setter is declared, so C# code can assign WB2ID but cannot read it; it takes one
    /// vtable slot.
    /// </summary>
    [DispId(59)]
    string WB2ID
    {
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(60)]
    void WB2SetAnalysisID([In, MarshalAs(UnmanagedType.BStr)] string Hash, [In, MarshalAs(UnmanagedType.BStr)] string NewVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(61)]
    void WB2PutModelHash([In, MarshalAs(UnmanagedType.BStr)] string ModelHash);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(62)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetAppropriateCoord([In] uint id);

    [DispId(63)]
    string ModelHash
    {
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(64)]
    string SetupHash
    {
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(65)]
    void WB2PublishState([In] uint startID, [In] bool full);

    [DispId(66)]
    bool HasMass
    {
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Both accessors marshal as IDispatch; assigning null passes a null pointer, and reading
    /// returns a wrapper as with the other IDispatch properties.
    /// </summary>
    [DispId(67)]
    object TableControl
    {
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(68)]
    void ConnectTable([In] uint ID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(69)]
    void DisconnectTable();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(122)]
    void ReconnectTable();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(70)]
    bool WB2UpdateHash([In, MarshalAs(UnmanagedType.BStr)] string OldHash, [In, MarshalAs(UnmanagedType.BStr)] string NewHash);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(71)]
    uint WB2RemoveOrphans();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(72)]
    void WB2PutTHUpstreamHash([In, MarshalAs(UnmanagedType.BStr)] string SetupHash, [In, MarshalAs(UnmanagedType.BStr)] string SolutionHash);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(73)]
    uint FindAnalysisWithHash([In, MarshalAs(UnmanagedType.BStr)] string Hash);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(74)]
    uint CloneTreeItem([In] uint ID, [In] bool IncludeChildren);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(75)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string WB2ExportGeometry();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(76)]
    uint WB2HDOrphans();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(77)]
    uint WB2THOrphans();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(78)]
    void ResetAllAnalysisHash();

    [DispId(79)]
    bool BetaOptionsOn
    {
        [DispId(79)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(79)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(80)]
    void SetGeometryImportOptions([In] bool ImportSolid, [In] bool ImportSurface, [In] bool ImportLine);

    /// <summary>
    /// The three hash strings come in the same order as in CreateAnalysisGroup, with Dir last.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(81)]
    void WB2SetAnalysisDir([In, MarshalAs(UnmanagedType.BStr)] string SetupHash, [In, MarshalAs(UnmanagedType.BStr)] string SolutionHash, [In, MarshalAs(UnmanagedType.BStr)] string ResultsHash, [In, MarshalAs(UnmanagedType.BStr)] string Dir);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(131)]
    bool CanClearGeneratedData([In] uint SelectedID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(82)]
    bool CanEvaluateAllResults([In] uint SelectedID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(83)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_HelpTopic([In] uint ID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(84)]
    bool WB2CompareLoadedFile([In, MarshalAs(UnmanagedType.BStr)] string FileLoc);

    /// <summary>
    /// Returned as a typed interface pointer rather than IDispatch, so callers get
    /// IAQWAParamHandler members early-bound without a cast.
    /// </summary>
    [DispId(85)]
    IAQWAParamHandler ParamHandler
    {
        [DispId(85)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(86)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAQWAParameterSetItfHolder getParamSetItfHolder();

    /// <summary>
    /// A separate method with its own slot, not a setter for IsProjectSaved at DispId 7.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(87)]
    void setIsProjectSaved([In] bool pVal);

    /// <summary>
    /// This method, UpdateInputParameters, UpdateOutputParameters and SendUpdateOutputParameters
    /// each take the parameter set as an IDispatch pointer, the same marshaling ParameterSetItf
    /// uses.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(88)]
    void UseInputParameterValues([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(89)]
    void UpdateInputParameters([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(90)]
    void UpdateOutputParameters([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);

    [DispId(91)]
    object ParameterSetItf
    {
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        set;
    }

    /// <summary>
    /// UnmanagedType.Struct on an object return means a VARIANT, converted by its type tag. The
    /// result may be a boxed number, a string, a COM wrapper, null for VT_EMPTY or DBNull for
    /// VT_NULL, so callers must test its runtime type.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(92)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetObject([In] uint ID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(93)]
    void RefreshAllParameters();

    [DispId(94)]
    object Assembly
    {
        [DispId(94)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(95)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetObjectHash([In] uint ID);

    [DispId(96)]
    object StringTable
    {
        [DispId(96)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
        [DispId(96)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        set;
    }

    /// <summary>
    /// classID is a plain int, not the KAQWAClassID enum used elsewhere, so passing an enum value
    /// needs an explicit cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(97)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetStringID([In] int classID, [In, MarshalAs(UnmanagedType.BStr)] string PropName);

    [DispId(98)]
    object UnitsTool
    {
        [DispId(98)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(99)]
    void SendUpdateOutputParameters([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);

    [DispId(100)]
    string Exelocation
    {
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// A COM call on this interface, unrelated to System.Environment.GetEnvironmentVariable despite
    /// the shared name; the value is produced by the callee and returned as a BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(219)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEnvironmentVariable([In, MarshalAs(UnmanagedType.BStr)] string variableName);

    [DispId(101)]
    object Assembly2
    {
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// Returned as a typed interface pointer like ParamHandler, so no cast is needed to call
    /// IAQWAEditorsHandler members.
    /// </summary>
    [DispId(102)]
    IAQWAEditorsHandler EditorsHandler
    {
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(103)]
    void ClearResults([In] uint SelectedID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(111)]
    void ClearMesh([In] uint SelectedID);

    /// <summary>
    /// This method and the next two each take one BSTR and return one BSTR; a null input goes
    /// across as a null BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(104)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetNameFromFileStr([In, MarshalAs(UnmanagedType.BStr)] string FileName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(105)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPathFromFileStr([In, MarshalAs(UnmanagedType.BStr)] string FileName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(106)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetFileNameFromFileStr([In, MarshalAs(UnmanagedType.BStr)] string FileName);

    /// <summary>
    /// DispId 204 here precedes GetOptionsCoresLimit, DispId 107, in slot order; both return a uint
    /// through the retval.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(204)]
    uint GetPhysCores();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(107)]
    uint GetOptionsCoresLimit();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(214)]
    bool GetACLE();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(215)]
    void ReleaseACLE();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(108)]
    void ClientMarkedActiveForLicenseTimeout();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(109)]
    void ClientActivityLockedForLicenseTimeout();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(110)]
    void ClientActivityUnlockedForLicenseTimeout();

    /// <summary>
    /// Each Can query in this run takes the same id parameter as the action method of the matching
    /// name, so one value fits both. Nothing in the interface forces the query to be made first.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    bool CanCopyItem([In] uint ItemID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(114)]
    void CopyItem([In] uint ItemID, [In] bool CalledFromContextMenu);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(115)]
    bool CanPasteItem([In] uint TargetParentID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(116)]
    void PasteItem([In] uint TargetParentID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(125)]
    bool CanDuplicateItem([In] uint SeedID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(117)]
    bool CanPropagateItem([In] uint SeedID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(126)]
    void DuplicateItem([In] uint SeedID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(118)]
    void PropagateItem([In] uint SeedID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(123)]
    void PropagatePropertyChange([In] uint MasterID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(124)]
    void PropagateTableChange([In] uint MasterID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(119)]
    bool CanBreakLink([In] uint TargetID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(120)]
    void BreakLink([In] uint TargetID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(121)]
    bool CanDeleteItem([In] uint TreeID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(127)]
    bool GetInPasteOperation();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(129)]
    bool GetInPropagateChange();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(130)]
    bool GetInPropagateOperation();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(210)]
    bool CanInsertFromLegacy([In] uint TargetID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(211)]
    void InsertFromLegacy([In] uint TargetID, [In, MarshalAs(UnmanagedType.BStr)] string uriFilenames);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(218)]
    void QAStandardPopupDialog();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(185)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_LisFile([In] uint ID);

    /// <summary>
    /// Returns a uint, the same type the UserObject methods below take as RegisteredObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(186)]
    uint RegisterUserObject([In, MarshalAs(UnmanagedType.BStr)] string UserClass);

    /// <summary>
    /// UserObjectAdd and SetUserObjectAdd have identical (uint, uint) parameter lists, so calling
    /// the wrong one or swapping the arguments still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(187)]
    void UserObjectAdd([In] uint RegisteredObject, [In] uint Class);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(188)]
    void SetUserObjectAdd([In] uint RegisteredObject, [In] uint Class);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(189)]
    uint UserObjectAddToId([In] uint RegisteredObject, [In] uint ID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(190)]
    bool CanUserObjectAdd([In] uint parentId, [In] uint RegisteredObject);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(191)]
    void UserObjectSetCanDelete([In] uint RegisteredObject, [In] bool newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(192)]
    void UserObjectSetIcon([In] uint RegisteredObject, [In, MarshalAs(UnmanagedType.BStr)] string iconName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(193)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object FindUserTreeItembyID([In] uint ItemID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(194)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_LisFileDir([In] uint ID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(195)]
    void AddToContextMenu([In, MarshalAs(UnmanagedType.BStr)] string file);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(196)]
    void CheckItemState([In] uint ID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(197)]
    void AQWATrace([In, MarshalAs(UnmanagedType.BStr)] string TraceMessage);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(198)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string AQWAGetTraceVal([In] uint index);

    /// <summary>
    /// index is the same uint type AQWAGetTraceVal takes, followed by the string to compare.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(199)]
    bool AQWACheckTraceVal([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string TestTraceVal);

    /// <summary>
    /// UnitType has no [In], but a by-value string marshals in-only by default.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(200)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetUnitString([MarshalAs(UnmanagedType.BStr)] string UnitType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(201)]
    void AQWAJournal([In, MarshalAs(UnmanagedType.BStr)] string JournalMessage);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(202)]
    KAQWAContextToolbarID GetIDForContextToolbarDisplay([In] uint ID);

    /// <summary>
    /// Both the return and Elapse are 32-bit unsigned values; ScriptCommand goes as a BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(203)]
    uint AQWASetTimer([In, MarshalAs(UnmanagedType.BStr)] string ScriptCommand, [In] uint Elapse);

    /// <summary>
    /// Returns a signed int, not an enum, so callers compare raw integer values.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(205)]
    int WB2GetCellState([In, MarshalAs(UnmanagedType.BStr)] string CellHash, [In, MarshalAs(UnmanagedType.BStr)] string Component);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(206)]
    void ResetStateSignalFiltering();

    /// <summary>
    /// Despite the name, the result is an IDispatch wrapper, not a raw pointer; SetMeshDataPtr and
    /// NullifyMeshDataPtr take no arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(207)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetMeshDataPtr();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(208)]
    void SetMeshDataPtr();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(209)]
    void NullifyMeshDataPtr();

    /// <summary>
    /// A method taking the flag name as a BSTR and returning VARIANT_BOOL; it is not a C# property.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(212)]
    bool get_IsFeatureFlagOn([In, MarshalAs(UnmanagedType.BStr)] string Flag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(213)]
    void MeshGenerateLegacy([In, MarshalAs(UnmanagedType.IDispatch)] object AssemblyMesh);

    /// <summary>
    /// The last declared member, so it holds the final vtable slot. Any member appended to the
    /// native interface must be declared after it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(217)]
    bool CheckResultInputForParameters([In] uint ID);
}

/*
 * Wraps a native COM object so managed code can call it through IAQWAProjectMgr. Constructing the
 * class asks COM to create the object registered under the class Guid, and each extern member
 * forwards its call to that object. Arguments cross as BSTR strings, IDispatch or typed interface
 * pointers, a VARIANT, enum values, booleans and 32-bit integer ids. The uint values returned by
 * calls such as ProjectNew, AddTreeItem or CreateModelGroup are plain numbers that later calls
 * take back as arguments. The class declares no managed fields, so all state lives in the native
 * object, and nothing in this code enforces an order of calls.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport plus Guid turns a C# new expression into a COM activation of that class id, which
    /// throws a COMException when the class is not registered. ClassInterfaceType.None means no
    /// class interface is generated, so the members are reached through IAQWAProjectMgr. FCanCreate
    /// marks the class as creatable.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("21f56890-969b-424c-b2b1-790026dd4517")]
    public class _AQWAProjectMgrClass : IAQWAProjectMgr
    {
        /// <summary>
        /// No extern member has a managed body: InternalCall lets the runtime supply one that
        /// invokes the matching member of the native object, turns a failing HRESULT into an
        /// exception, and hands back the native out value as the declared return type, here a uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern uint ProjectNew();
        /// <summary>
        /// FileName is sent as a BSTR that the marshaler allocates before the call and frees after
        /// it; a null string goes as a null BSTR, so the native object alone decides what a null or
        /// empty path means.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void ProjectOpen([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// In COM signatures a bool parameter marshals by default as VARIANT_BOOL, so true arrives
        /// as -1 and false as 0, not as 1 and 0; the same holds for every bool parameter and return
        /// in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void ProjectClose([In] bool Save);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void ProjectSave();
        /// <summary>
        /// Both arguments are positional with no defaults, so every caller must pass
        /// UpdateProjectPrior explicitly alongside the new file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ProjectSaveAs([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool UpdateProjectPrior);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern bool IsProjectOpen();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern bool IsProjectSaved();
        /// <summary>
        /// Dispatch ids are not in declaration order. This one is 0x80, that is 128, placed between
        /// ids 7 and 8, and IsShuttingDown below is 0x84, that is 132, so neither a member's
        /// position nor its neighbours tell its id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x80)]
        public virtual extern bool IsGeometryLoaded();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x84)]
        public virtual extern bool IsShuttingDown();
        /// <summary>
        /// Model, analysis and tree ids in this class are mostly uint, ranging from 0 to
        /// 4294967295, so they are never negative on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern bool IsModelMeshed([In] uint ModelID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool IsAnalysisSolved([In] uint AnalysisID);
        /// <summary>
        /// Get-only property whose value comes back as an IDispatch pointer wrapped in a
        /// runtime-callable wrapper and typed only as object, so callers must cast it to a COM
        /// interface or use late binding to reach its members.
        /// </summary>
        [DispId(10)]
        public virtual extern object Project { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(11)]
        public virtual extern string FileName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void Initialise([In, MarshalAs(UnmanagedType.IDispatch)] object pAppDisp);
        /// <summary>
        /// All six units are in/out refs. C# requires each variable to be assigned before the call,
        /// its current value is sent in, and the value the native object writes back replaces it on
        /// return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void GetUnits([In, Out] ref KAQWARotationUnit Angle, [In, Out] ref KAQWAForceUnit Force, [In, Out] ref KAQWALengthUnit Length, [In, Out] ref KAQWAMassUnit Mass, [In, Out] ref KAQWATimeUnit Time, [In, Out] ref KAQWAFrequencyUnit Frequency);
        /// <summary>
        /// Takes the same six unit kinds in the same order as GetUnits, so the variables filled by
        /// GetUnits can be passed straight back; here they go by value and the caller's variables
        /// stay unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void PutUnits([In] KAQWARotationUnit Angle, [In] KAQWAForceUnit Force, [In] KAQWALengthUnit Length, [In] KAQWAMassUnit Mass, [In] KAQWATimeUnit Time, [In] KAQWAFrequencyUnit Frequency);
        /// <summary>
        /// GeomID is a signed int here and in UpdateWBGeometry and UpdateAQWAGeometry, while
        /// CanUpdateWBGeometry takes it as uint. For example the uint 2147483648 has no int
        /// equivalent and becomes -2147483648 under an unchecked cast. The plugin string lacks
        /// [In], but a by-value string is marshaled in only either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern uint AttachGeometry([In] int GeomID, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string plugin);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x10)]
        public virtual extern void UpdateWBGeometry([In] int GeomID);
        /// <summary>
        /// All four strings are positional BSTRs of one type, so swapping Filename, plugin or
        /// either output path compiles without complaint; only isDesignPoint differs in type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x11)]
        public virtual extern uint UpdateAQWAGeometry([In] int GeomID, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string plugin, [In, MarshalAs(UnmanagedType.BStr)] string outputPmdbFilePath, [In, MarshalAs(UnmanagedType.BStr)] string outputAcmoFilePath, [In] bool isDesignPoint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x12)]
        public virtual extern bool CanUpdateWBGeometry([In] uint GeomID);
        /// <summary>
        /// CanAddTreeItem below takes exactly the same three parameters in the same order, so one
        /// set of arguments can be passed to both; the returned uint is the only result this call
        /// yields.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x13)]
        public virtual extern uint AddTreeItem([In] uint ParentID, [In] KAQWAClassID ClassID, [In] KAQWAInit InitCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void RemoveTreeItem([In] uint ItemID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x15)]
        public virtual extern void SetTreeItemState([In] uint ItemID, [In] KAQWAStateType State, [In] bool NewState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x16)]
        public virtual extern bool CanChangeState([In] uint ItemID, [In] KAQWAStateType State, [In] bool NewState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x17)]
        public virtual extern bool CanAddTreeItem([In] uint ParentID, [In] KAQWAClassID ClassID, [In] KAQWAInit InitCode);
        /// <summary>
        /// The KAQWAClassID result is converted from the native integer, and a value outside the
        /// enum's named members still arrives, since a C# enum holds any value of its underlying
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x18)]
        public virtual extern KAQWAClassID FindTreeItemClass([In] uint ParentID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x19)]
        public virtual extern void MeshGenerate([In] uint ParentID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1a)]
        public virtual extern KAQWAClassID FindTreeItemBaseClass([In] uint ParentID);
        /// <summary>
        /// Unlike every other Can member here, which returns bool, CanSolve returns a KAQWACanSolve
        /// enum, so callers compare it against that enum's values, not against true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1b)]
        public virtual extern KAQWACanSolve CanSolve([In] uint ParentID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1c)]
        public virtual extern bool CanMeshGenerate([In] uint ParentID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x70)]
        public virtual extern bool CanMeshClear([In] uint ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1d)]
        public virtual extern uint CreateModelGroup();
        /// <summary>
        /// The four trailing strings share one type and are positional, so an argument in the wrong
        /// slot, say ResultHash where SolutionHash belongs, compiles and reaches the native object
        /// unnoticed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern uint CreateAnalysisGroup([In] uint ParentID, [In] KAQWAAnalysisType AnalysisType, [In, MarshalAs(UnmanagedType.BStr)] string SetupHash, [In, MarshalAs(UnmanagedType.BStr)] string SolutionHash, [In, MarshalAs(UnmanagedType.BStr)] string ResultHash, [In, MarshalAs(UnmanagedType.BStr)] string WB2ID);
        /// <summary>
        /// The default AnalysisActionRun is compiled into each calling site, so changing it here
        /// affects callers only once they are rebuilt. The bool parameter shares the method's name,
        /// Analyse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1f)]
        public virtual extern void Analyse([In] uint AnalysisID, [In] bool Analyse, [In] KAQWAAnalysisAction AnalysisAction = KAQWAAnalysisAction.AQWAAnalysisActionRun);
        /// <summary>
        /// NoOfFoundIDs is in/out: the caller's value is sent in and replaced by what the native
        /// object writes back, while the found item itself is the uint return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x20)]
        public virtual extern uint FindTreeItem([In] uint StartingID, [In] KAQWAClassID ClassOfItemToFind, [In] KAQWADirection DirectionOfSearch, [In, Out] ref uint NoOfFoundIDs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x21)]
        public virtual extern void UpdateProjectPageName();
        /// <summary>
        /// Takes an argument, and C# allows no named property with parameters, so this get_
        /// accessor, like every other get_ member here, is called as an ordinary method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_AssociatedMesh([In] uint MeshID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x23)]
        public virtual extern uint get_AttachedAssemblyID([In] uint GeomID);
        /// <summary>
        /// UnitTool (0x24) and UnitsTool further down (0x62) are separate members with separate
        /// dispatch ids, as are Assembly and Assembly2; nothing in this class says they return the
        /// same object.
        /// </summary>
        [DispId(0x24)]
        public virtual extern object UnitTool { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x24)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x25)]
        public virtual extern object App { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x25)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x26)]
        public virtual extern uint ProjID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x26)] get; }
        /// <summary>
        /// Returns a typed interface pointer from the idlDSLibrary namespace, not IDispatch.
        /// partids is passed by reference as the address of a uint and partidsize travels as a
        /// separate count, with nothing in the marshaling tying the two together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x27)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper get_ListBodyIds([In] ref uint partids, [In] uint partidsize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x29)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindTreeItemName([In] uint ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindTreeItemNamePath([In] uint ID);
        [DispId(0x2b)]
        public virtual extern object ResultsMgr { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x2b)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2c)]
        public virtual extern void MeshForSystem([In] uint System);
        /// <summary>
        /// The optional last parameter is spelled AnalysisActiony, so a caller using a named
        /// argument must write that spelling; as with Analyse, its default is fixed at each call
        /// site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2d)]
        public virtual extern void AnalyseForSystem([In, MarshalAs(UnmanagedType.BStr)] string Hash, [In] bool HydrostaticsOnly, [In] KAQWAAnalysisAction AnalysisActiony = KAQWAAnalysisAction.AQWAAnalysisActionRun);
        /// <summary>
        /// System is a uint here, whereas AttachGeometry takes its first id as int. The five
        /// strings that follow are positional, so they must be given in the order FileName, Plugin,
        /// Hash, outputPmdbFilePath, outputAcmoFilePath.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2e)]
        public virtual extern uint AttachGeometryForSystem([In] uint System, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string Plugin, [In, MarshalAs(UnmanagedType.BStr)] string Hash, [In, MarshalAs(UnmanagedType.BStr)] string outputPmdbFilePath, [In, MarshalAs(UnmanagedType.BStr)] string outputAcmoFilePath);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2f)]
        public virtual extern KAQWAIconState getState([In] uint ObjectID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x30)]
        public virtual extern void putChangeAffects([In] uint ObjectID);
        /// <summary>
        /// Writes ModelRootDir through a put_ method with no matching getter in this class, so the
        /// value set cannot be read back through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x31)]
        public virtual extern void put_ModelRootDir([In, MarshalAs(UnmanagedType.BStr)] string NewVal);
        [DispId(50)]
        public virtual extern bool OverWriteAsk { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(50)] get; }
        /// <summary>
        /// The only read-write uint property; getter and setter share dispatch id 0x33, and a set
        /// passes the new id by value.
        /// </summary>
        [DispId(0x33)]
        public virtual extern uint CurrentTreeID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x33)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x33)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xd8)]
        public virtual extern bool IsBodyVisible([In] uint WBPartID, [In] uint WBBodyID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x34)]
        public virtual extern bool CanSelectPickMode([In] uint ID, [In] int PropertyFocus, [In] KAQWAPickMode PickMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x35)]
        public virtual extern void AlterGeomLoc([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool IsForLiveAssembly);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x36)]
        public virtual extern void WB2SaveToLoc([In, MarshalAs(UnmanagedType.BStr)] string FileLoc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x37)]
        public virtual extern uint WB2import([In, MarshalAs(UnmanagedType.BStr)] string FileLoc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x38)]
        public virtual extern void WB2SetModelName([In, MarshalAs(UnmanagedType.BStr)] string newName);
        [DispId(0x39)]
        public virtual extern bool WB2Connected { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x39)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x39)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x3a)]
        public virtual extern uint WB2ProjectNew();
        /// <summary>
        /// Set-only: code may assign WB2ID, but reading it does not compile, since the property
        /// declares no getter.
        /// </summary>
        [DispId(0x3b)]
        public virtual extern string WB2ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x3b)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public virtual extern void WB2SetAnalysisID([In, MarshalAs(UnmanagedType.BStr)] string Hash, [In, MarshalAs(UnmanagedType.BStr)] string NewVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x3d)]
        public virtual extern void WB2PutModelHash([In, MarshalAs(UnmanagedType.BStr)] string ModelHash);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x3e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAppropriateCoord([In] uint id);
        /// <summary>
        /// ModelHash and SetupHash are get-only BSTR properties; a null BSTR from the native side
        /// arrives as null, not as an empty string.
        /// </summary>
        [DispId(0x3f)]
        public virtual extern string ModelHash { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x40)]
        public virtual extern string SetupHash { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x40)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x41)]
        public virtual extern void WB2PublishState([In] uint startID, [In] bool full);
        [DispId(0x42)]
        public virtual extern bool HasMass { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x42)] get; }
        /// <summary>
        /// Read-write IDispatch property: the getter returns a wrapped COM object and the setter
        /// passes the assigned object as an IDispatch pointer. ParameterSetItf and StringTable
        /// follow the same pattern.
        /// </summary>
        [DispId(0x43)]
        public virtual extern object TableControl { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x43)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x43)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// ConnectTable takes a tree id, while DisconnectTable and ReconnectTable take none.
        /// ReconnectTable's id, 0x7a or 122, sits far from the 0x44 and 0x45 of its neighbours.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x44)]
        public virtual extern void ConnectTable([In] uint ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x45)]
        public virtual extern void DisconnectTable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7a)]
        public virtual extern void ReconnectTable();
        /// <summary>
        /// Both hashes are same-typed positional strings, so OldHash must come first; the bool
        /// result is the only feedback the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern bool WB2UpdateHash([In, MarshalAs(UnmanagedType.BStr)] string OldHash, [In, MarshalAs(UnmanagedType.BStr)] string NewHash);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x47)]
        public virtual extern uint WB2RemoveOrphans();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x48)]
        public virtual extern void WB2PutTHUpstreamHash([In, MarshalAs(UnmanagedType.BStr)] string SetupHash, [In, MarshalAs(UnmanagedType.BStr)] string SolutionHash);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x49)]
        public virtual extern uint FindAnalysisWithHash([In, MarshalAs(UnmanagedType.BStr)] string Hash);
        /// <summary>
        /// IncludeChildren is the only control over what is copied, and the uint returned is the
        /// only way this call reports the clone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x4a)]
        public virtual extern uint CloneTreeItem([In] uint ID, [In] bool IncludeChildren);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x4b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string WB2ExportGeometry();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x4c)]
        public virtual extern uint WB2HDOrphans();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x4d)]
        public virtual extern uint WB2THOrphans();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x4e)]
        public virtual extern void ResetAllAnalysisHash();
        [DispId(0x4f)]
        public virtual extern bool BetaOptionsOn { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x4f)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x4f)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        public virtual extern void SetGeometryImportOptions([In] bool ImportSolid, [In] bool ImportSurface, [In] bool ImportLine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x51)]
        public virtual extern void WB2SetAnalysisDir([In, MarshalAs(UnmanagedType.BStr)] string SetupHash, [In, MarshalAs(UnmanagedType.BStr)] string SolutionHash, [In, MarshalAs(UnmanagedType.BStr)] string ResultsHash, [In, MarshalAs(UnmanagedType.BStr)] string Dir);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x83)]
        public virtual extern bool CanClearGeneratedData([In] uint SelectedID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x52)]
        public virtual extern bool CanEvaluateAllResults([In] uint SelectedID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x53)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_HelpTopic([In] uint ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x54)]
        public virtual extern bool WB2CompareLoadedFile([In, MarshalAs(UnmanagedType.BStr)] string FileLoc);
        /// <summary>
        /// Unlike the object-typed properties, ParamHandler marshals as a typed interface pointer,
        /// so callers get IAQWAParamHandler without a cast; getParamSetItfHolder below does the
        /// same for IAQWAParameterSetItfHolder.
        /// </summary>
        [DispId(0x55)]
        public virtual extern IAQWAParamHandler ParamHandler { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x55)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x56)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAQWAParameterSetItfHolder getParamSetItfHolder();
        /// <summary>
        /// Writing the saved flag goes through this method, while reading it goes through
        /// IsProjectSaved; the two are separate members with dispatch ids 0x57 and 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x57)]
        public virtual extern void setIsProjectSaved([In] bool pVal);
        /// <summary>
        /// This method, the two Update methods after it and SendUpdateOutputParameters further down
        /// each take the parameter set as an object marshaled as IDispatch, the same form the
        /// ParameterSetItf property gets and sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x58)]
        public virtual extern void UseInputParameterValues([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x59)]
        public virtual extern void UpdateInputParameters([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        public virtual extern void UpdateOutputParameters([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);
        [DispId(0x5b)]
        public virtual extern object ParameterSetItf { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x5b)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x5b)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// The result is a VARIANT converted to a managed object, so its runtime type depends on
        /// what the native side stores. A number arrives boxed, a BSTR as string, an object as a
        /// COM wrapper, and an empty VARIANT as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x5c)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetObject([In] uint ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x5d)]
        public virtual extern void RefreshAllParameters();
        [DispId(0x5e)]
        public virtual extern object Assembly { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x5e)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The returned BSTR is copied into a managed string and then freed by the marshaler, so
        /// the caller owns no native memory; the same holds for every BSTR return in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x5f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetObjectHash([In] uint ID);
        [DispId(0x60)]
        public virtual extern object StringTable { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x61)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetStringID([In] int classID, [In, MarshalAs(UnmanagedType.BStr)] string PropName);
        [DispId(0x62)]
        public virtual extern object UnitsTool { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x62)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x63)]
        public virtual extern void SendUpdateOutputParameters([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispParamSetItf);
        [DispId(100)]
        public virtual extern string Exelocation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(100)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// As an extern COM member, this asks the native object for the variable instead of going
        /// through System.Environment, so any difference from
        /// System.Environment.GetEnvironmentVariable comes from the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xdb)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetEnvironmentVariable([In, MarshalAs(UnmanagedType.BStr)] string variableName);
        [DispId(0x65)]
        public virtual extern object Assembly2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x65)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x66)]
        public virtual extern IAQWAEditorsHandler EditorsHandler { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x66)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x67)]
        public virtual extern void ClearResults([In] uint SelectedID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6f)]
        public virtual extern void ClearMesh([In] uint SelectedID);
        /// <summary>
        /// This and the two helpers after it each take one BSTR and return one; the work is done by
        /// the native object, not by System.IO.Path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x68)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNameFromFileStr([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x69)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPathFromFileStr([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFileNameFromFileStr([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// GetPhysCores (0xcc) and GetOptionsCoresLimit (0x6b) return separate uint counts. This
        /// class does not combine them, so a caller wanting the lower of the two must take Math.Min
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xcc)]
        public virtual extern uint GetPhysCores();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6b)]
        public virtual extern uint GetOptionsCoresLimit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xd6)]
        public virtual extern bool GetACLE();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xd7)]
        public virtual extern void ReleaseACLE();
        /// <summary>
        /// These three license-timeout members take no arguments and return nothing, so any effect
        /// shows only through later calls on the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6c)]
        public virtual extern void ClientMarkedActiveForLicenseTimeout();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6d)]
        public virtual extern void ClientActivityLockedForLicenseTimeout();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void ClientActivityUnlockedForLicenseTimeout();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x71)]
        public virtual extern bool CanCopyItem([In] uint ItemID);
        /// <summary>
        /// CopyItem returns nothing, so CanCopyItem above is the only query this class offers
        /// before it; CalledFromContextMenu is a plain bool sent as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x72)]
        public virtual extern void CopyItem([In] uint ItemID, [In] bool CalledFromContextMenu);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x73)]
        public virtual extern bool CanPasteItem([In] uint TargetParentID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x74)]
        public virtual extern void PasteItem([In] uint TargetParentID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7d)]
        public virtual extern bool CanDuplicateItem([In] uint SeedID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x75)]
        public virtual extern bool CanPropagateItem([In] uint SeedID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7e)]
        public virtual extern void DuplicateItem([In] uint SeedID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x76)]
        public virtual extern void PropagateItem([In] uint SeedID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7b)]
        public virtual extern void PropagatePropertyChange([In] uint MasterID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7c)]
        public virtual extern void PropagateTableChange([In] uint MasterID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x77)]
        public virtual extern bool CanBreakLink([In] uint TargetID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern void BreakLink([In] uint TargetID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x79)]
        public virtual extern bool CanDeleteItem([In] uint TreeID);
        /// <summary>
        /// The three GetIn members take no arguments and return a bool read from the native object
        /// on each call; this class caches nothing between calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7f)]
        public virtual extern bool GetInPasteOperation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x81)]
        public virtual extern bool GetInPropagateChange();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        public virtual extern bool GetInPropagateOperation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        public virtual extern bool CanInsertFromLegacy([In] uint TargetID);
        /// <summary>
        /// uriFilenames is a single BSTR, so whatever it carries reaches the native side as one
        /// string, joined by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xd3)]
        public virtual extern void InsertFromLegacy([In] uint TargetID, [In, MarshalAs(UnmanagedType.BStr)] string uriFilenames);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xda)]
        public virtual extern void QAStandardPopupDialog();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xb9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LisFile([In] uint ID);
        /// <summary>
        /// Returns a uint of the same type as the RegisteredObject parameter taken by
        /// UserObjectAdd, SetUserObjectAdd, UserObjectAddToId, CanUserObjectAdd,
        /// UserObjectSetCanDelete and UserObjectSetIcon.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xba)]
        public virtual extern uint RegisterUserObject([In, MarshalAs(UnmanagedType.BStr)] string UserClass);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xbb)]
        public virtual extern void UserObjectAdd([In] uint RegisteredObject, [In] uint Class);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xbc)]
        public virtual extern void SetUserObjectAdd([In] uint RegisteredObject, [In] uint Class);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xbd)]
        public virtual extern uint UserObjectAddToId([In] uint RegisteredObject, [In] uint ID);
        /// <summary>
        /// Parameter order is parentId then RegisteredObject, the reverse of UserObjectAddToId,
        /// which takes RegisteredObject then ID. Both are uint, so swapped arguments compile
        /// silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(190)]
        public virtual extern bool CanUserObjectAdd([In] uint parentId, [In] uint RegisteredObject);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xbf)]
        public virtual extern void UserObjectSetCanDelete([In] uint RegisteredObject, [In] bool newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xc0)]
        public virtual extern void UserObjectSetIcon([In] uint RegisteredObject, [In, MarshalAs(UnmanagedType.BStr)] string iconName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xc1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object FindUserTreeItembyID([In] uint ItemID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xc2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LisFileDir([In] uint ID);
        /// <summary>
        /// The @ prefix makes file a plain identifier, so a named argument is written file: without
        /// the @.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xc3)]
        public virtual extern void AddToContextMenu([In, MarshalAs(UnmanagedType.BStr)] string @file);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xc4)]
        public virtual extern void CheckItemState([In] uint ID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xc5)]
        public virtual extern void AQWATrace([In, MarshalAs(UnmanagedType.BStr)] string TraceMessage);
        /// <summary>
        /// AQWAGetTraceVal and AQWACheckTraceVal both address a trace value by uint index; the
        /// first returns a string, the second takes a string TestTraceVal alongside the index and
        /// returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xc6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AQWAGetTraceVal([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xc7)]
        public virtual extern bool AQWACheckTraceVal([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string TestTraceVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(200)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetUnitString([MarshalAs(UnmanagedType.BStr)] string UnitType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xc9)]
        public virtual extern void AQWAJournal([In, MarshalAs(UnmanagedType.BStr)] string JournalMessage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xca)]
        public virtual extern KAQWAContextToolbarID GetIDForContextToolbarDisplay([In] uint ID);
        /// <summary>
        /// Elapse is an unsigned 32-bit value and so cannot be negative; its unit and the meaning
        /// of the returned uint are set by the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xcb)]
        public virtual extern uint AQWASetTimer([In, MarshalAs(UnmanagedType.BStr)] string ScriptCommand, [In] uint Elapse);
        /// <summary>
        /// One of the few members returning a signed int, so negative values can come back here,
        /// unlike the uint ids elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xcd)]
        public virtual extern int WB2GetCellState([In, MarshalAs(UnmanagedType.BStr)] string CellHash, [In, MarshalAs(UnmanagedType.BStr)] string Component);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xce)]
        public virtual extern void ResetStateSignalFiltering();
        /// <summary>
        /// GetMeshDataPtr returns an IDispatch-wrapped object, while SetMeshDataPtr and
        /// NullifyMeshDataPtr take no arguments, so what they set or clear depends wholly on the
        /// native object's own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xcf)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetMeshDataPtr();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xd0)]
        public virtual extern void SetMeshDataPtr();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xd1)]
        public virtual extern void NullifyMeshDataPtr();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xd4)]
        public virtual extern bool get_IsFeatureFlagOn([In, MarshalAs(UnmanagedType.BStr)] string Flag);
        /// <summary>
        /// Takes the assembly mesh as an IDispatch object, whereas MeshGenerate takes a uint id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xd5)]
        public virtual extern void MeshGenerateLegacy([In, MarshalAs(UnmanagedType.IDispatch)] object AssemblyMesh);
        /// <summary>
        /// Returns a bool for a single uint id. Its dispatch id is 0xd9, that is 217, though it is
        /// declared last after 0xd8, 0xda and 0xdb appeared earlier.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xd9)]
        public virtual extern bool CheckResultInputForParameters([In] uint ID);
    }
}

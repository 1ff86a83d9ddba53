/*
 * Declares the managed view of a native COM geometry-modeller object, so .NET code can drive it
 * through a runtime callable wrapper: session start and shutdown, file open and save, planes and
 * sketches, selection lists, body and face visibility, error records, units and preferences. No
 * managed logic runs here. Each call is forwarded by the COM interop marshaler, which converts
 * BSTR, interface-pointer and array arguments as the attributes direct and turns a failing HRESULT
 * into an exception. Early-bound calls use vtable slots taken from declaration order, while
 * late-bound callers use the DispId numbers. Results such as IAnsPlane, IAnsFace and IAnsEdge3d
 * objects are meant to be passed back into other members, for example planes into SetActivePlane
 * or OffsetPlane.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGObjects;

/// <summary>
/// The GUID is the interface ID the runtime passes to QueryInterface when a COM object is cast to
/// this type, so it must equal the native IID. ComImport means instances exist only as wrappers
/// over native objects. Because dual interfaces bind early-bound calls by slot position in
/// declaration order, inserting, removing or reordering members shifts every later slot. The
/// DispIds are not in numeric order (108 follows 4, and 916 and 2000 sit mid-list), so the numbers
/// do not define that order.
/// </summary>
[Guid("54af6f54-a143-4c2c-b268-17e90c3379f6")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsGeomModeller
{
    /// <summary>
    /// No member uses PreserveSig, so the marshaler checks each native HRESULT and throws on
    /// failure. Int and object return values are the native out-retval results, not status codes.
    /// </summary>
    [DispId(1)]
    void Initialize();

    [DispId(2)]
    void InitializeAddIns();

    [DispId(3)]
    void Shutdown();

    /// <summary>
    /// The result comes back through an out parameter as an IUnknown pointer. The caller receives
    /// an untyped wrapper and must cast it to a ComImport interface the object answers before using
    /// it in a typed way.
    /// </summary>
    [DispId(4)]
    void GetPreferences([MarshalAs(UnmanagedType.IUnknown)] out object pPrefs);

    /// <summary>
    /// The marshaler allocates a BSTR for fileName for the duration of the call. It converts the
    /// returned BSTR into a managed string and releases the native copy, so callers never handle
    /// BSTR memory themselves.
    /// </summary>
    [DispId(108)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string ReadAGDBImportFileHeader([In][MarshalAs(UnmanagedType.BStr)] string fileName);

    /// <summary>
    /// Flags such as autosave are plain ints, not bool, across this interface. Their allowed values
    /// are fixed by the native side, and nothing here validates them.
    /// </summary>
    [DispId(5)]
    int FileOpen([In][MarshalAs(UnmanagedType.BStr)] string filename, [In] int autosave);

    /// <summary>
    /// The default of 0 is compiled into each C# call site that omits the argument. Late-bound
    /// callers going through IDispatch do not get this default from the declaration.
    /// </summary>
    [DispId(6)]
    int FileSaveAs([In][MarshalAs(UnmanagedType.BStr)] string filename, [In] int fileExport = 0);

    /// <summary>
    /// Both arguments cross as IUnknown pointers. A managed object passed here is exposed to native
    /// code through a COM callable wrapper, while an existing runtime callable wrapper hands over
    /// its underlying native pointer.
    /// </summary>
    [DispId(7)]
    void SetGraphicsService([In][MarshalAs(UnmanagedType.IUnknown)] object service, [In][MarshalAs(UnmanagedType.IUnknown)] object guimgr);

    /// <summary>
    /// The int result is passed through unchanged. Unlike IsLicenseStudent near the end, no
    /// conversion to bool happens, so the caller sees the raw native value.
    /// </summary>
    [DispId(8)]
    int IsInitialized();

    [DispId(9)]
    int IsDSPlugInLoaded();

    [DispId(10)]
    void AutoSave();

    /// <summary>
    /// UnmanagedType.Interface returns a typed IAnsPlane wrapper. This plane and the two from the
    /// following getters are the kind of object SetActivePlane, PlaneFromPlane, OffsetPlane and
    /// RotatePlane accept.
    /// </summary>
    [DispId(11)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsPlane GetXYPlane();

    [DispId(12)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsPlane GetXZPlane();

    [DispId(13)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsPlane GetYZPlane();

    [DispId(14)]
    void SetActivePlane([In][MarshalAs(UnmanagedType.Interface)] IAnsPlane piPlane);

    [DispId(15)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsPlane GetActivePlane();

    [DispId(16)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsPlane PlaneFromPlane([In][MarshalAs(UnmanagedType.Interface)] IAnsPlane p);

    [DispId(17)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsPlane PlaneFromFace([In][MarshalAs(UnmanagedType.Interface)] IAnsFace face);

    /// <summary>
    /// All six doubles go by value in declared order. The marshaler checks nothing, so swapping the
    /// first three with the last three produces a different plane without any error.
    /// </summary>
    [DispId(18)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsPlane PlaneFromPointNormal([In] double xo, [In] double yo, [In] double zo, [In] double xn, [In] double yn, [In] double zn);

    /// <summary>
    /// The point argument is typed IAnsEdge rather than a vertex type. Whatever object is passed
    /// must answer QueryInterface for IAnsEdge, and edge must answer for IAnsEdge3d.
    /// </summary>
    [DispId(19)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsPlane PlaneFromPointLine([In][MarshalAs(UnmanagedType.Interface)] IAnsEdge point, [In][MarshalAs(UnmanagedType.Interface)] IAnsEdge3d edge);

    /// <summary>
    /// No plane is returned, so the effect of the offset is not visible through the return value.
    /// Callers must look at the passed plane or query the modeller afterwards.
    /// </summary>
    [DispId(20)]
    void OffsetPlane([In][MarshalAs(UnmanagedType.Interface)] IAnsPlane p, [In] double offset);

    [DispId(21)]
    void RotatePlane([In][MarshalAs(UnmanagedType.Interface)] IAnsPlane p, [In][MarshalAs(UnmanagedType.Interface)] IAnsEdge rotate_axis, [In] double angle);

    [DispId(22)]
    void SetModifyFlag(int m);

    [DispId(23)]
    void BeginUserScript();

    [DispId(24)]
    void EndUserScript();

    [DispId(25)]
    int IsClipboardValid();

    /// <summary>
    /// A read-write property becomes two methods, a getter and a setter, that share DispId 26 for
    /// late binding and take consecutive vtable slots here.
    /// </summary>
    [DispId(26)]
    int NeedsSaving { get; [param: In] set; }

    [DispId(27)]
    void SetWBPrefMgr([In][MarshalAs(UnmanagedType.Interface)] WBUtils.IWBPreferenceManager pPrefMgr);

    [DispId(28)]
    void NewSession([In] int clearFlag);

    [DispId(29)]
    void SaveCheck();

    [DispId(31)]
    int MultiSelCompatable();

    [DispId(32)]
    int MenuExclusive();

    [DispId(33)]
    int SelectSketchesVisible();

    [DispId(34)]
    int SelectFixedPlane();

    [DispId(35)]
    int MultiBodySuppress();

    [DispId(36)]
    int MultiBodyVisible();

    [DispId(37)]
    void SetCADSourceFlag([In] int fromStartPage);

    /// <summary>
    /// The label travels as a raw sbyte array, not a string, so the caller does its own text
    /// encoding; no managed string conversion happens, unlike the BStr parameters. Native code
    /// writes matId and density, and their values are copied back as out results.
    /// </summary>
    [DispId(38)]
    void GetMCNPMaterial([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] bodyLabel, out int matId, out double density);

    [DispId(40)]
    int LoadPreference([In] int newStartUp, [In] int clearFlag, [In] int allowFolderPrompt);

    /// <summary>
    /// Pairs with getImportFileName: read the count first, then ask for each name by index. This
    /// declaration does not fix whether indexes start at 0 or 1.
    /// </summary>
    [DispId(42)]
    int getNumImportFiles();

    [DispId(43)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getImportFileName([In] int index);

    [DispId(44)]
    void RegisterAllDMImports();

    [DispId(45)]
    void InsureInteropEventMgr([In][MarshalAs(UnmanagedType.IUnknown)] object guimgr);

    [DispId(46)]
    void UnRegisterAllDMImports();

    /// <summary>
    /// Only the address of the caller's single uint crosses the boundary. nFaces travels as a
    /// separate argument, and nothing in this declaration ties the count to the storage behind that
    /// reference. The geometry tag is marshaled as its declared type agmTypes.ansGeomTag.
    /// </summary>
    [DispId(50)]
    void SetBodyFacesToFacet([In] agmTypes.ansGeomTag bodyGeomTag, [In] int nFaces, [In] ref uint faces);

    /// <summary>
    /// An IDispatch result arrives as an untyped object. Callers either use dynamic, which
    /// dispatches by member name through IDispatch, or cast it to a ComImport interface with a
    /// matching GUID.
    /// </summary>
    [DispId(51)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetFeatureFromLabel([In][MarshalAs(UnmanagedType.BStr)] string label);

    [DispId(55)]
    int HasValidModelName { get; }

    [DispId(56)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetPartManager();

    [DispId(57)]
    void exportScript([In][MarshalAs(UnmanagedType.BStr)] string fileName);

    [DispId(58)]
    void setContextChange([In][MarshalAs(UnmanagedType.BStr)] string contextString);

    [DispId(59)]
    void FindCurveSurfCountsInModel();

    /// <summary>
    /// Enum arguments such as curveType are marshaled as their underlying integer value. An
    /// out-of-range value reaches the native side unchecked.
    /// </summary>
    [DispId(60)]
    int GetCurveCount([In] agmTypes.ansEdgeType curveType);

    [DispId(61)]
    int GetSurfaceCount([In] agmTypes.ansSurfaceType surfType);

    [DispId(62)]
    void HighlightCurveSurfTypes([In] int curveTypes, [In] int surfTypes);

    [DispId(65)]
    void Freeze();

    [DispId(68)]
    void FindDupBodyLabels();

    [DispId(69)]
    void ParasolidSnapshot([In][MarshalAs(UnmanagedType.BStr)] string fileName);

    [DispId(70)]
    void ParasolidStatistics();

    [DispId(71)]
    void ParasolidDebug([In] int journalFlag, [In] int debugFlag, [In] int customFlag);

    [DispId(72)]
    void SetSignalHandling([In] int signalHandlingFlag);

    [DispId(73)]
    void ActivateNSItems();

    [DispId(75)]
    void FindEntity([In] double gp, [In] double sn, [In][MarshalAs(UnmanagedType.BStr)] string label, [In] int multiSelect);

    [DispId(76)]
    void StopGraphicsSelection();

    [DispId(77)]
    void AllowGraphicsSelection();

    [DispId(78)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsSketch GetCurrentSketch();

    [DispId(79)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsSketch ActivatePlaneSketch();

    [DispId(190)]
    void ShowIcepakBodiesEligibleForExport();

    [DispId(191)]
    void ResetView();

    [DispId(192)]
    void SaveAsIcepakModel([In][MarshalAs(UnmanagedType.BStr)] string fileName);

    [DispId(193)]
    void ShowIcepakBodiesNotEligibleForExport();

    [DispId(194)]
    int GetPrefInt([In][MarshalAs(UnmanagedType.BStr)] string id);

    [DispId(195)]
    double GetPrefDouble([In][MarshalAs(UnmanagedType.BStr)] string id);

    /// <summary>
    /// DispId 916 sits among numbers in the 190s, so its place in the vtable comes from its
    /// position here, not from the number.
    /// </summary>
    [DispId(916)]
    int ModelState();

    [DispId(81)]
    int GetBodyCount();

    [DispId(82)]
    double ModelLength();

    [DispId(84)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsFaces ModelFaces();

    [DispId(85)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsEdges3d ModelEdges();

    [DispId(86)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsSpots ModelSpots();

    /// <summary>
    /// Volume comes back as a BSTR, not a number. StringToDouble, further down, takes a BSTR and
    /// returns a double if the caller needs a numeric value.
    /// </summary>
    [DispId(87)]
    string ModelVolume { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(88)]
    string ModelArea { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(89)]
    int ModelVertices { get; }

    [DispId(93)]
    int ModelNumSpots { get; }

    [DispId(94)]
    int ModelNumSpotsExpired { get; }

    [DispId(95)]
    void FileExport([In][MarshalAs(UnmanagedType.BStr)] string filename);

    [DispId(96)]
    void DCubedDebug([In] int debugFlag);

    [DispId(90)]
    void ResetIdNums([In] int num);

    [DispId(92)]
    void MoveCursor([In][MarshalAs(UnmanagedType.Interface)] IAnsPlane pl, [In] double xs, [In] double ys, [In] int LMB_code);

    /// <summary>
    /// The int result is the native out-retval. The meaning of index and of the returned value is
    /// defined natively and not checked here.
    /// </summary>
    [DispId(136)]
    int Select3dEdge([In] int index, [In] double xs, [In] double ys, [In] double zs);

    [DispId(137)]
    int Select3dFace([In] int index, [In] double xs, [In] double ys, [In] double zs);

    [DispId(138)]
    int Select3dVertex([In] int index, [In] int type, [In] int flag, [In] double xs, [In] double ys, [In] double zs);

    [DispId(139)]
    int Select3dBody([In] int index, [In] double xs, [In] double ys, [In] double zs);

    [DispId(140)]
    int Select3dVertex2([In] int index, [In] double xs, [In] double ys, [In] double zs);

    [DispId(141)]
    int Select3dEntity([In] int type, [In] int seqNum, [In] double xs, [In] double ys, [In] double zs);

    [DispId(97)]
    int ModelVersion { get; }

    /// <summary>
    /// Both accessors marshal through BSTR: the getter's native string is released after
    /// conversion, and the setter's argument is allocated for the call only.
    /// </summary>
    [DispId(98)]
    string ModelPath { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(99)]
    string ModelName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(100)]
    object ModelPrefs { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(101)]
    object AssemblyMgr { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(103)]
    void ansClearTransientSet();

    [DispId(104)]
    void addSketchHeaderMarkerUndoRecord();

    [DispId(105)]
    void DeleteExtraAutoSaves();

    [DispId(106)]
    void DeleteAutoSaveFiles();

    [DispId(109)]
    void SetAxisLengthForUnit([In] int i, [In] double len);

    [DispId(110)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPlugInInstance();

    [DispId(111)]
    int GetCurrentLengthUnit();

    [DispId(112)]
    object StringTable { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(113)]
    int GetCurrentAngularUnit();

    /// <summary>
    /// The same caller variable supplies the input and receives the result. A double is blittable,
    /// so the variable changes in place once the call returns.
    /// </summary>
    [DispId(114)]
    void GetDistInModelerUnit([In] [Out] ref double _value);

    [DispId(115)]
    int AllowSave();

    [DispId(116)]
    int DisplayNoSaveMode();

    [DispId(117)]
    int GetFaceCount();

    [DispId(118)]
    int GetEdgeCount();

    [DispId(119)]
    string ParentDependencies { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(120)]
    string ChildrenDependencies { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(121)]
    object AnalysisTools { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(122)]
    object TestbenchTools { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(123)]
    object Interop { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Three text-like arguments are marshaled two different ways. identity and text2 each pass the
    /// address of a single caller-owned sbyte, while text1 is converted to a BSTR.
    /// </summary>
    [DispId(124)]
    void StatusBar([In] int action, [In] ref sbyte identity, [In][MarshalAs(UnmanagedType.BStr)] string text1, [In] ref sbyte text2);

    [DispId(125)]
    object ThermalTools { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(126)]
    int ModelContainsFirstFeatureAsImportAndIsNeverGenerated();

    [DispId(127)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetActiveConversionFeature();

    [DispId(128)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetInsertedConversionFeatureID();

    [DispId(129)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetLastActiveFeature();

    [DispId(130)]
    void SetNextToLastActiveFeature([In][MarshalAs(UnmanagedType.IDispatch)] object featDisp);

    [DispId(131)]
    void exportCSToScript([In][MarshalAs(UnmanagedType.BStr)] string fileName);

    [DispId(132)]
    int EnvVarActive([In][MarshalAs(UnmanagedType.BStr)] string envVar);

    [DispId(301)]
    int constant([In][MarshalAs(UnmanagedType.BStr)] string key);

    /// <summary>
    /// The return value is the agmTypes.ansModelerLicenseStatus enum, marshaled from its underlying
    /// integer. The parameter name _BIDL_NAME_0000 carries no meaning in this declaration.
    /// </summary>
    [DispId(397)]
    agmTypes.ansModelerLicenseStatus GetModelerLicenseStatus([In] int _BIDL_NAME_0000);

    [DispId(398)]
    int READY { get; }

    [DispId(399)]
    int DEBUG_MODE { get; }

    /// <summary>
    /// The block of read-write int and double settings starting here each uses a getter and setter
    /// pair under one DispId. The setter values pass by value with no range checks on the managed
    /// side.
    /// </summary>
    [DispId(401)]
    int ParasolidTransmitVersion { get; [param: In] set; }

    [DispId(402)]
    int IGESExportType { get; [param: In] set; }

    [DispId(403)]
    int AlphaFeatures { get; [param: In] set; }

    [DispId(404)]
    int BetaFeatures { get; [param: In] set; }

    [DispId(405)]
    int PointFeatureLimit { get; [param: In] set; }

    [DispId(406)]
    double AdjacentSmoothAngle { get; [param: In] set; }

    [DispId(407)]
    int MeasureSelectionLimit { get; [param: In] set; }

    [DispId(408)]
    int BodyValidation { get; [param: In] set; }

    [DispId(409)]
    int AutoSaveLimit { get; [param: In] set; }

    [DispId(410)]
    int AutoSaveFrequency { get; [param: In] set; }

    [DispId(411)]
    int FrequencyCounter { get; [param: In] set; }

    [DispId(412)]
    int XZZXDir { get; [param: In] set; }

    [DispId(413)]
    int ProbGeomLimit { get; [param: In] set; }

    [DispId(414)]
    int STEPExportType { get; [param: In] set; }

    [DispId(415)]
    int MCNPOptions { get; [param: In] set; }

    [DispId(416)]
    int ElectronicOptions { get; [param: In] set; }

    [DispId(417)]
    int PropagateSelection { get; [param: In] set; }

    [DispId(418)]
    int AutogenerateImportedGeometry { get; [param: In] set; }

    [DispId(419)]
    int AVZExportFrequency { get; [param: In] set; }

    [DispId(500)]
    void Regen();

    [DispId(506)]
    int GetRegenFeatureIndex();

    /// <summary>
    /// featureIndex shares the int type returned by GetRegenFeatureIndex, so a value read from that
    /// method can be passed straight back here.
    /// </summary>
    [DispId(507)]
    void RegenAtFeatureIndex([In] int featureIndex);

    [DispId(555)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMassProperties ModelMassProperties();

    [DispId(556)]
    IAnsParameterMgr ParameterMgr { [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(557)]
    IAnsCrossSectionLibraryMgr CrossSectionLibraryMgr { [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(559)]
    string AppletRegistryPath { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(560)]
    string TempDir { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(601)]
    void ClearAllErrors();

    [DispId(603)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDisplayFeatureErrors([In] int type, [In][MarshalAs(UnmanagedType.BStr)] string featureName);

    [DispId(604)]
    void DisplayWarning([In][MarshalAs(UnmanagedType.BStr)] string error_id);

    [DispId(605)]
    void DisplayMessage([In][MarshalAs(UnmanagedType.BStr)] string message, [In] int type);

    /// <summary>
    /// line is an int and the other five arguments are separate BSTRs. Passing null for a string
    /// sends a null BSTR rather than an empty one.
    /// </summary>
    [DispId(606)]
    void addError([In][MarshalAs(UnmanagedType.BStr)] string error_id, [In][MarshalAs(UnmanagedType.BStr)] string more_info, [In][MarshalAs(UnmanagedType.BStr)] string context_id, [In][MarshalAs(UnmanagedType.BStr)] string user_label, [In][MarshalAs(UnmanagedType.BStr)] string file, [In] int line);

    [DispId(607)]
    void getLastHRESULT([In][MarshalAs(UnmanagedType.BStr)] string user_label);

    [DispId(608)]
    int Errors { get; }

    [DispId(609)]
    int FatalErrors { get; }

    [DispId(610)]
    int get_FeatureWarnings([In][MarshalAs(UnmanagedType.BStr)] string fName);

    [DispId(611)]
    int get_FeatureErrors([In][MarshalAs(UnmanagedType.BStr)] string fName);

    [DispId(612)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDisplayBodyErrors([In] int type, [In][MarshalAs(UnmanagedType.BStr)] string bodyName, [In] uint errorBits);

    /// <summary>
    /// If a C# caller omits mark, the compiled call sends -1. Marks share the int type used by
    /// GetCurrentMark and ClearErrorsUptoMark, so a saved mark can be passed here.
    /// </summary>
    [DispId(613)]
    void RemoveLastError([In] int mark = -1);

    [DispId(614)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ErrorMessage([In][MarshalAs(UnmanagedType.BStr)] string err_id);

    /// <summary>
    /// i has no [In] attribute, but a by-value uint is marshaled in one direction anyway, so the
    /// declaration behaves the same as [In].
    /// </summary>
    [DispId(615)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_WarningMessage([In][MarshalAs(UnmanagedType.BStr)] string err_id, uint i);

    [DispId(616)]
    string LastErrorMessage { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(617)]
    void DisplayMemoryError();

    [DispId(618)]
    void ClearFeatureErrors([In][MarshalAs(UnmanagedType.BStr)] string fName);

    [DispId(619)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDisplayFeatureGroupErrors([In] int type, [In][MarshalAs(UnmanagedType.BStr)] string featureName, [In][MarshalAs(UnmanagedType.BStr)] string groupId);

    [DispId(620)]
    int GetFeatureGroupErrors([In][MarshalAs(UnmanagedType.BStr)] string featureName, [In][MarshalAs(UnmanagedType.BStr)] string groupId);

    [DispId(622)]
    void setGlobalStringTable();

    [DispId(623)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getLocalized([In][MarshalAs(UnmanagedType.BStr)] string string_id);

    [DispId(624)]
    int getIntCode([In][MarshalAs(UnmanagedType.BStr)] string string_id);

    [DispId(625)]
    object Units { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(626)]
    object Defaults { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(627)]
    int DisplayMode { get; [param: In] set; }

    /// <summary>
    /// Write-only: no getter is declared, so a value set here cannot be read back through this
    /// interface. TempValue below works the same way.
    /// </summary>
    [DispId(628)]
    int temporaryMagic { [param: In] set; }

    [DispId(629)]
    void debug([In] int code, [In][MarshalAs(UnmanagedType.BStr)] string txt);

    [DispId(630)]
    double StringToDouble([In][MarshalAs(UnmanagedType.BStr)] string bstr);

    [DispId(631)]
    int ModelStatus { get; }

    [DispId(632)]
    int IsModelGenerated { get; }

    [DispId(633)]
    int Busy { get; [param: In] set; }

    /// <summary>
    /// keyCode is a 16-bit short. Wider key values must be narrowed by the caller before the call.
    /// </summary>
    [DispId(634)]
    int AllowHotKeys([In] short keyCode);

    [DispId(635)]
    int InsertFeature { get; [param: In] set; }

    [DispId(636)]
    int GetActivePlaneLock();

    [DispId(637)]
    int TempValue { [param: In] set; }

    [DispId(638)]
    void highlightConRefEdges([In] int seqNum);

    [DispId(639)]
    void clearFeaturePreview();

    [DispId(640)]
    void SetInsertFeature([In] int flag);

    [DispId(641)]
    object AgmService { [return: MarshalAs(UnmanagedType.IUnknown)] get; }

    /// <summary>
    /// mark is passed by reference in both directions, so the caller's variable supplies an input
    /// and holds the current mark afterwards. Keep that int to pass later to ClearErrorsUptoMark or
    /// RemoveLastError.
    /// </summary>
    [DispId(642)]
    void GetCurrentMark([In][Out] ref int mark);

    /// <summary>
    /// Both marks are ints. Omitting mark2 in C# sends -1 from the compiled default, and late-bound
    /// callers get no default.
    /// </summary>
    [DispId(643)]
    void ClearErrorsUptoMark([In] int mark1, [In] int mark2 = -1);

    [DispId(644)]
    int FromWB2 { get; [param: In] set; }

    [DispId(645)]
    void UpdatePrefsFromWB2([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsVARIANTColl globalPreferences);

    [DispId(646)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetAllErrorsWarnings([In] int type);

    [DispId(695)]
    void DisplaySNAndGPs([In] int flag);

    [DispId(696)]
    void ToggleFacetWireFrameDisplay();

    [DispId(697)]
    void CustomDebugRoutineInAGObject([In] int intArg, [In] double doubleArg, [In][MarshalAs(UnmanagedType.BStr)] string bstrArg);

    [DispId(698)]
    void LoadDLLAndExecuteFunction();

    [DispId(699)]
    void LoadDLLAndExecuteFunctionWA([In][MarshalAs(UnmanagedType.BStr)] string LibName, [In][MarshalAs(UnmanagedType.BStr)] string FuncName);

    /// <summary>
    /// numAttribNames travels both ways. attribNames comes back as a raw pointer that the marshaler
    /// neither copies nor frees, so reading the names, and any release the native side expects, is
    /// left to the caller.
    /// </summary>
    [DispId(700)]
    void getExistingAttribFeatNames([In][Out] ref int numAttribNames, out IntPtr attribNames);

    /// <summary>
    /// bodyRefIds must point to unmanaged or pinned memory that stays valid during the call.
    /// numEntities is a separate argument that the marshaler never compares with that memory.
    /// </summary>
    [DispId(701)]
    void UndoPS2DSConversion([In] int numEntities, [In] IntPtr bodyRefIds);

    [DispId(702)]
    int IsLargeModelSupportON();

    [DispId(703)]
    void UndoDS2PSConversion([In] int numBodies, [In] IntPtr bodyRefIds);

    /// <summary>
    /// Same label convention as GetMCNPMaterial: a raw sbyte array the caller fills, with partSeqNo
    /// copied back as an out value.
    /// </summary>
    [DispId(704)]
    void getPartSeqNum([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] bodyLabel, out int partSeqNo);

    [DispId(705)]
    int ToggleUnitSysChange();

    [DispId(706)]
    int IsUnitsChangeEnabled();

    [DispId(707)]
    double GetLengthConversionFactor();

    [DispId(708)]
    double GetAngleConversionFactor();

    [DispId(709)]
    double GetModelTolerance();

    /// <summary>
    /// The result arrives only through the out parameter, so the method itself returns nothing and
    /// the caller reads angleInRadian after the call.
    /// </summary>
    [DispId(710)]
    void GetSessionAngleInRadian([In] double angleInModelerUnit, out double angleInRadian);

    [DispId(711)]
    int IsModelToleranceEditable();

    [DispId(712)]
    int IsLMSEditable();

    [DispId(713)]
    int IsModelEmpty();

    [DispId(714)]
    void UpdateSketchGridDefaults();

    [DispId(715)]
    void SetSessionUnitBeingChanged([In] int unitBeingChanged);

    [DispId(716)]
    void SetDataForSTProgress([In] double partPercent);

    [DispId(717)]
    string ExternalProductVersion { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(718)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHeaderAGP();

    [DispId(719)]
    string CopyrightYear { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(801)]
    void SuppressBody();

    [DispId(802)]
    void UnsuppressBody();

    [DispId(803)]
    void UnsuppressAllBodies();

    [DispId(804)]
    void InvertSuppressionSet();

    [DispId(805)]
    void HideBody();

    [DispId(806)]
    void ShowBody();

    [DispId(807)]
    void ShowAllBodies();

    [DispId(808)]
    void HideAllOtherBodies();

    [DispId(809)]
    int SuppressedBodiesExist();

    [DispId(810)]
    int HiddenBodiesExist();

    [DispId(811)]
    int BodiesExist();

    [DispId(813)]
    int ShowMeasureSelection();

    [DispId(814)]
    void SetMeasureSelection([In] int v);

    [DispId(815)]
    void FormBodyGroup();

    [DispId(816)]
    void FormInstance();

    [DispId(817)]
    int VisibleBodiesExist();

    [DispId(818)]
    int deleteFeatureListSize();

    [DispId(819)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getdeleteFeatureList([In] int v);

    [DispId(820)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object WhichBodyGroup();

    [DispId(821)]
    int UnselectedVisibleBodiesExist();

    [DispId(822)]
    int SelectedVisibleBodiesExist();

    [DispId(823)]
    int SelectedUnSuppressedBodiesExist();

    [DispId(825)]
    void ExplodeMultipleBodyGroups();

    [DispId(826)]
    void DisplayProblematicGeoms();

    [DispId(827)]
    object SelectionMgr { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(828)]
    void ReverseWindingBody();

    [DispId(830)]
    void HideFaces();

    [DispId(831)]
    void HideOtherFaces();

    [DispId(832)]
    void HideAllOtherFaces();

    [DispId(833)]
    void ShowFacesOnSelBodies();

    [DispId(834)]
    void ShowAllFaces();

    [DispId(835)]
    int HiddenFacesExist();

    [DispId(836)]
    int GetTreeViewFlag();

    [DispId(837)]
    void HideNeighbourFacesBySelection();

    [DispId(838)]
    void ShowNeighbourFacesBySelection();

    [DispId(839)]
    int IsSpotVisible();

    [DispId(901)]
    int GetEdge3dSelListSize();

    [DispId(902)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsEdge3d GetEdge3dSelListIndex([In] int index);

    [DispId(903)]
    int GetFaceSelListSize();

    [DispId(904)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsFace GetFaceSelListIndex([In] int index);

    [DispId(905)]
    int GetBodySelListSize();

    [DispId(906)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsBody GetBodySelListIndex([In] int index);

    [DispId(907)]
    int IsFeatureDeletable();

    [DispId(908)]
    int GetVertexSelListSize();

    [DispId(909)]
    int GetSpotSelListSize();

    [DispId(910)]
    int GetSketchSelListSize();

    [DispId(911)]
    int GetPlaneSelListSize();

    [DispId(912)]
    int Get2DSelListSize();

    [DispId(913)]
    int GetDimenSelListSize();

    [DispId(914)]
    int Get0DSelListSize();

    [DispId(915)]
    int GetSelSetListSize();

    [DispId(917)]
    void HighlightDependentBodies([In] int relationType);

    [DispId(918)]
    int DoesSelectedBodyHaveActiveParent();

    [DispId(919)]
    int DoesSelectedBodyHaveActiveChildren();

    [DispId(920)]
    int GetPointSelListSize();

    [DispId(1000)]
    object OnSave { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(1001)]
    object OnLoad { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(1002)]
    object OnTrackedEdge { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(1003)]
    void AllPlanesTrackedEdgeEvent();

    [DispId(1004)]
    void ClearEdgeTracking();

    [DispId(1005)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsFaces getFacesFromLabel([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] label);

    /// <summary>
    /// The getter returns a typed AnsCoreObjects.IAnsDelegate interface wrapper rather than an
    /// IDispatch object, so callers get the typed members without a cast.
    /// </summary>
    [DispId(1006)]
    AnsCoreObjects.IAnsDelegate OnActivateAttachProgress { [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1007)]
    AnsCoreObjects.IAnsDelegate OnActivateExportProgress { [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1008)]
    void AdvanceCurrentRollmark();

    [DispId(1009)]
    string AutoSaveFileName { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(1010)]
    int GetEdge3dPostSelListSize();

    [DispId(1011)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsEdge3d GetEdge3dPostSelListIndex([In] int index);

    [DispId(1012)]
    int UnsupSolidBodiesExist();

    [DispId(1013)]
    int UnsupSurfaceBodiesExist();

    [DispId(1014)]
    int UnsupLineBodiesExist();

    [DispId(1015)]
    void SuppressSolidBodies();

    [DispId(1016)]
    void SuppressSurfaceBodies();

    [DispId(1017)]
    void SuppressLineBodies();

    [DispId(1018)]
    int SupSolidBodiesExist();

    [DispId(1019)]
    int SupSurfaceBodiesExist();

    [DispId(1020)]
    int SupLineBodiesExist();

    [DispId(1021)]
    void UnsuppressSolidBodies();

    [DispId(1022)]
    void UnsuppressSurfaceBodies();

    [DispId(1023)]
    void UnsuppressLineBodies();

    [DispId(1024)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDisplayBodyGroupErrors([In] [MarshalAs(UnmanagedType.BStr)] string bodyGroupName);

    [DispId(1025)]
    void SuppressBodygroup([In][MarshalAs(UnmanagedType.Interface)] IAnsBodyGroup bodygroup);

    [DispId(1026)]
    void UnsuppressBodygroup([In][MarshalAs(UnmanagedType.Interface)] IAnsBodyGroup bodygroup);

    [DispId(1027)]
    void ICDecompose();

    [DispId(1028)]
    void ICAnimate();

    [DispId(1029)]
    void ClearFacesFromBodyAttr([In] agmTypes.ansGeomTag bodyGeomTag);

    [DispId(1030)]
    int ICGetButtonState([In][MarshalAs(UnmanagedType.BStr)] string buttonName);

    [DispId(1031)]
    void DeleteICFeaturesBelowInputManager();

    [DispId(1032)]
    int CheckForAnimationAndDecomposition();

    /// <summary>
    /// DispId 2000 is declared between 1032 and 1033. Moving it to match numeric order would shift
    /// every later vtable slot.
    /// </summary>
    [DispId(2000)]
    void ExportDisplayFacets([In][MarshalAs(UnmanagedType.BStr)] string bodyLabel, [In][MarshalAs(UnmanagedType.BStr)] string fileName);

    [DispId(1033)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object get_ParentConversionFeature([In][MarshalAs(UnmanagedType.IDispatch)] object pFeature);

    [DispId(1034)]
    int get_IsPSConversionFailed([In][MarshalAs(UnmanagedType.IDispatch)] object pFeature);

    [DispId(1035)]
    void ApplyJointAttributes();

    [DispId(1036)]
    int get_IsTheFeatAfterShareTopo([In][MarshalAs(UnmanagedType.IDispatch)] object pFeature);

    [DispId(1037)]
    void MemoryPartitionStatistics();

    [DispId(1038)]
    int IsFeatureAlive([In][MarshalAs(UnmanagedType.IDispatch)] object pFeature);

    [DispId(1039)]
    void ICPreprocess();

    [DispId(1040)]
    void SetAllPartBodiesSTToDefault();

    [DispId(1041)]
    void ICGetSolverData([In][MarshalAs(UnmanagedType.BStr)] string iKey, [In][MarshalAs(UnmanagedType.BStr)] string iPath);

    /// <summary>
    /// coord and guessParams are raw pointers. The caller owns that memory and must keep it valid
    /// during the call, and nothing here states how many values each must hold.
    /// </summary>
    [DispId(1042)]
    int IsSpotOnFace([In] agmTypes.ansGeomTag face, [In] IntPtr coord, [In] IntPtr guessParams);

    [DispId(1043)]
    void SetUnits([In] int length, [In] int angular, [In] int largeModelSupportState);

    [DispId(1044)]
    int UpgradeAllFeatures([In] int upgradeModel);

    [DispId(1045)]
    int UpgradeFeaturesBySel();

    [DispId(1046)]
    int HaveFeaturesAfterShareTopo();

    /// <summary>
    /// Unlike the BStr and sbyte[] labels elsewhere, label is converted to a null-terminated ANSI
    /// string in the system code page. Characters outside that code page can be lost in the
    /// conversion.
    /// </summary>
    [DispId(1047)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object getBodyFromLabel([In][MarshalAs(UnmanagedType.LPStr)] string label);

    [DispId(1048)]
    void FormFeatureGroup();

    /// <summary>
    /// pFeature is an IDispatch argument. A managed object passed here is exposed through a COM
    /// callable wrapper, and the result is another untyped IDispatch wrapper.
    /// </summary>
    [DispId(1049)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object get_ParentFeatureGroup([
        In][MarshalAs(UnmanagedType.IDispatch)] object pFeature);

    /// <summary>
    /// Read the size here before calling getGroupedFeatureList with an index. This declaration does
    /// not set the valid index range.
    /// </summary>
    [DispId(1050)]
    int groupedFeatureListSize();

    [DispId(1051)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getGroupedFeatureList([In] int v);

    [DispId(1052)]
    void clearRegroupedFeatureList();

    [DispId(1053)]
    void ExplodeFeatureGroup();

    [DispId(1054)]
    int NumFeatureGroupSelected();

    [DispId(1055)]
    int CanSelectedFeaturesBeGrouped();

    [DispId(1056)]
    void SetBodiesAndPartsOrderingFlag([In] int sort);

    [DispId(1057)]
    int GetBodiesAndPartsOrderingFlag();

    [DispId(1058)]
    int IsFeatureSelected([In][MarshalAs(UnmanagedType.BStr)] string featName);

    [DispId(1059)]
    void ICPreview([In] int Display);

    [DispId(1060)]
    int IsFeatureGroup([In][MarshalAs(UnmanagedType.BStr)] string featName);

    [DispId(1061)]
    void RegroupFeatureGroup();

    [DispId(1062)]
    int CanSelectedFeaturesBeRegrouped();

    [DispId(1063)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetRegroupedFeature();

    [DispId(1064)]
    void ICKeyGridFunction([In] int Operation);

    [DispId(1065)]
    object CriterionSelectionMgr { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(1066)]
    int InternalProductVersion { get; }

    /// <summary>
    /// This is the only bool member. In COM interop, bool marshals by default as a 2-byte
    /// VARIANT_BOOL, whose true value is -1, so this result is converted while the int flags
    /// elsewhere are not.
    /// </summary>
    [DispId(1067)]
    bool IsLicenseStudent();

    /// <summary>
    /// A read-write int setting like the preference block above. It is declared last, so appending
    /// new members after it leaves every existing vtable slot unchanged.
    /// </summary>
    [DispId(1068)]
    int AutomateParameterNames { get; [param: In] set; }
}

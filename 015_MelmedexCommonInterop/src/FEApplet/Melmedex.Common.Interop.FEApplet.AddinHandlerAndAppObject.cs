/*
 * Gives .NET code typed access to two COM types: the application object and the add-in handler it
 * exposes. No member has a managed body. Each one is marked InternalCall with the Runtime code
 * type, so the COM marshaller forwards the call, turning strings into BSTRs, object arguments into
 * VARIANTs and interface results into runtime callable wrappers. A caller creates
 * _FEAppObjectClass, which activates the COM class by its GUID, and reaches the handler through
 * its WB2Handler property. GUIDs, DispIds and member order must match the registered COM types,
 * because early-bound calls use vtable slots and late-bound calls use dispatch ids.
 */
namespace Melmedex.Common.Interop.FEApplet
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  using Melmedex.Common.Interop.AnsCoreObjects;
  using Melmedex.Common.Interop.FEDefines;

  /// <summary>
  /// Dual means the handler can be called both through vtable slots and through IDispatch. The GUID
  /// is the interface identity used by QueryInterface, so changing it makes a cast of the COM
  /// object to this interface fail with InvalidCastException.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("db989b59-fcae-40dc-aee6-8c52c7dade3a")]
  [ComImport]
  public interface IWB2FEAddinHandler
  {
    /// <summary>
    /// Write-only from managed code because only a setter is declared: the value can be pushed into
    /// the handler but never read back through this interface. The same holds for the other
    /// setter-only string properties below, and each value travels as a BSTR.
    /// </summary>
    [DispId(1)]
    string CellCoordinate { [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] set; }

    [DispId(2)]
    string EditorTitle { [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(2)] set; }

    /// <summary>
    /// This property and IsBusy are getter-only. Their bool results are marshalled from COM
    /// VARIANT_BOOL values, the default for bool on COM interface members.
    /// </summary>
    [DispId(3)]
    bool ImportingLegacyDB { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(3)] get; }

    [DispId(4)]
    bool IsBusy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(4)] get; }

    [DispId(5)]
    string LengthUnit { [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(5)] set; }

    /// <summary>
    /// The returned BSTR is copied into a managed string and the native copy is released by the
    /// marshaller, so the caller holds no native memory afterwards.
    /// </summary>
    [DispId(6)]
    string LicenseIdForACLE { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(6)] get; }

    [DispId(7)]
    string TemporaryDirectory { [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(7)] set; }

    [DispId(8)]
    string UserFilesDirectory { [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(8)] set; }

    /// <summary>
    /// None of these signatures uses PreserveSig. A failing HRESULT from the COM side therefore
    /// surfaces as a COMException or a mapped .NET exception rather than as a return value.
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void AddOverallBusyCounter();

    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void ActivateReportView();

    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void BringFEToFront();

    /// <summary>
    /// The default of true is inserted by the C# compiler at each call site that omits the
    /// argument. FileClose() therefore passes true for bSaveBeforeExiting, and only an explicit
    /// false changes it.
    /// </summary>
    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void FileClose([In] bool bSaveBeforeExiting = true);

    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void FileExport();

    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void FileSaveProject();

    /// <summary>
    /// The first argument goes as a BSTR. The second goes as a raw interface pointer, so the object
    /// passed must be reachable by COM as an IAnsIDispColl.
    /// </summary>
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Import([MarshalAs(UnmanagedType.BStr), In] string bsAssemblyUnitSystem, [MarshalAs(UnmanagedType.Interface), In] IAnsIDispColl pInputMeshImportInfos);

    /// <summary>
    /// Three BSTR inputs. The result comes back wrapped as an IAnsBSTRColl, or as null if the COM
    /// side returns a null pointer.
    /// </summary>
    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsBSTRColl ImportLegacyDatabase([MarshalAs(UnmanagedType.BStr), In] string bsWorkingDirectory, [MarshalAs(UnmanagedType.BStr), In] string bsFilePath, [MarshalAs(UnmanagedType.BStr), In] string bsFileName);

    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool IsReadOnlyMode();

    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void OpenFEDB([MarshalAs(UnmanagedType.BStr), In] string bsFilename);

    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void RemoveOverallBusyCounter();

    [DispId(20)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SaveResources([MarshalAs(UnmanagedType.BStr), In] string bsFilePathName);

    [DispId(21)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SaveTemporaryFEDB([MarshalAs(UnmanagedType.BStr), In] string bsFilename, [MarshalAs(UnmanagedType.BStr), In] string bsKey);

    /// <summary>
    /// Parameters marshalled as Struct travel as VARIANTs, so managed arrays arrive as SAFEARRAYs
    /// inside a VARIANT; for example, a string[] of two names becomes a VARIANT of type VT_ARRAY
    /// combined with VT_BSTR holding two elements.
    /// </summary>
    [DispId(22)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void UpdateResources([MarshalAs(UnmanagedType.BStr), In] string bsFilePathName, [MarshalAs(UnmanagedType.Struct), In] object MatNamesInSource, [MarshalAs(UnmanagedType.Struct), In] object MatNames);

    [DispId(23)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void WriteMelmedexFile([MarshalAs(UnmanagedType.BStr), In] string bsFilename);

    /// <summary>
    /// The five IAnsDelegate getters sit after every method, so they occupy the last five vtable
    /// slots of this dual interface. Inserting a member anywhere above them shifts their slots and
    /// breaks early-bound calls.
    /// </summary>
    [DispId(24)]
    IAnsDelegate OnRefreshInputData { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(24)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(25)]
    IAnsDelegate OnRequestACLERelease { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(25)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(26)]
    IAnsDelegate OnSaveProject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(26)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(27)]
    IAnsDelegate OnTemporaryFEDBSave { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(27)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(28)]
    IAnsDelegate OnModified { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(28)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }

  /// <summary>
  /// ComImport with a GUID makes new _FEAppObjectClass() call CoCreateInstance for that CLSID
  /// instead of running a managed constructor, and creation throws COMException if the class is not
  /// registered. ClassInterfaceType.None stops the runtime from generating a class interface, so
  /// the members are reached through IFEAppObject or directly here.
  /// </summary>
  [ComImport]
  [Guid("cafed2af-d2c3-4bb3-8e87-dbae54f97b0a")]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public class _FEAppObjectClass : IFEAppObject
  {
    /// <summary>
    /// Each member is virtual extern with no managed body; the call is routed to the COM object,
    /// and the DispId gives the dispatch id used by late-bound callers.
    /// </summary>
    [DispId(1)]
    public virtual extern bool Activated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; }

    [DispId(2)]
    public virtual extern string ActiveFile { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(2)] get; }

    /// <summary>
    /// Get and set share DispId 3. COM tells them apart by the property-get and property-put invoke
    /// flags, not by separate ids, and the same pattern applies to every read-write property below.
    /// </summary>
    [DispId(3)]
    public virtual extern bool CanTerminate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(3)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(3)] set; }

    /// <summary>
    /// Returned as IDispatch and typed only as object, so callers use dynamic or reflection-based
    /// late binding, or cast to an imported interface the COM object supports.
    /// </summary>
    [DispId(4)]
    public virtual extern object Document { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(4)] get; }

    [DispId(5)]
    public virtual extern object DSPlugInObjectFEM { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(5)] get; }

    [DispId(6)]
    public virtual extern object Focus { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(6)] get; [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(6)] set; }

    [DispId(7)]
    public virtual extern object Graphics { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(7)] get; }

    [DispId(8)]
    public virtual extern object GUIState { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(8)] get; }

    /// <summary>
    /// This property and NoLocaleInstallDir are read-write BSTR strings. Assigning null passes a
    /// null BSTR rather than an empty string.
    /// </summary>
    [DispId(9)]
    public virtual extern string InstallDir { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(9)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(9)] set; }

    [DispId(10)]
    public virtual extern bool IsEffectivelyLaunched { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(10)] get; }

    [DispId(11)]
    public virtual extern bool IsModified { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(11)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(11)] set; }

    [DispId(12)]
    public virtual extern string NoLocaleInstallDir { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(12)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(12)] set; }

    [DispId(13)]
    public virtual extern bool RunningInAlbion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(13)] get; }

    [DispId(14)]
    public virtual extern object Script { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(14)] get; [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(14)] set; }

    [DispId(15)]
    public virtual extern object StringTable { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(15)] get; [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(15)] set; }

    /// <summary>
    /// Links the application object to the handler declared above. The returned pointer is wrapped
    /// as IWB2FEAddinHandler, so calls on it follow that interface's DispIds and slot order.
    /// </summary>
    [DispId(16)]
    public virtual extern IWB2FEAddinHandler WB2Handler { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(16)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void CapturePlotInfo([MarshalAs(UnmanagedType.IDispatch), In] object pIFEPlotDisp);

    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void Clear();

    /// <summary>
    /// bsProgID goes as a BSTR, while _var and vObj go as VARIANTs. Passing null for either object
    /// parameter sends an empty VARIANT of type VT_EMPTY.
    /// </summary>
    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void DoExport([MarshalAs(UnmanagedType.BStr), In] string bsProgID, [MarshalAs(UnmanagedType.Struct), In] object _var, [MarshalAs(UnmanagedType.Struct), In] object vObj);

    [DispId(20)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void DoImport([MarshalAs(UnmanagedType.BStr), In] string bsProgID, [MarshalAs(UnmanagedType.Struct), In] object _var, [MarshalAs(UnmanagedType.Struct), In] object vObj);

    [DispId(21)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void FileNew();

    [DispId(22)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void FileOpen([MarshalAs(UnmanagedType.BStr), In] string bsFileName);

    [DispId(23)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void FileSave();

    /// <summary>
    /// Unlike FileOpen, this parameter carries no In attribute. A by-value string is still
    /// marshalled in only, so nothing the COM side does to it flows back.
    /// </summary>
    [DispId(24)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void FileSaveAs([MarshalAs(UnmanagedType.BStr)] string bsFileName);

    [DispId(25)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern bool Importing();

    [DispId(26)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void LoadComplete();

    /// <summary>
    /// vbLockGUI is sent as a VARIANT_BOOL: true becomes -1 and false becomes 0.
    /// </summary>
    [DispId(27)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void LockGUI([In] bool vbLockGUI);

    /// <summary>
    /// OnSave, OnLoad, OnNew and OnClose are read-write IDispatch slots. A caller can assign any
    /// COM-visible object, or null, which passes a null pointer.
    /// </summary>
    [DispId(28)]
    public virtual extern object OnSave { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(28)] get; [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(28)] set; }

    [DispId(29)]
    public virtual extern object OnLoad { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(29)] get; [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(29)] set; }

    [DispId(30)]
    public virtual extern object OnNew { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(30)] get; [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(30)] set; }

    [DispId(31)]
    public virtual extern object OnClose { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(31)] get; [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(31)] set; }

    /// <summary>
    /// The four Fire_ methods take dispatch ids 32 to 35, in the same order as the slots at 28 to
    /// 31. Only Fire_OnClose takes an argument, a VARIANT_BOOL.
    /// </summary>
    [DispId(32)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void Fire_OnSave();

    [DispId(33)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void Fire_OnLoad();

    [DispId(34)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void Fire_OnNew();

    [DispId(35)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void Fire_OnClose([In] bool bCloseApplication);

    /// <summary>
    /// eIdHandling is passed by value as its integer value, and bsUnitSystem as a BSTR; the ProgID
    /// and the two VARIANT arguments are marshalled as in DoImport.
    /// </summary>
    [DispId(36)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void DoMultipleImport([MarshalAs(UnmanagedType.BStr), In] string bsProgID, [MarshalAs(UnmanagedType.Struct), In] object _var, [MarshalAs(UnmanagedType.Struct), In] object vObj, [In] _eIDHandling eIdHandling, [MarshalAs(UnmanagedType.BStr), In] string bsUnitSystem);

    [DispId(37)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void DoMergeMultipleImport();

    /// <summary>
    /// Takes the same VARIANT and enumeration arguments as DoMultipleImport, but no ProgID and no
    /// unit-system string.
    /// </summary>
    [DispId(38)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void DoMultipleLoad([MarshalAs(UnmanagedType.Struct), In] object _var, [MarshalAs(UnmanagedType.Struct), In] object vObj, [In] _eIDHandling eIdHandling);

    /// <summary>
    /// The folder path arrives through an out BSTR rather than a return value. The marshaller
    /// builds the managed string and frees the BSTR. If the HRESULT signals failure, the exception
    /// is thrown and bsErrorFileFolder is never assigned.
    /// </summary>
    [DispId(39)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void GetErrorFileFolder([MarshalAs(UnmanagedType.BStr)] out string bsErrorFileFolder);
  }
}

/*
 * Declares a managed wrapper class for a COM object, so .NET code can drive the native AQWA applet
 * through ordinary method and property calls. Every member is declared `extern` with
 * `MethodImplOptions.InternalCall` and has no managed body, so the runtime forwards each call to
 * the underlying COM object, and all state lives there. The members fall into groups: applet
 * lifecycle, service objects returned as `IDispatch`, message and file helpers, parameter
 * handling, tracing, and licensing. Near the end, explicit implementations repeat the `IWBApplet`
 * and `IWBApplet2` members under the same dispatch ids. The wrapper itself enforces no call order.
 */
namespace Melmedex.Common.Interop.AQWAApplet
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.MelmedexWB;

    /// <summary>
    /// Because of `ComImport` together with the `Guid`, that GUID is the class id, and `new
    /// _AQWAAppClass()` asks COM to create that object. `ClassInterfaceType.None` means no class
    /// interface is generated, so callers reach the object through the interfaces it lists. The
    /// `TypeLibType` value 2 is `TypeLibTypeFlags.FCanCreate`, which marks the class as creatable.
    /// </summary>
    [TypeLibType((short) 2), Guid("2d9ea61f-4956-4389-bfb0-dde2e637d8fb"), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _AQWAAppClass : IAQWAApp, IWBApplet2, IWBApplet
    {
        /// <summary>
        /// Late-bound callers use the `DispId` to reach this member, and id 1 is reused by the
        /// explicit `IWBApplet.OnInitialize` further down. `pWB` is marshalled as an `IDispatch`
        /// pointer, the two strings as BSTRs, and `pFrame` as an interface pointer. `bHideUI`
        /// travels as a 32-bit int rather than a `bool`, so callers pass an integer flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void OnInitialize([In, MarshalAs(UnmanagedType.IDispatch)] object pWB, [In, MarshalAs(UnmanagedType.BStr)] string bsRegPath, [MarshalAs(UnmanagedType.BStr), In] string bsLoadFile, [In] int bHideUI, [In, MarshalAs(UnmanagedType.Interface)] IWBAppletFrame pFrame);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnTerminate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void OnActivate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void OnDeactivate();

        /// <summary>
        /// The getter hands back a raw `IDispatch`-backed object. Callers must either use late
        /// binding or cast it to a COM interface before using it.
        /// </summary>
        [DispId(5)]
        public virtual extern object App { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// With `[In, Out]` on a `ref bool`, the caller's current value is sent to the COM side,
        /// and the value the COM side leaves is written back. Initialise the variable before the
        /// call and read it afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void CanTerminate([Out, In] ref bool bCanShutdown);

        [DispId(7)]
        public virtual extern IWBProjectSystemInterop WBProjectSystemInterop { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(8)]
        public virtual extern string AppletRegistrationId { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Takes the same workbench object and registry path as `OnInitialize`, but none of the
        /// load-file, hide-UI or frame arguments.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnPreInitialize([In, MarshalAs(UnmanagedType.IDispatch)] object pWB, [In, MarshalAs(UnmanagedType.BStr)] string bsRegPath);

        /// <summary>
        /// Has a setter and no getter, so managed code can write this flag but can never read it
        /// back through this wrapper.
        /// </summary>
        [DispId(12)]
        public virtual extern bool AllowTermination { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }

        [DispId(13)]
        public virtual extern object PreferenceManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Read/write. Both directions marshal the value as an `IDispatch` pointer.
        /// </summary>
        [DispId(14)]
        public virtual extern object Script { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(15)]
        public virtual extern object TreeViewCtrl { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// Write-only, like `AllowTermination`. Any effect of the value is decided inside the COM
        /// object.
        /// </summary>
        [DispId(16)]
        public virtual extern bool CanExit { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [param: In] set; }

        [DispId(17)]
        public virtual extern object GraphicsMgr { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        public virtual extern void Attach([In, MarshalAs(UnmanagedType.IDispatch)] object pDispGfxWin);

        [DispId(28)]
        public virtual extern object WB { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Dispatch ids are plain integers whether written in hex or decimal. For example, `0x1d`
        /// is 29 and follows `WB`'s 28. No member in this class uses 10, 11 or 18 to 21.
        /// </summary>
        [DispId(0x1d)]
        public virtual extern object PM { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// `0xa9` is 169, so this getter and the two solve-count methods that follow occupy ids
        /// 169, 170 and 171.
        /// </summary>
        [DispId(0xa9)]
        public virtual extern object Analytics { [DispId(0xa9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(170)]
        public virtual extern void IncrementSolveCount();
        /// <summary>
        /// The count comes back as a 32-bit unsigned value, and it is kept by the COM object, not
        /// by this wrapper.
        /// </summary>
        [DispId(0xab), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint GetSolveCount();
        [DispId(30)]
        public virtual extern object PartManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(31)]
        public virtual extern object SelectionManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(32)]
        public virtual extern object Progress { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// `Coordinate` goes as a BSTR and `ProgressType` as an unsigned 32-bit value, the same
        /// type as the `ProgressType` getter. Closing the dialog is a separate call,
        /// `CallCloseProgressDialog`, and nothing in this wrapper pairs the two.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        public virtual extern void CallPopupProgressDialog([In, MarshalAs(UnmanagedType.BStr)] string Coordinate, [In] uint ProgressType);

        [DispId(0x22)]
        public virtual extern object MessageDatabase { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The severity enum is passed by value as its underlying integer. `ClearOldMessages` takes
        /// a single `uint` id, while the sticky variant further down also takes a tag string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        public virtual extern void storeInMessageDatabase([In] uint DSid, [In, MarshalAs(UnmanagedType.BStr)] string bsMessage, [In] KAQWAMessageSeverity iType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
        public virtual extern void ClearOldMessages([In] uint ID);

        [DispId(40)]
        public virtual extern object EventManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Read/write BSTR property. A null managed string marshals as a null BSTR.
        /// </summary>
        [DispId(0x29)]
        public virtual extern string ModelDir { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The four file helpers each take a file name as a BSTR. Two return `bool`; the two
        /// `...Delete` methods return nothing, so callers get no result back from them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        public virtual extern bool getAnalysisFileExists([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool getResultsFileExists([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AnalysisFileExistsDelete([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        public virtual extern void ResultsFileExistsDelete([MarshalAs(UnmanagedType.BStr), In] string FileName);
        /// <summary>
        /// Read-only. The only way to change GUI state through this wrapper is `ApplyGuiState` or
        /// `ApplyGuiDumb`.
        /// </summary>
        [DispId(0x2e)]
        public virtual extern bool IsGuiLocked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        public virtual extern void ApplyGuiState([In] bool State);
        [DispId(0x30)]
        public virtual extern object StateCallback { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CallCloseProgressDialog();
        [DispId(50)]
        public virtual extern string InitialProject { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        /// <summary>
        /// Despite the `get_` prefix, this is an ordinary method, not a property accessor, so C#
        /// callers invoke it with parentheses and an argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        public virtual extern bool get_FileExists([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [DispId(0x34)]
        public virtual extern object Term { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        public virtual extern void InitPartMgr();
        /// <summary>
        /// Read-only unsigned value, of the same type as the `ProgressType` argument of
        /// `CallPopupProgressDialog`.
        /// </summary>
        [DispId(0x36)]
        public virtual extern uint ProgressType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; }

        [DispId(0x38)]
        public virtual extern bool ShowLicRetry { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        [DispId(0x39)]
        public virtual extern bool IsDebug { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] get; }

        [DispId(0x3a)]
        public virtual extern bool WB2Connected { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] get; }

        /// <summary>
        /// Returns an `int`, not a `bool`, so callers receive the raw integer instead of a
        /// true/false value.
        /// </summary>
        [DispId(0x3b)]
        public virtual extern int CanSolve { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] get; }

        /// <summary>
        /// Preferences arrive as an `IAnsVARIANTColl` interface pointer, and the wrapper does not
        /// copy or inspect them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        public virtual extern void UpdatePreferences([MarshalAs(UnmanagedType.Interface), In] IAnsVARIANTColl pPreferences);
        /// <summary>
        /// One of the few read/write `bool` properties here, so the same flag can be both set and
        /// queried.
        /// </summary>
        [DispId(0x3e)]
        public virtual extern bool SolverStopEval { [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] [param: In] set; }

        [DispId(0x3f)]
        public virtual extern string LicenseUsedString { [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Each callback getter sits next to a notifying method with the following dispatch id:
        /// `SolvedCallback` (`0x40`) with `Solved` (`0x41`), `NewIconCallback` with `NewIcon`,
        /// `UserObjectCreatedCallback` with `NewUserObjectCreated`, and `UserObjectResumedCallback`
        /// with `UserObjectResumed`. Any link between a getter and its method exists only inside
        /// the COM object.
        /// </summary>
        [DispId(0x40)]
        public virtual extern object SolvedCallback { [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        public virtual extern void Solved([In] uint ID);
        [DispId(0x42)]
        public virtual extern object NewIconCallback { [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void NewIcon([MarshalAs(UnmanagedType.BStr), In] string newIcon);
        [DispId(0x44)]
        public virtual extern object UserObjectCreatedCallback { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        public virtual extern void NewUserObjectCreated([In] uint ID);
        [DispId(70)]
        public virtual extern object UserObjectResumedCallback { [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UserObjectResumed([In] uint ID);
        [DispId(0xa6)]
        public virtual extern string DefaultContextFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa6)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0xa7)]
        public virtual extern string ContextFile { [DispId(0xa7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0xa7), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa8)]
        public virtual extern void RegisterFile([MarshalAs(UnmanagedType.BStr), In] string Filename);
        [DispId(0x54)]
        public virtual extern object ParameterSet { [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The parameter set is passed by reference as an `IDispatch` object, unlike
        /// `CreateParameter` and `AddParamAttribute`, which take their objects by value.
        /// </summary>
        [DispId(0x55), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddParameterSet([MarshalAs(UnmanagedType.IDispatch), In] ref object ppParamSet);
        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateParameter([MarshalAs(UnmanagedType.IDispatch), In] object pParameterItf);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        public virtual extern void AddParamAttribute([MarshalAs(UnmanagedType.IDispatch), In] object pParameterItf, [MarshalAs(UnmanagedType.IDispatch), In] object pAttributeItf);
        /// <summary>
        /// Sits between the parameter methods but takes a single `bool`, like `ApplyGuiState`,
        /// under its own dispatch id `0x58`.
        /// </summary>
        [DispId(0x58), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ApplyGuiDumb([In] bool State);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
        public virtual extern void ResumeParameters();
        /// <summary>
        /// Six read-only `IAnsDelegate` getters use consecutive ids 90 to 95 (`0x5a` to `0x5f`).
        /// Each returns an interface pointer, not a .NET delegate.
        /// </summary>
        [DispId(90)]
        public virtual extern IAnsDelegate OnCreateParameter { [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x5b)]
        public virtual extern IAnsDelegate OnRemoveParameter { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x5c)]
        public virtual extern IAnsDelegate OnAddParameterAttribute { [DispId(0x5c), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x5d)]
        public virtual extern IAnsDelegate OnRemoveParameterAttribute { [DispId(0x5d), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x5e)]
        public virtual extern IAnsDelegate OnChangeParameterAttribute { [DispId(0x5e), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x5f)]
        public virtual extern IAnsDelegate OnOutputParameterChanged { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5f)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Ids 100 and 101 continue the parameter group. Both methods take the parameter as an
        /// `IDispatch` object and return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern void RemoveParam([MarshalAs(UnmanagedType.IDispatch), In] object pParameterItf);
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OutputParameterChanged([MarshalAs(UnmanagedType.IDispatch), In] object pParameterItf);
        [DispId(0x66)]
        public virtual extern IAnsDelegate OnCADParameterValueChanged { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Takes a model hash string and a collection of parameter ids, and returns a new
        /// `IAnsBSTRColl` interface. `ChangeParameterValues` passes an id collection and a value
        /// collection side by side; any pairing between their entries is done by the COM object,
        /// and the method reports a `bool` result.
        /// </summary>
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsBSTRColl GetParameterUnits([MarshalAs(UnmanagedType.BStr), In] string Modelhash, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl parameterIDCollection);
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ChangeParameterValues([In, MarshalAs(UnmanagedType.BStr)] string Modelhash, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl parameterIDCollection, [MarshalAs(UnmanagedType.Interface), In] IAnsVARIANTColl parameterValueCollection);
        [DispId(0x6a)]
        public virtual extern IAnsDelegate ParamValChange { [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Returns an `IAnsAQWACreateParameterEventArgs` interface looked up by a string id. The
        /// wrapper adds no handling for an id the COM side does not know.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsAQWACreateParameterEventArgs GetOutPutparam([In, MarshalAs(UnmanagedType.BStr)] string ID);
        /// <summary>
        /// The three trace members work by index: `AQWATrace` records a message, `AQWAGetTraceVal`
        /// returns the value at an unsigned index, and `AQWACheckTraceVal` compares an index's
        /// value with a given string and returns a `bool`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        public virtual extern void AQWATrace([MarshalAs(UnmanagedType.BStr), In] string Message);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AQWAGetTraceVal([In] uint index);
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool AQWACheckTraceVal([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string TestTraceVal);
        /// <summary>
        /// The set, lock and unlock calls have consecutive ids `0x6f` to `0x71`. This wrapper keeps
        /// no count of lock and unlock calls, so any balancing between them happens on the COM
        /// side.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetClientIdleTimer();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
        public virtual extern void LockClientIdleTimer();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)]
        public virtual extern void UnlockClientIdleTimer();
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void storeInStickyMessageDatabase([In] uint DSid, [In, MarshalAs(UnmanagedType.BStr)] string bsMessage, [In] KAQWAMessageSeverity iType, [In, MarshalAs(UnmanagedType.BStr)] string Tag);
        /// <summary>
        /// `TagRegEx` is passed unchanged as a BSTR, and the id is an unsigned 32-bit value, as in
        /// `ClearOldMessages`.
        /// </summary>
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearStickyMessages([In] uint ID, [In, MarshalAs(UnmanagedType.BStr)] string TagRegEx);
        [DispId(0x74)]
        public virtual extern bool HasAcademicLicense { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)] get; }

        /// <summary>
        /// Read/write `bool`. Setting it and reading it both go through dispatch id `0x75`.
        /// </summary>
        [DispId(0x75)]
        public virtual extern bool IsFrozen { [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The install directory, release info and `AqwaString` results each come back as BSTRs
        /// converted to managed strings. `GetReleaseInfo` and `AqwaString` each take one string
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetInstallDirectory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetReleaseInfo([In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AqwaString([In, MarshalAs(UnmanagedType.BStr)] string input);
        /// <summary>
        /// The licence members are declared out of id order: 55, 122, 61 and 118. Late-bound
        /// callers reach a member by its `DispId`, not by its position in the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        public virtual extern void GetLicense();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)]
        public virtual extern bool GetACLE();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        public virtual extern void ReleaseACLE();
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool HasLicense();
        /// <summary>
        /// Explicit interface implementations have no access modifier and are reachable only
        /// through an `IWBApplet` reference. They are also `extern` and reuse dispatch ids 1 to 6,
        /// so those calls reach the same COM object as the public members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        extern void IWBApplet.OnInitialize([In, MarshalAs(UnmanagedType.IDispatch)] object pWB, [MarshalAs(UnmanagedType.BStr), In] string bsRegPath, [In, MarshalAs(UnmanagedType.BStr)] string bsLoadFile, [In] int bHideUI, [In, MarshalAs(UnmanagedType.Interface)] IWBAppletFrame pFrame);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        extern void IWBApplet.OnTerminate();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWBApplet.OnActivate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        extern void IWBApplet.OnDeactivate();

        [DispId(5)]
        extern object IWBApplet.App { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        extern void IWBApplet.CanTerminate([Out, In] ref bool bCanShutdown);

        /// <summary>
        /// The `IWBApplet2` members with ids 7 to 9 follow the same pattern and are reachable only
        /// through an `IWBApplet2` reference.
        /// </summary>
        [DispId(7)]
        extern IWBProjectSystemInterop IWBApplet2.WBProjectSystemInterop { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(8)]
        extern string IWBApplet2.AppletRegistrationId { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        extern void IWBApplet2.OnPreInitialize([MarshalAs(UnmanagedType.IDispatch), In] object pWB, [In, MarshalAs(UnmanagedType.BStr)] string bsRegPath);
    }
}

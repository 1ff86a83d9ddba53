/*
 * Declares, for .NET callers, a dual COM interface that the runtime binds to a native object; no
 * managed code implements it, and every call crosses into that object. A caller casts a COM object
 * to IWB, then reads properties or calls methods whose strings travel as BSTRs and whose loosely
 * typed arguments travel as VARIANTs. Typed sub-objects come back as interface pointers, and the
 * other helpers come back as IDispatch objects for late binding. Early-bound calls reach the
 * native vtable by declaration order, so members must not be reordered, inserted or removed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelvirenCoreObjects;

namespace Melmedex.Common.Interop.MelmedexWB
{
    /// <summary>
    /// Casting a COM object to IWB makes the runtime query it for this interface identifier; an
    /// object that does not support it makes the cast throw InvalidCastException. The dual
    /// interface type lets the same members be reached either through the vtable or through
    /// IDispatch using the DispId values below.
    /// </summary>
    [Guid("74f97bb5-8b9b-4e24-a62d-effebde22104")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IWB
    {
        /// <summary>
        /// The getter and the setter share dispatch id 1, so a late-bound caller picks between them
        /// by the invoke kind rather than by the id. Both directions marshal the value as a BSTR.
        /// </summary>
        [DispId(1)]
        string Title
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Unlike the IDispatch-typed members, this getter returns a typed interface pointer, so
        /// the runtime hands back an IWBAppletList reference that can be called early-bound without
        /// dynamic.
        /// </summary>
        [DispId(2)]
        IWBAppletList AppletList
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// The flag is a 32-bit int, not a bool, so pass 1 or 0 explicitly. The default of 0 is
        /// compiled into each calling assembly, so changing it here has no effect until those
        /// callers are rebuilt.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Run([In] int bHideUI = 0);

        /// <summary>
        /// The getter returns a plain object wrapping an IDispatch pointer, so no members are known
        /// at compile time. Reach them through dynamic or Type.InvokeMember, and expect a missing
        /// member to fail only at run time.
        /// </summary>
        [DispId(4)]
        object ScriptEngine
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(8)]
        string ActiveFile
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }

        [DispId(9)]
        string Icon
        {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FileExit();

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteUrl([In][MarshalAs(UnmanagedType.BStr)] string bstrUrl);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Minimize();

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Maximize();

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanUp();

        /// <summary>
        /// The applet name is sent in as a BSTR, and the returned BSTR is converted to a managed
        /// string, with the runtime releasing the native buffer after the copy.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_InstallDir([In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        /// <summary>
        /// vArg and vtCaption are object parameters marshalled as VARIANTs, so their runtime type
        /// decides the VARIANT type. For example, an int 5 becomes VT_I4 and a string becomes
        /// VT_BSTR. bIsModeless has no MarshalAs, so COM interop sends it as a VARIANT_BOOL, while
        /// width and height go as 32-bit ints.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DoDialog(
          [In][MarshalAs(UnmanagedType.BStr)] string bsUrl,
          [In][MarshalAs(UnmanagedType.Struct)] object vArg,
          [In] bool bIsModeless,
          [In] int width,
          [In] int height,
          [In][MarshalAs(UnmanagedType.Struct)] object vtCaption);

        [DispId(18)]
        object Dialog
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastFileName(
          [In][MarshalAs(UnmanagedType.BStr)] string bsValueName,
          [In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        /// <summary>
        /// The three parameters are all strings, with bsData in the middle. Swapping arguments
        /// therefore compiles cleanly but sends the wrong text to the native side, so keep the
        /// order: value name, data, applet name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void PutLastFileName(
          [In][MarshalAs(UnmanagedType.BStr)] string bsValueName,
          [In][MarshalAs(UnmanagedType.BStr)] string bsData,
          [In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        /// <summary>
        /// HiddenMode is exposed as a plain int, while Hidden below is a bool. On this COM
        /// interface a bool is marshalled by default as a two-byte VARIANT_BOOL, where true is -1,
        /// not as a four-byte Win32 BOOL.
        /// </summary>
        [DispId(21)]
        int HiddenMode
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(23)]
        bool Hidden
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(24)]
        string StartApplet
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(25)]
        object WindowRect
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        [DispId(26)]
        object PreferenceMgr
        {
            [DispId(26)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Neither parameter carries In, but by-value parameters are marshalled in only by default,
        /// so any change the native side makes to either VARIANT is not copied back to the caller's
        /// object.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FireEvent(
          [MarshalAs(UnmanagedType.Struct)] object vtEventName,
          [MarshalAs(UnmanagedType.Struct)] object vtEventValue);

        /// <summary>
        /// A nint is pointer sized, so this handle is 4 bytes in a 32-bit process and 8 bytes in a
        /// 64-bit process. It must stay nint rather than int to keep the getter's native signature
        /// intact.
        /// </summary>
        [DispId(28)]
        nint hWnd
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(29)]
        object Locale
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNthFileName(
          [In][MarshalAs(UnmanagedType.BStr)] string bsValueName,
          [In][MarshalAs(UnmanagedType.BStr)] string appletName);

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutNthFileName(
          [In][MarshalAs(UnmanagedType.BStr)] string bsValueName,
          [In][MarshalAs(UnmanagedType.BStr)] string bsData,
          [In][MarshalAs(UnmanagedType.BStr)] string appletName);

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNthVariableName(
          [In][MarshalAs(UnmanagedType.BStr)] string bsValueName,
          [In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void PutNthVariableName(
          [In][MarshalAs(UnmanagedType.BStr)] string bsValueName,
          [In][MarshalAs(UnmanagedType.BStr)] string bsData,
          [In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void RemoveNthVariableName(
          [In][MarshalAs(UnmanagedType.BStr)] string bsValueName,
          [In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_PreferencesPath([In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        [DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_StringTablePath([In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDefaultLocale([In][MarshalAs(UnmanagedType.BStr)] string appName);

        /// <summary>
        /// The enum crosses the boundary as its underlying integer value. Adding or renumbering
        /// WaitCursorCode members therefore changes what the native side receives.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoWaitCursor([In] WaitCursorCode waitCursorCode);

        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetWindowColor();

        /// <summary>
        /// Only a setter is declared, so C# code can assign Silent but cannot read it through this
        /// property.
        /// </summary>
        [DispId(40)]
        bool Silent
        {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(41)]
        string UserDataFolder
        {
            [DispId(41)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(42)]
        IWBCommandLine CommandLine
        {
            [DispId(42)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(43)]
        string ProductName
        {
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ProductByLicense([In] int featureCode);

        [DispId(45)]
        IWBSplashScreen SplashScreen
        {
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(46)]
        object TabCtrl
        {
            [DispId(46)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(47)]
        IWBLicenseInfo LicenseInfo
        {
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(48)]
        string AISOLCommonFileLocale
        {
            [DispId(48)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The lock flag is an int, so a C# bool must be converted, for example to 1 or 0, before
        /// calling.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LockWindowUpdate([In] int bLock);

        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NoLocaleInstallDir([In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        [DispId(52)]
        string AISOLCommonFileLocale2
        {
            [DispId(52)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(53)]
        string AISOLCommonFile
        {
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The id is unsigned 32-bit. Process.GetProcessById takes an int, so a value above
        /// int.MaxValue, such as 3000000000, would overflow a checked conversion, and an unchecked
        /// cast would make it negative.
        /// </summary>
        [DispId(54)]
        uint ProcessId
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_MaterialDir([In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        [DispId(56)]
        object Commander
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowAddinsManager();

        [DispId(58)]
        IWBAddinManager AddinManager
        {
            [DispId(58)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Both accessors use IDispatch. The setter marshals whatever object is assigned as an
        /// IDispatch pointer, and the getter returns an object that is only reachable late-bound.
        /// </summary>
        [DispId(60)]
        object Parameters
        {
            [DispId(60)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearSharedEnvironment();

        [DispId(62)]
        string SharedEnvironmentId
        {
            [DispId(62)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(63)]
        object ParameterManager
        {
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(64)]
        object PartManager
        {
            [DispId(64)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(65)]
        IWBSession Session
        {
            [DispId(65)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(66)]
        object SimulationEngine
        {
            [DispId(66)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRunningEmbedded(int bFlag);

        [DispId(68)]
        string LoadFileName
        {
            [DispId(68)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(69)]
        string ScriptFileName
        {
            [DispId(69)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(70)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStartupMode(uint ulStartupMode);

        /// <summary>
        /// This is the one member here without a DispId attribute, yet it still takes the vtable
        /// slot at its place in the declaration. It must stay between SetStartupMode and
        /// PeakWorkingSetSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Get_Silent();

        [DispId(71)]
        double PeakWorkingSetSize
        {
            [DispId(71)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeSharedEnvironment([MarshalAs(UnmanagedType.BStr)] string bsId);

        [DispId(73)]
        bool IsAlive
        {
            [DispId(73)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(74)]
        bool NoTabCtrl
        {
            [DispId(74)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(74)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(75)]
        object OnTerm
        {
            [DispId(75)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(76)]
        object OnEvent
        {
            [DispId(76)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(77)]
        object OnMove
        {
            [DispId(77)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(78)]
        object OnResize
        {
            [DispId(78)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(79)]
        WBRunningMode RunningMode
        {
            [DispId(79)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Dispatch ids do not have to follow declaration order. Late-bound callers reach this
        /// method by id 100, while early-bound calls use its vtable slot, which comes from where it
        /// sits between RunningMode and OnShowHelp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Initialize([MarshalAs(UnmanagedType.BStr)] string bsCommandLine);

        [DispId(80)]
        object OnShowHelp
        {
            [DispId(80)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHelpDocument([In][MarshalAs(UnmanagedType.BStr)] string bsHelpId);

        /// <summary>
        /// Both arguments are passed as IDispatch pointers, so the objects given must expose
        /// IDispatch. A managed object is wrapped by the runtime before it is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        void UpdatePreferences(
          [MarshalAs(UnmanagedType.IDispatch)] object pIDispMelvirenVARIANTCollPreferences,
          [MarshalAs(UnmanagedType.IDispatch)] object pIDispWBStringTable);

        [DispId(83)]
        object OnCloseHelp
        {
            [DispId(83)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(84)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseHelp();

        [DispId(85)]
        object OnBeforeTerm
        {
            [DispId(85)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(86)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnReadModeLicensingTimeOut();

        [DispId(87)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TrackFromScript([MarshalAs(UnmanagedType.BStr)] string trackString);

        [DispId(88)]
        object TimingHelper
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            get;
        }

        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreSavedWindowPosition();

        [DispId(93)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveRegistry();

        [DispId(94)]
        bool MinimizedMode
        {
            [DispId(94)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(95)]
        bool ReadOnlyMode
        {
            [DispId(95)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(96)]
        object OnMoving
        {
            [DispId(96)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// This handle is read and written as a pointer-sized value. The getter and the setter
        /// share dispatch id 98 and sit next to each other in the vtable.
        /// </summary>
        [DispId(98)]
        nint ParentWindowHandle
        {
            [DispId(98)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(98)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The feature name goes in as a BSTR and the answer comes back as a VARIANT_BOOL converted
        /// to bool. Because PreserveSig is not set, a failing HRESULT from the native call surfaces
        /// as an exception rather than as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        bool IsFeatureFlagEnabled([In][MarshalAs(UnmanagedType.BStr)] string bsFeature);

        [DispId(101)]
        string Version
        {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(102)]
        object OnActivate
        {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(103)]
        object OnDeactivate
        {
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TriggerResize();

        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetTickCount();

        /// <summary>
        /// global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl is a COM collection; release it with Marshal.ReleaseComObject when
        /// finished if deterministic cleanup matters.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetAllActiveFeatureFlags();

        /// <summary>
        /// Every read of this property calls the native getter again and yields a collection
        /// reference. Read it once into a local before iterating, rather than indexing the property
        /// repeatedly.
        /// </summary>
        [DispId(107)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl AllAvailableLicenses
        {
            [DispId(107)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(108)]
        object DragDropHandler
        {
            [DispId(108)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Like AllAvailableLicenses, this getter returns a typed interface pointer to the
        /// collection type from the AnsCoreObjects namespace, not a late-bound IDispatch object.
        /// </summary>
        [DispId(109)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl CheckedOutFeatureNames
        {
            [DispId(109)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The product name is passed as a BSTR, and the native result is copied into a managed
        /// string before its BSTR is released.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FeatureNamefromProduct([In][MarshalAs(UnmanagedType.BStr)] string pProductName);
    }
}

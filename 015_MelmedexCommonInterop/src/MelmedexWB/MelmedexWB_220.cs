/*
 * Wraps a COM class so .NET code can create it and call it through the IWB interface. Every member
 * is extern and marked InternalCall, so no managed body runs. The runtime forwards each property
 * access or method call to the COM object and converts the values on the way. Strings become
 * BSTRs, IDispatch results come back as object, and object arguments marked Struct travel as
 * VARIANTs. The DispId on each member gives the dispatch number it answers to; no member uses
 * PreserveSig, so a failing HRESULT reaches the caller as an exception. The class declares no
 * fields, so any state lives in the COM object behind it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexWB
{
    /// <summary>
    /// ComImport together with the Guid makes "new _WBClass()" ask COM for the object registered
    /// under that class id, instead of running a managed constructor. C# rejects non-extern,
    /// non-abstract members on a ComImport class, so any member added here must also be extern.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType((short)2), 
     System.Runtime.InteropServices.ClassInterface((short)0), 
     System.Runtime.InteropServices.Guid("b0aca3a6-2f4a-4039-9618-73e13c91d258")]
    public class _WBClass : IWB
    {
        //
        // Properties with write access
        //


        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Title
        {
            // The returned BSTR is copied into a managed string, and the native copy is freed by
            // the marshaler. A null BSTR from the COM side arrives as null, not as an empty
            // string.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // In marks the value as flowing only into the COM object. A null string is sent as a
            // null BSTR, and an empty string as a zero-length BSTR, so the two reach the COM side
            // as different values.
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
            set;
        }
        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern IWBAppletList AppletList
        {
            // Interface marshaling wraps the returned pointer as an IWBAppletList. Calls on the
            // result therefore bind to that interface's members rather than going through
            // late-bound IDispatch.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        public virtual extern void Run([System.Runtime.InteropServices.In] int bHideUI = 0);
        /// <summary>
        /// The object is marshaled as an IDispatch pointer and typed only as object here. Callers
        /// reach its members by late binding (dynamic or reflection) or by casting to an interface
        /// the COM object implements.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern object ScriptEngine
        {
            // Asking for IDispatch means the COM side must hand back a dispatch interface; if the
            // underlying call fails, the HRESULT is raised as an exception on this getter.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// ActiveFile is read-only from .NET: only a getter is declared, so assigning to it does
        /// not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern string ActiveFile
        {
            // The string is copied out of a BSTR on each read, so repeated reads give separate
            // managed strings with no link to later changes on the COM side.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Icon, unlike ActiveFile, has both accessors, and both share dispatch id 9 as a property
        /// get and put pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern string Icon
        {
            // The getter and the setter below carry the same DispId, which is how IDispatch tells
            // a property read from a write: by the invoke flags, not by a separate number.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The new value is marshaled into a BSTR only for the length of the call; the managed
            // string itself is not retained by the wrapper.
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)]
            set;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10)]
        public virtual extern void FileExit();
        /// <summary>
        /// The URL is copied into a BSTR for this call only. A failing HRESULT from the COM side is
        /// turned into an exception in the caller, not into a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)]
        public virtual extern void DeleteUrl([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUrl);
        /// <summary>
        /// Takes no arguments and returns void, so the only signal of failure is an exception
        /// raised from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)]
        public virtual extern void Close();
        /// <summary>
        /// Minimize and Maximize sit on adjacent dispatch ids 13 and 14. Late-bound callers that
        /// name members by id depend on these numbers matching the COM type library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)]
        public virtual extern void Minimize();
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)]
        public virtual extern void Maximize();
        /// <summary>
        /// Like Close, CleanUp returns nothing; a caller cannot tell from its result whether
        /// anything was done, only whether the call raised an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)]
        public virtual extern void CleanUp();
        /// <summary>
        /// A getter that takes an argument cannot be a C# property unless it is an indexer, so this
        /// read, keyed by applet name, is declared as a method whose name keeps the get_ prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_InstallDir([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);
        /// <summary>
        /// Struct makes vArg and vtCaption VARIANTs, so any value the marshaler can wrap may be
        /// passed, and null goes as an empty VARIANT. bIsModeless crosses as a COM VARIANT_BOOL,
        /// true as -1 and false as 0. width and height pass as 32-bit integers, and the int result
        /// is the COM method's own return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(17)]
        public virtual extern int DoDialog([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUrl, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vArg, [System.Runtime.InteropServices.In] bool bIsModeless, [System.Runtime.InteropServices.In] int width, [System.Runtime.InteropServices.In] int height, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtCaption);


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern object Dialog
        {
            // Returned as a late-bound IDispatch object; the wrapper adds no typing, so misspelled
            // member names on the result fail only at run time.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(19)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLastFileName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsValueName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);
        /// <summary>
        /// Takes the same value name and applet name as GetLastFileName, plus bsData between them.
        /// All three are plain strings, so swapping two arguments still compiles and is sent to the
        /// COM side unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(20)]
        public virtual extern void PutLastFileName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsValueName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsData, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);
        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern int HiddenMode
        {
            // HiddenMode is an int with only a getter, separate from the bool Hidden property
            // below, which has its own dispatch id.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(21)]
            get;
        }
        //
        // Properties with write access
        //
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern bool Hidden
        {
            // The bool is read from a VARIANT_BOOL; the marshaler maps 0 to false and any other
            // value to true.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(23)]
            get;
            // Setting Hidden sends true as -1 and false as 0 in a VARIANT_BOOL, the COM convention
            // for boolean values.
            [param: System.Runtime.InteropServices.In]
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(23)]
            set;
        }
        /// <summary>
        /// StartApplet is a read and write string property; both accessors use dispatch id 24.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern string StartApplet
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(24)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // A null value is sent as a null BSTR; the COM side decides whether that differs from
            // an empty string.
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(24)]
            set;
        }
        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern object WindowRect
        {
            // WindowRect comes back as a late-bound IDispatch object rather than a managed
            // rectangle, so its fields must be read through dynamic or reflection.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(25)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// PreferenceMgr, like the other object-typed getters here, gives no compile-time member
        /// list; the type library defines what the returned object supports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern object PreferenceMgr
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(26)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(27)]
        public virtual extern void FireEvent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtEventName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtEventValue);


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern IntPtr hWnd
        {
            // The handle arrives as a pointer-sized IntPtr, so it fits both 32-bit and 64-bit
            // processes. Holding the IntPtr does not keep the window alive or release it.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(28)]
            get;
        }
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern object Locale
        {
            // The returned locale object is an IDispatch reference; a COM wrapper stays alive
            // until it is garbage-collected or released with Marshal.ReleaseComObject.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(29)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(30)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetNthFileName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsValueName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string appletName);
        /// <summary>
        /// The third parameter is named appletName here and bsAppletName in the variable-name
        /// methods, but it is marshaled the same way. Argument order is value name, data, applet
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(31)]
        public virtual extern void PutNthFileName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsValueName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsData, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string appletName);
        /// <summary>
        /// Shares the two-string shape of GetNthFileName: value name first, applet name second,
        /// with the result returned as a BSTR copied into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(32)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetNthVariableName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsValueName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);
        /// <summary>
        /// Same argument order as PutNthFileName; all three strings are In parameters, so nothing
        /// is written back into the caller's variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(33)]
        public virtual extern void PutNthVariableName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsValueName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsData, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);
        /// <summary>
        /// Takes only the value name and applet name, with no data argument, and returns nothing;
        /// an unknown name is reported only if the COM side returns a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(34)]
        public virtual extern void RemoveNthVariableName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsValueName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);
        /// <summary>
        /// Another argument-keyed getter declared as a method, because C# properties other than
        /// indexers cannot take parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(35)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_PreferencesPath([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);
        /// <summary>
        /// The short [In] here resolves, through the using directive at the top, to the same
        /// System.Runtime.InteropServices.In attribute that the other members spell out in full.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(36)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_StringTablePath([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);
        /// <summary>
        /// The application name is passed in as a BSTR; like the other void methods, success is
        /// silent and failure is an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(37)]
        public virtual extern void SetDefaultLocale([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string appName);
        /// <summary>
        /// The WaitCursorCode enum is marshaled as its underlying integer, so any value cast to the
        /// enum, named or not, reaches the COM side unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(38)]
        public virtual extern void DoWaitCursor([System.Runtime.InteropServices.In] WaitCursorCode waitCursorCode);
        /// <summary>
        /// Returns a raw int with no managed colour type around it; callers must unpack any
        /// channels themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(39)]
        public virtual extern int GetWindowColor();


        //
        // Properties with write access
        //
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern bool Silent
        {
            // Silent exposes only a setter, so reading it does not compile; Get_Silent further
            // down is the class's only member that returns a bool under that name.
            [param: System.Runtime.InteropServices.In]
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(40)]
            set;
        }
        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern string UserDataFolder
        {
            // UserDataFolder is read-only and copied out of a BSTR on each access.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(41)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Returned through its typed IWBCommandLine interface, so calls on it are bound at compile
        /// time against that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        public virtual extern IWBCommandLine CommandLine
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(42)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// ProductName has no setter, so the value can only be changed on the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        public virtual extern string ProductName
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(43)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// featureCode crosses as a 32-bit int with no validation in the wrapper; an out-of-range
        /// code is for the COM side to reject, which would surface as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(44)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ProductByLicense([System.Runtime.InteropServices.In] int featureCode);
        /// <summary>
        /// SplashScreen comes back through the typed IWBSplashScreen interface rather than as a
        /// late-bound object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(45)]
        public virtual extern IWBSplashScreen SplashScreen
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(45)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// TabCtrl is late-bound IDispatch, unlike SplashScreen and LicenseInfo, so its members are
        /// not checked by the compiler.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        public virtual extern object TabCtrl
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(46)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// LicenseInfo is returned through the typed IWBLicenseInfo interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(47)]
        public virtual extern IWBLicenseInfo LicenseInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(47)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Read-only BSTR property; AISOLCommonFileLocale2 and AISOLCommonFile below have the same
        /// shape under different dispatch ids.
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        public virtual extern string AISOLCommonFileLocale
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(48)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// bLock is an int rather than a bool, so no boolean conversion happens; whatever integer
        /// the caller passes is sent as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(50)]
        public virtual extern void LockWindowUpdate([System.Runtime.InteropServices.In] int bLock);
        /// <summary>
        /// Keyed by applet name like get_InstallDir, and declared as a method for the same reason,
        /// since the getter takes an argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(51)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_NoLocaleInstallDir([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern string AISOLCommonFileLocale2
        {
            // AISOLCommonFileLocale2 uses dispatch id 52, distinct from AISOLCommonFileLocale's
            // 48, so the two are separate members on the COM side.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(52)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern string AISOLCommonFile
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(53)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// ProcessId is unsigned, so values above int.MaxValue stay positive; converting it to int
        /// without a check would need unchecked arithmetic or would throw in a checked context.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern uint ProcessId
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(54)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(55)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_MaterialDir([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern object Commander
        {
            // Commander is typed only as object; the COM type library defines what the returned
            // dispatch object supports.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(56)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(57)]
        public virtual extern void ShowAddinsManager();


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern IWBAddinManager AddinManager
        {
            // AddinManager is returned through its typed IWBAddinManager interface, unlike
            // ShowAddinsManager, which returns nothing.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(58)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        //
        // Properties with write access
        //
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern object Parameters
        {
            // Parameters is one of the few object-typed properties with a setter; both accessors
            // use dispatch id 60.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(60)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            // The assigned value is marshaled as an IDispatch pointer, so it must be an object the
            // marshaler can expose through IDispatch. Null is sent as a null pointer.
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(60)]
            set;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(61)]
        public virtual extern void ClearSharedEnvironment();


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern string SharedEnvironmentId
        {
            // SharedEnvironmentId is read-only here; InitializeSharedEnvironment and
            // ClearSharedEnvironment are the shared-environment members that take no result back.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(62)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern object ParameterManager
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(63)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern object PartManager
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(64)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Session is returned through the typed IWBSession interface rather than as IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern IWBSession Session
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(65)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// SimulationEngine, like ParameterManager and PartManager, is returned as an untyped
        /// IDispatch object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern object SimulationEngine
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(66)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(67)]
        public virtual extern void SetRunningEmbedded(int bFlag);


        //
        // Properties with write access
        //
        [System.Runtime.InteropServices.DispId(68)]
        public virtual extern string LoadFileName
        {
            // LoadFileName has only a setter, so its current value cannot be read back through
            // this wrapper.
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(68)]
            set;
        }
        [System.Runtime.InteropServices.DispId(69)]
        public virtual extern string ScriptFileName
        {
            // ScriptFileName is also set-only; the string is copied into a BSTR for the call.
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(69)]
            set;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(70)]
        public virtual extern void SetStartupMode(uint ulStartupMode);
        /// <summary>
        /// Unlike its neighbours, this method carries no DispId attribute. It returns a bool read
        /// from the COM side's VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Get_Silent();
        [System.Runtime.InteropServices.DispId(71)]
        public virtual extern double PeakWorkingSetSize
        {
            // The value arrives as a double; the wrapper applies no unit conversion.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(71)]
            get;
        }
        /// <summary>
        /// bsId has no explicit In attribute, but a string passed by value is still marshaled in
        /// only, so the call does not change the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(72)]
        public virtual extern void InitializeSharedEnvironment([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsId);


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern bool IsAlive
        {
            // IsAlive is a read-only bool; a call on a COM object that has already been released
            // with Marshal.ReleaseComObject throws before reaching the COM side.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(73)]
            get;
        }
        //
        // Properties with write access
        //
        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern bool NoTabCtrl
        {
            // NoTabCtrl is read and write, and both accessors share dispatch id 74.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(74)]
            get;
            [param: System.Runtime.InteropServices.In]
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(74)]
            set;
        }
        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(75)]
        public virtual extern object OnTerm
        {
            // OnTerm is a getter only: it hands out an IDispatch object, and nothing here lets a
            // caller replace it.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(75)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [System.Runtime.InteropServices.DispId(76)]
        public virtual extern object OnEvent
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(76)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [System.Runtime.InteropServices.DispId(77)]
        public virtual extern object OnMove
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(77)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [System.Runtime.InteropServices.DispId(78)]
        public virtual extern object OnResize
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(78)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// The enum result is built from the integer the COM side returns; a value with no named
        /// WBRunningMode member still arrives, as an unnamed enum value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        public virtual extern WBRunningMode RunningMode
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(79)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(100)]
        public virtual extern void Initialize([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCommandLine);


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(80)]
        public virtual extern object OnShowHelp
        {
            // OnShowHelp, OnCloseHelp and OnBeforeTerm follow the same getter-only IDispatch
            // pattern as OnTerm.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(80)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(81)]
        public virtual extern void ShowHelpDocument([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsHelpId);
        /// <summary>
        /// Both arguments are sent as IDispatch pointers, so each must be exposable through
        /// IDispatch; null goes as a null pointer, and whether that is accepted is up to the COM
        /// side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(82)]
        public virtual extern void UpdatePreferences([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispAnsVARIANTCollPreferences, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispWBStringTable);
        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(83)]
        public virtual extern object OnCloseHelp
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(83)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(84)]
        public virtual extern void CloseHelp();
        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(85)]
        public virtual extern object OnBeforeTerm
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(85)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(86)]
        public virtual extern void Fire_OnReadModeLicensingTimeOut();
        /// <summary>
        /// The string is passed in as a BSTR; this member has no In attribute, which is the default
        /// for a by-value string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(87)]
        public virtual extern void TrackFromScript([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string trackString);


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(88)]
        public virtual extern object TimingHelper
        {
            // TimingHelper is another untyped IDispatch getter.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(88)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(92)]
        public virtual extern void RestoreSavedWindowPosition();
        /// <summary>
        /// SaveRegistry takes no arguments; any failure is reported only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(93)]
        public virtual extern void SaveRegistry();


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(94)]
        public virtual extern bool MinimizedMode
        {
            // MinimizedMode and ReadOnlyMode are read-only bools converted from VARIANT_BOOL.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(94)]
            get;
        }
        [System.Runtime.InteropServices.DispId(95)]
        public virtual extern bool ReadOnlyMode
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(95)]
            get;
        }
        [System.Runtime.InteropServices.DispId(96)]
        public virtual extern object OnMoving
        {
            // OnMoving has a separate dispatch id from OnMove, so the two are distinct members on
            // the COM side.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(96)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// ParentWindowHandle is read and write, unlike hWnd, which only has a getter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(98)]
        public virtual extern IntPtr ParentWindowHandle
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(98)]
            get;
            // The handle is passed as a pointer-sized value; the wrapper does not check that it
            // names a live window.
            [param: System.Runtime.InteropServices.In]
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(98)]
            set;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(99)]
        public virtual extern bool IsFeatureFlagEnabled([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFeature);


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(101)]
        public virtual extern string Version
        {
            // Version is returned as a string, so comparing versions needs parsing by the caller.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(101)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// OnActivate and OnDeactivate are getter-only IDispatch objects like the other On members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        public virtual extern object OnActivate
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(102)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [System.Runtime.InteropServices.DispId(103)]
        public virtual extern object OnDeactivate
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(103)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(104)]
        public virtual extern void TriggerResize();
        /// <summary>
        /// The COM result is read as a signed 32-bit int, so a value with its top bit set arrives
        /// negative here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(105)]
        public virtual extern int GetTickCount();
        /// <summary>
        /// Returns the typed IAnsBSTRColl interface from the AnsCoreObjects namespace imported at
        /// the top.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(106)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsBSTRColl GetAllActiveFeatureFlags();


        //
        // Properties with only getters
        //
        [System.Runtime.InteropServices.DispId(107)]
        public virtual extern IAnsBSTRColl AllAvailableLicenses
        {
            // AllAvailableLicenses is a property rather than a method, but it returns the same
            // IAnsBSTRColl interface type.
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(107)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// DragDropHandler is late-bound, returned as IDispatch typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        public virtual extern object DragDropHandler
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(108)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// CheckedOutFeatureNames also returns IAnsBSTRColl; each read returns a COM reference,
        /// which stays alive until it is released or garbage-collected.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        public virtual extern IAnsBSTRColl CheckedOutFeatureNames
        {
            [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(109)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        //
        // Methods
        //
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(110)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_FeatureNamefromProduct([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pProductName);
    }
}

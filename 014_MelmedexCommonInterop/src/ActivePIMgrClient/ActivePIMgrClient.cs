/*
 * Declares runtime-callable wrappers that let managed code create two COM objects and call them
 * through IActiveDirectPIMgr. It also defines IUnknown-based interfaces for a plug-in server, a
 * direct plug-in and two plug-in enumerators. No member has a managed body: each extern member is
 * left for the runtime to supply, so a call is marshaled into the native object, strings are
 * converted to and from BSTRs, and a failing HRESULT is raised as an exception. The interfaces are
 * vtable-bound, so their member order must match the native definitions, and reordering or
 * inserting a member shifts every later slot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    /// <summary>
    /// Constructing this class with new makes the runtime create the COM object registered under
    /// this CLSID. ClassInterfaceType.None means no class interface is generated, so callers reach
    /// the members through IActiveDirectPIMgr, and each extern method implements that interface's
    /// member of the same name and signature.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("89A87A7C-5688-47EF-83FC-CB4664255E41")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _ActiveDirectPIMgrClientClass : IActiveDirectPIMgr
    {
        /// <summary>
        /// Identifiers cross the boundary as unsigned 32-bit values; no managed check runs first,
        /// and a failure HRESULT from the native side surfaces as an exception.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Remove([In] uint ulPIId);

        /// <summary>
        /// The returned collection arrives as a COM interface pointer inside a runtime-callable
        /// wrapper, which keeps the native object alive until the wrapper is collected or released
        /// with Marshal.ReleaseComObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        public virtual extern IActiveDirectPlugInColl GetRunningDirectPlugIns();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void ValidateCurrentEntries();

        /// <summary>
        /// The size comes back through the ref parameter instead of a return value, so callers pass
        /// an initialized variable, for example uint size = 0, and read it after the call.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetMapSize(ref uint ulSize);

        /// <summary>
        /// bsCADName is marshaled as a BSTR that is allocated for the call and freed afterwards; a
        /// null string is passed as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(8)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugIns([MarshalAs(UnmanagedType.BStr), In] string bsCADName);

        /// <summary>
        /// Returns the same collection type as GetDirectPlugIns, but selected by a numeric
        /// identifier instead of a name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugInsFromPID([In] uint ulPID);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RemoveDirectPlugInFile([In] uint ulPID);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddActiveDocToDirectPlugInFile([MarshalAs(UnmanagedType.BStr), In] string activeDoc, [In] uint ulPId);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RemoveActiveDocFromDirectPlugInFile([In] uint ulPId);

        /// <summary>
        /// No managed validation happens before the call; bsName, ulPID and ulPortNum reach the
        /// native method exactly as given.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddDirectPlugIn([MarshalAs(UnmanagedType.BStr), In] string bsName, [In] uint ulPID, [In] uint ulPortNum);

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugIn GetActiveDirectPlugIn([In] uint ulID);
    }

    /// <summary>
    /// A second creatable class with a different CLSID but the same IActiveDirectPIMgr members and
    /// DispIds as the class above. Code written against the interface works with either, and the
    /// choice of class only decides which native object is created.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("509F50F6-37DC-443E-97B2-246144311068")]
    public class _ActiveDirectPIMgrObjectClass : IActiveDirectPIMgr
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Remove([In] uint ulPIId);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetRunningDirectPlugIns();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void ValidateCurrentEntries();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetMapSize(ref uint ulSize);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugIns([In, MarshalAs(UnmanagedType.BStr)] string bsCADName);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugInsFromPID([In] uint ulPID);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RemoveDirectPlugInFile([In] uint ulPID);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddActiveDocToDirectPlugInFile([MarshalAs(UnmanagedType.BStr), In] string activeDoc, [In] uint ulPId);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RemoveActiveDocFromDirectPlugInFile([In] uint ulPId);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddDirectPlugIn([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulPID, [In] uint ulPortNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(21)]
        public virtual extern IActiveDirectPlugIn GetActiveDirectPlugIn([In] uint ulID);
    }

    // ---------------------------------
    // Interfaces
    // ---------------------------------

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B34E88DC-A6B0-4DDA-A6CD-6EDE086553FA")]
    public interface IActivePlugInServer
    {
	    /// <summary>
	    /// pVal is marshaled as a raw IUnknown, so any COM-visible object can be passed. Because
	    /// the interface is IUnknown-based, this member takes the first slot after IUnknown's three
	    /// methods, and the DispId attributes have no effect on how calls are dispatched.
	    /// </summary>
	    [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void Start([MarshalAs(UnmanagedType.IUnknown)] object pVal, [MarshalAs(UnmanagedType.BStr), In] string bsName);
    
	    [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void Shutdown();
    
	    [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void ProcessError([MarshalAs(UnmanagedType.BStr)] string bsErrorMessage);
    
	    [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void ProcessWarning([MarshalAs(UnmanagedType.BStr)] string bsWarningMessage);
    
	    /// <summary>
	    /// Both progress counters and the message are forwarded unchanged; nothing here constrains
	    /// their range.
	    /// </summary>
	    [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [MarshalAs(UnmanagedType.BStr)] string bsPhaseMessage);
    
	    [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void AddActiveDocAttribute([MarshalAs(UnmanagedType.BStr)] string activeDoc, uint ulPId);

	    [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveActiveDocAttribute(uint ulPID);
    
	    /// <summary>
	    /// Both strings are ref BSTRs: their current values are sent in and are replaced by the
	    /// strings the native side returns. C# requires both to be assigned, even to null, before
	    /// the call.
	    /// </summary>
	    [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] ref string activeDoc, [MarshalAs(UnmanagedType.BStr)] ref string plugInName, uint ulPId);
    
	    /// <summary>
	    /// Takes the same parameters as Start and pairs with ShutdownReader as Start pairs with
	    /// Shutdown, but each occupies its own vtable slot.
	    /// </summary>
	    [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void StartReader([MarshalAs(UnmanagedType.IUnknown)] object pVal, [MarshalAs(UnmanagedType.BStr), In] string bsName);
    
	    [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void ShutdownReader();
    }

    /// <summary>
    /// The properties are declared get-only, so managed callers cannot set them through this
    /// interface. get_IsMeshModelingDocument is declared as an ordinary method because it takes an
    /// argument.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("564841DE-2477-4843-82B5-DBB2EEB2ADFC")]
    public interface IOblaLioDirectPlugIn
    {
	    [DispId(1)]
	    string ActiveDocument
	    {
        // The BSTR result is copied into a managed string, and the marshaler frees the native
        // BSTR.
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        get;
	    }
	    [DispId(2)]
	    ulong ProcessId
	    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
	    }
	    [DispId(3)]
	    int IsActiveMeshModelingDocument
	    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
	    }
    
	    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
	    int get_IsMeshModelingDocument([MarshalAs(UnmanagedType.BStr), In] string bsDocumentInQuestion);

	    /// <summary>
	    /// format crosses as the enum's underlying value and parameterValues as an interface
	    /// pointer; the call returns nothing, so a failure is visible only as an exception.
	    /// </summary>
	    [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void Export([MarshalAs(UnmanagedType.BStr), In] string bsDocName, [MarshalAs(UnmanagedType.BStr), In] string bsOutputFileName, [In] eDirectExportFormat format, [MarshalAs(UnmanagedType.Interface), In] IAnsBSTRVARIANTPairColl parameterValues);
    }

    /// <summary>
    /// Follows the COM enumerator pattern: Next fetches items and reports the count in pcFetched,
    /// Skip advances, Reset rewinds and Clone yields a second enumerator. The methods return void,
    /// so a success code such as S_FALSE at the end of the sequence raises no exception, and the
    /// end is detected by pcFetched being 0.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8A74DF8B-5A12-415C-ABE5-61042061C8C2")]
    public interface IEnumActiveDirectPlugIns
    {
	    /// <summary>
	    /// piNext receives one interface pointer. Check pcFetched before using it, because once the
	    /// items are exhausted it is 0 and piNext is not a valid item.
	    /// </summary>
	    [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface), Out] out IActiveDirectPlugIn piNext, out uint pcFetched);

	    [DispId(2)]
	    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void Skip([In] uint ulNum);

	    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
	    void Reset();

	    [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IEnumActiveDirectPlugIns pEnum);
    }

    /// <summary>
    /// Applies the same enumerator pattern to IActivePlugIn items. It has its own GUID, so a query
    /// for it fails against an object that only implements IEnumActiveDirectPlugIns.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("55D4FAD0-0333-4B82-8DEA-495FF2A82453")]
    public interface IEnumActivePlugIns
    {
	    [DispId(1)]
	    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void Next([In] uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)] out IActivePlugIn piNext, out uint pcFetched);
    
	    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
	    void Skip([In] uint ulNum);

	    [DispId(3)]
	    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void Reset();

	    /// <summary>
	    /// Under the enumerator pattern the clone keeps its own position, so Next or Reset on it
	    /// leaves the original where it was.
	    /// </summary>
	    [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	    void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IEnumActivePlugIns pEnum);
    }
}

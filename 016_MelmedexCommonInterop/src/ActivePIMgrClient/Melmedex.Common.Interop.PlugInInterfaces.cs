/*
 * Declares managed views of COM interfaces for a plug-in manager, its plug-in entries, their
 * collections, the plug-in servers and their enumerators, so .NET code can call native objects
 * through runtime callable wrappers. No member has a body: the runtime sends each call to the COM
 * object, turns BSTRs into managed strings, and throws an exception for any failing HRESULT.
 * IActivePIMgr takes plug-ins in through its Add methods and returns IActivePlugIn entries or
 * collections of them. Each entry exposes its native object through PlugIn as a bare IUnknown,
 * which callers cast to the interface they need. Collections can be walked with Count and the
 * default indexer, or with foreach.
 */
namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A dual interface, so callers can bind early through the vtable or late through IDispatch by
    /// DispId. The Guid is the IID the runtime passes to QueryInterface when an object is cast to
    /// this type, so it must match the native definition exactly.
    /// </summary>
    [ComImport, Guid("396d06fd-6216-435c-8f34-4171b958b424"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActiveDirectPlugIn
    {
        /// <summary>
        /// Read-only. The native BSTR result is copied into a managed string and then released by
        /// the marshaler.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; }
        [DispId(2)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }
        /// <summary>
        /// Comes back as an IUnknown in a plain object. Casting it to a ComImport interface makes
        /// the runtime call QueryInterface with that interface's Guid, and an interface the object
        /// does not support surfaces as InvalidCastException.
        /// </summary>
        [DispId(4)]
        object PlugIn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IUnknown)] [DispId(4)] get; }
    }
    
    /// <summary>
    /// Inheriting IEnumerable lets foreach work. The runtime routes GetEnumerator to the member
    /// marked DispId -4.
    /// </summary>
    [ComImport, Guid("4de09b22-827a-4ecb-8830-229015b1e1a5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActiveDirectPlugInColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// DispId 0 marks the default member, so late-bound clients can index the collection
        /// without naming the property. Whether lNum counts from 0 or 1 is settled by the native
        /// collection, not here.
        /// </summary>
        [DispId(0)]
        IActiveDirectPlugIn this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] get; }
        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator, so each item arrives as object and needs a cast to
        /// IActiveDirectPlugIn.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// IUnknown-only, so calls go strictly by vtable slot in declaration order and the DispIds play
    /// no part. Reordering or inserting members shifts every later slot onto the wrong native
    /// method.
    /// </summary>
    [ComImport, Guid("8ea95d49-2669-4842-9d8c-853465e722ba"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IActiveDirectPlugInServer
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Start([MarshalAs(UnmanagedType.IUnknown)] object pVal, [In, MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void ProcessError([MarshalAs(UnmanagedType.BStr)] string bsErrorMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void ProcessWarning([MarshalAs(UnmanagedType.BStr)] string bsWarningMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [MarshalAs(UnmanagedType.BStr)] string bsPhaseMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void AddActiveDocAttribute([MarshalAs(UnmanagedType.BStr)] string activeDoc, uint ulPId);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveActiveDocAttribute(uint ulPID);
        /// <summary>
        /// Both strings are ref, so C# requires them to be assigned before the call. Their values
        /// go in as BSTRs, and whatever the native side writes back replaces them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] ref string activeDoc, [MarshalAs(UnmanagedType.BStr)] ref string plugInName, uint ulPId);
        /// <summary>
        /// The DispId jumps from 8 to 11. This method still takes the slot directly after
        /// GetActiveDocFromFile, because only vtable order counts here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void StartDirectPlugIn([MarshalAs(UnmanagedType.IUnknown)] object pVal, [In, MarshalAs(UnmanagedType.BStr)] string bsName);
    }
    
    /// <summary>
    /// Dual, so the member order must match the native vtable and each DispId must match the native
    /// dispatch id.
    /// </summary>
    [ComImport, Guid("d16fb932-ecfc-43f2-9e7d-392fb4116ecf"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActivePIMgr
    {
        /// <summary>
        /// The uint result is the native out-retval value lifted into a return. A failing HRESULT
        /// is thrown rather than returned, so no error code ever appears in this value.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint Add([In, MarshalAs(UnmanagedType.IUnknown)] object piPlugIn, [In, MarshalAs(UnmanagedType.BStr)] string bsName);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] uint ulPIId);
        /// <summary>
        /// The returned collection is a COM object whose contents come from the native side at call
        /// time.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        IActivePlugInColl GetRunningPlugIns();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        IActivePlugIn GetActivePlugIn([In] uint ulID);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ValidateCurrentEntries();
        /// <summary>
        /// Passed by ref, so the caller supplies an initial value and reads the size back from the
        /// same variable.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetMapSize(ref uint ulSize);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint Add2([In, MarshalAs(UnmanagedType.IUnknown)] object piPlugIn, [In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(8)]
        IActivePlugInColl GetCADPlugIns([In, MarshalAs(UnmanagedType.BStr)] string bsCADName);
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IActivePlugInColl GetPlugInsFromPID([In] uint ulPID);
        /// <summary>
        /// Unlike Add and Add2, this returns no id, so the caller already holds every value it
        /// needs: name, PID and port.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void Add3([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulPID, [In] uint ulPortNum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void RemoveCADFile([In] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void AddActiveDocToDotPlugInFile([In, MarshalAs(UnmanagedType.BStr)] string activeDoc, [In] uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        void RemoveActiveDocFromDotPlugInFile([In] uint ulPId);
        /// <summary>
        /// Here both strings are out. Unlike the server interfaces' ref version, the caller needs
        /// no initial values and nothing is sent in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] out string activeDoc, [MarshalAs(UnmanagedType.BStr)] out string plugInName, [In] uint ulPId);
        /// <summary>
        /// With no MarshalAs, the bool uses COM interop's default VARIANT_BOOL marshaling.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsAPlugInInProgress([In] uint procId, out bool inProgress);
        /// <summary>
        /// 0x10 is 16, continuing after IsAPlugInInProgress at 15. The collection arrives twice:
        /// typed as the return value, and as a late-bound IDispatch object in piActiveColl.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IActivePlugInColl GetRunningPlugIns2([MarshalAs(UnmanagedType.IDispatch)] out object piActiveColl);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        void AddReader([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulPID, [In] uint ulPortNum);
        /// <summary>
        /// 0x12 and 0x13 are 18 and 19, continuing the run after AddReader at 17.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        IActivePlugIn GetActiveReader([In] uint ulID);
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        IActivePlugIn GetActivePlugInByName([In, MarshalAs(UnmanagedType.BStr)] string bsPlugInName);
    }
    
    /// <summary>
    /// Ids are uint here, while IOblaLioDirectPlugIn.ProcessId is ulong. Narrowing that value to
    /// compare with PID needs an explicit cast.
    /// </summary>
    [ComImport, Guid("865bf02f-56de-411e-960a-5795583c082d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActivePlugIn
    {
        [DispId(1)]
        string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(2)]
        uint ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Initialize2 differs from Initialize only by an extra ulPID argument placed ahead of
        /// ulID. Both take the object as IUnknown and the name as a BSTR.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Initialize([In, MarshalAs(UnmanagedType.IUnknown)] object piUnk, [In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulID);
        [DispId(4)]
        object PlugIn { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Initialize2([In, MarshalAs(UnmanagedType.IUnknown)] object piUnk, [In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulPID, [In] uint ulID);
        [DispId(6)]
        uint PID { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
    
    /// <summary>
    /// Same shape as the direct plug-in collection, but its items are IActivePlugIn. The indexer
    /// and enumerator follow the same DispId 0 and -4 rules.
    /// </summary>
    [ComImport, Guid("1352ee10-12b0-40f4-85a1-1f024931d376"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActivePlugInColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [DispId(0)]
        IActivePlugIn this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Also IUnknown-only, so slot order is what binds each call. Its first eight members match
    /// IActiveDirectPlugInServer in name and signature, but the Guid differs, so a cast to one does
    /// not reach the other unless the object answers both IIDs.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("b22814ac-af2a-4d2b-95b3-473129e3663f")]
    public interface IActivePlugInServer
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Start([MarshalAs(UnmanagedType.IUnknown)] object pVal, [In, MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void ProcessError([MarshalAs(UnmanagedType.BStr)] string bsErrorMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void ProcessWarning([MarshalAs(UnmanagedType.BStr)] string bsWarningMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [MarshalAs(UnmanagedType.BStr)] string bsPhaseMessage);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddActiveDocAttribute([MarshalAs(UnmanagedType.BStr)] string activeDoc, uint ulPId);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveActiveDocAttribute(uint ulPID);
        /// <summary>
        /// Ref parameters again: initialise both strings first, because their values are sent in
        /// and then overwritten.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] ref string activeDoc, [MarshalAs(UnmanagedType.BStr)] ref string plugInName, uint ulPId);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartReader([MarshalAs(UnmanagedType.IUnknown)] object pVal, [In, MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void ShutdownReader();
        /// <summary>
        /// DispId 11 is skipped, but the slot still follows ShutdownReader. The enum argument
        /// travels as its underlying integer value.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ProcessProblematicGeometry(Melmedex.Common.Interop.DSPartMgrTypes.eProblematicGeometryType eType, uint uiPartId, uint uiTopoId);
    }
    
    /// <summary>
    /// The usual COM enumerator layout, with Next, Skip, Reset and Clone in that vtable order.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("8bcd1f19-7109-4b1b-87fe-e2f3040abd6e")]
    public interface IEnumActiveDirectPlugIns
    {
        /// <summary>
        /// pcFetched tells how many items came back. Running off the end returns a success code,
        /// not a failure, so no exception is thrown and pcFetched of 0 is the only sign that
        /// iteration is over.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IActiveDirectPlugIn piNext, out uint pcFetched);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Reset();
        /// <summary>
        /// The clone is a separate COM enumerator from the one it was made from.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumActiveDirectPlugIns pEnum);
    }
    
    [ComImport, Guid("a78dded0-e57a-465c-a79a-83c7897efcd1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumActivePlugIns
    {
        /// <summary>
        /// As with the direct plug-in enumerator, check pcFetched: reaching the end raises no
        /// exception.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IActivePlugIn piNext, out uint pcFetched);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Skip([In] uint ulNum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Reset();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumActivePlugIns pEnum);
    }
    
    /// <summary>
    /// IUnknown-only, so member order fixes the native slots, and the DispIds are ignored for
    /// calls.
    /// </summary>
    [ComImport, Guid("88f28b91-c284-487b-9e58-9b9cb35f35e8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOblaLioDirectPlugIn
    {
        [DispId(1)]
        string ActiveDocument { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// A 64-bit unsigned value, while ID and PID elsewhere in this namespace are 32-bit.
        /// </summary>
        [DispId(2)]
        ulong ProcessId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }
        /// <summary>
        /// An int, not a bool, so callers compare it with zero themselves.
        /// </summary>
        [DispId(3)]
        int IsActiveMeshModelingDocument { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
        /// <summary>
        /// Takes an argument, so it is declared as a plain method. A C# property cannot take
        /// arguments except through an indexer.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_IsMeshModelingDocument([In, MarshalAs(UnmanagedType.BStr)] string bsDocumentInQuestion);
        /// <summary>
        /// Both names go in as BSTRs, the format as its integer value, and the parameter collection
        /// as an interface pointer that the native side uses during the call.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Export([In, MarshalAs(UnmanagedType.BStr)] string bsDocName, [In, MarshalAs(UnmanagedType.BStr)] string bsOutputFileName, [In] Melmedex.Common.Interop.ActivePIMgrClient.eDirectExportFormat format, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRVARIANTPairColl parameterValues);
    }
}

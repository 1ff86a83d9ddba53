/*
 * Declares the COM types managed code uses to talk to an unmanaged plug-in manager. The manager
 * registers plug-ins or readers under a name, a process ID and sometimes a port. It returns
 * records for them, or collections of records, looked up by ID, name, process ID or CAD name. It
 * also keeps an active-document entry per process ID. A separate direct plug-in interface reports
 * its own document and process and exports documents. Every body is supplied by the runtime, so
 * each member's order, signature and marshaling must match the native object exactly.
 */
namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    
    
    /// <summary>
    /// Vtable-only interface of a direct plug-in; members are reached by declaration order, not by
    /// DispId, so the five members must stay in this order.
    /// </summary>
    [ComImport()]
    [Guid("ae822e71-6025-44d8-b535-6fa00dcb00a6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOblaLioDirectPlugIn
    {
        
        [DispId(1)]
        string ActiveDocument
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(2)]
        ulong ProcessId
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// Returned as a plain int with no bool marshaling, so the caller receives whatever integer
        /// the native getter writes.
        /// </summary>
        [DispId(3)]
        int IsActiveMeshModelingDocument
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// Declared as a method with a get_ prefix because it takes an argument, which a C#
        /// property cannot, so callers invoke it as an ordinary method call with the document name.
        /// </summary>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_IsMeshModelingDocument([In()] [MarshalAs(UnmanagedType.BStr)] string bsDocumentInQuestion);

        /// <summary>
        /// The format enum is passed by value and the parameter collection as an interface pointer,
        /// so the native side reads the caller's collection during the call.
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Export([In()] [MarshalAs(UnmanagedType.BStr)] string bsDocName, [In()] [MarshalAs(UnmanagedType.BStr)] string bsOutputFileName, [In()] eDirectExportFormat format, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsBSTRVARIANTPairColl parameterValues);
    }
    
    /// <summary>
    /// ComImport class whose GUID is used as the CLSID: constructing it with new makes the runtime
    /// activate that coclass, and each extern member forwards to the native object. TypeLibType 2
    /// is the FCanCreate flag, marking the coclass as creatable.
    /// </summary>
    [ComImport()]
    [Guid("5562bca0-80df-4c4c-8f9e-81455c8fef3b")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((short)(2)))]
    public class _ActiveDirectPIMgrClientClass : IActiveDirectPIMgr
    {

        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In()] uint ulPIId);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetRunningDirectPlugIns();
        
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ValidateCurrentEntries();
        
        /// <summary>
        /// The size comes back through the ref parameter instead of a return value; the caller must
        /// assign the variable before the call because ref requires it.
        /// </summary>
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetMapSize(ref uint ulSize);
        
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugIns([In()] [MarshalAs(UnmanagedType.BStr)] string bsCADName);
        
        /// <summary>
        /// Looks up by the 32-bit process ID, the same key used by the file-entry methods below.
        /// </summary>
        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugInsFromPID([In()] uint ulPID);
        
        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveDirectPlugInFile([In()] uint ulPID);
        
        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddActiveDocToDirectPlugInFile([In()] [MarshalAs(UnmanagedType.BStr)] string activeDoc, [In()] uint ulPId);
        
        [DispId(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveActiveDocFromDirectPlugInFile([In()] uint ulPId);
        
        /// <summary>
        /// Registers by name, process ID and port number and returns nothing, so the caller gets no
        /// ID back from this call.
        /// </summary>
        [DispId(20)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddDirectPlugIn([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] uint ulPID, [In()] uint ulPortNum);
        
        [DispId(21)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugIn GetActiveDirectPlugIn([In()] uint ulID);
    }
    
    /// <summary>
    /// Same member list and DispIds as the client class, but with a different CLSID, so which of
    /// the two classes is constructed decides which native coclass gets activated; code written
    /// against the shared interface works with either.
    /// </summary>
    [ComImport()]
    [Guid("1816bfe9-197a-48bb-971c-5196aed4a6ac")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((short)(2)))]
    public class _ActiveDirectPIMgrObjectClass : IActiveDirectPIMgr
    {

        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In()] uint ulPIId);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetRunningDirectPlugIns();
        
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ValidateCurrentEntries();
        
        /// <summary>
        /// As in the client class, the result comes back through the ref argument, which must be
        /// assigned before the call.
        /// </summary>
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetMapSize(ref uint ulSize);
        
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugIns([In()] [MarshalAs(UnmanagedType.BStr)] string bsCADName);
        
        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugInColl GetDirectPlugInsFromPID([In()] uint ulPID);
        
        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveDirectPlugInFile([In()] uint ulPID);
        
        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddActiveDocToDirectPlugInFile([In()] [MarshalAs(UnmanagedType.BStr)] string activeDoc, [In()] uint ulPId);
        
        [DispId(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveActiveDocFromDirectPlugInFile([In()] uint ulPId);
        
        [DispId(20)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddDirectPlugIn([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] uint ulPID, [In()] uint ulPortNum);
        
        [DispId(21)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IActiveDirectPlugIn GetActiveDirectPlugIn([In()] uint ulID);
    }
    
    /// <summary>
    /// Dual interface: callable through its vtable, where slots follow IDispatch's and then this
    /// declaration order, or late-bound through IDispatch by the DispIds, so both the order and the
    /// numbers must stay as they are.
    /// </summary>
    [ComImport()]
    [Guid("0d45ddf8-8fd0-48e4-bcd4-15aa31d0dfe2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActivePIMgr
    {
        
        /// <summary>
        /// Registers a plug-in object under a name and returns the uint ID the manager assigns;
        /// Add2 also records a process ID, and Add3 registers by name, process ID and port without
        /// passing an object.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint Add([In()] [MarshalAs(UnmanagedType.IUnknown)] object piPlugIn, [In()] [MarshalAs(UnmanagedType.BStr)] string bsName);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In()] uint ulPIId);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActivePlugInColl GetRunningPlugIns();
        
        /// <summary>
        /// Fetches one registered record by the uint ID that Add or Add2 returned.
        /// </summary>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActivePlugIn GetActivePlugIn([In()] uint ulID);
        
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ValidateCurrentEntries();
        
        /// <summary>
        /// The map size is written into the ref argument, which must be assigned before the call.
        /// </summary>
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetMapSize(ref uint ulSize);
        
        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint Add2([In()] [MarshalAs(UnmanagedType.IUnknown)] object piPlugIn, [In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] uint ulPID);
        
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActivePlugInColl GetCADPlugIns([In()] [MarshalAs(UnmanagedType.BStr)] string bsCADName);
        
        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActivePlugInColl GetPlugInsFromPID([In()] uint ulPID);
        
        [DispId(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add3([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] uint ulPID, [In()] uint ulPortNum);

        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveCADFile([In()] uint ulPID);

        /// <summary>
        /// Sets and clears an active-document entry keyed by process ID; GetActiveDocFromFile reads
        /// that entry back for the same ID.
        /// </summary>
        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AddActiveDocToDotPlugInFile([In()] [MarshalAs(UnmanagedType.BStr)] string activeDoc, [In()] uint ulPId);

        [DispId(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveActiveDocFromDotPlugInFile([In()] uint ulPId);

        /// <summary>
        /// Unlike the ref version on IActivePlugInServer, both strings here are out parameters, so
        /// the caller need not initialize them and any value they held is discarded.
        /// </summary>
        [DispId(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] out string activeDoc, [MarshalAs(UnmanagedType.BStr)] out string plugInName, [In()] uint ulPId);
        
        /// <summary>
        /// The result comes back through an out bool with no MarshalAs, so default COM marshaling
        /// for bool (VARIANT_BOOL) applies to the native value.
        /// </summary>
        [DispId(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsAPlugInInProgress([In()] uint procId, out bool inProgress);
        
        /// <summary>
        /// Returns the collection and also hands back a second object through an out IDispatch
        /// parameter, so the caller receives two references from one call.
        /// </summary>
        [DispId(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActivePlugInColl GetRunningPlugIns2([MarshalAs(UnmanagedType.IDispatch)] out object piActiveColl);
        
        /// <summary>
        /// Registers a reader by name, process ID and port; GetActiveReader below fetches reader
        /// records by ID.
        /// </summary>
        [DispId(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddReader([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] uint ulPID, [In()] uint ulPortNum);
        
        [DispId(18)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActivePlugIn GetActiveReader([In()] uint ulID);
        
        /// <summary>
        /// Looks a record up by plug-in name instead of by numeric ID.
        /// </summary>
        [DispId(19)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActivePlugIn GetActivePlugInByName([In()] [MarshalAs(UnmanagedType.BStr)] string bsPlugInName);
    }

    /// <summary>
    /// Dual interface for one registered record, exposing its name, assigned ID, process ID and the
    /// wrapped plug-in object.
    /// </summary>
    [ComImport()]
    [Guid("8d1cc788-a4b2-49e3-ab61-08fcfb56ade7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActivePlugIn
    {
        
        [DispId(1)]
        string Name
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(2)]
        uint ID
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// Fills a record with its plug-in object, name and ID; Initialize2 also takes a process
        /// ID, which the PID property then reports.
        /// </summary>
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Initialize([In()] [MarshalAs(UnmanagedType.IUnknown)] object piUnk, [In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] uint ulID);
        
        /// <summary>
        /// Returned as a raw IUnknown typed as object, so the caller must cast it to the interface
        /// it needs, which performs a QueryInterface.
        /// </summary>
        [DispId(4)]
        object PlugIn
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Initialize2([In()] [MarshalAs(UnmanagedType.IUnknown)] object piUnk, [In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] uint ulPID, [In()] uint ulID);
        
        [DispId(6)]
        uint PID
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(6)]
            get;
        }
    }
    
    /// <summary>
    /// Dual collection of records that also implements IEnumerable, so it can be walked with
    /// foreach or indexed by position.
    /// </summary>
    [ComImport()]
    [Guid("01721149-d4bb-4fdb-a76a-3b6894c73c89")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActivePlugInColl : System.Collections.IEnumerable
    {
        
        [DispId(1)]
        uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, making the indexer the default member for late-bound callers;
        /// the index is a uint.
        /// </summary>
        [DispId(0)]
        IActivePlugIn this[[In()] uint lNum]
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM; the custom marshaler turns the native IEnumVARIANT into a
        /// managed IEnumerator, which is what lets foreach work. The new modifier hides
        /// IEnumerable.GetEnumerator so this marshaled version is used.
        /// </summary>
        [DispId(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Vtable-only enumerator over direct plug-in records, with the usual Next, Skip, Reset and
    /// Clone members.
    /// </summary>
    [ComImport()]
    [Guid("9cca4539-a2c4-407f-b427-10a80076efe1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumActiveDirectPlugIns
    {
        
        /// <summary>
        /// Next takes a requested count but returns a single interface through piNext; pcFetched
        /// reports how many items came back, so a loop checks it rather than piNext alone.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Next([In()] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IActiveDirectPlugIn piNext, out uint pcFetched);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Skip([In()] uint ulNum);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Reset();
        
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumActiveDirectPlugIns pEnum);
    }
    
    /// <summary>
    /// Same enumerator shape as IEnumActiveDirectPlugIns, but yields IActivePlugIn records;
    /// pcFetched from Next reports how many items came back.
    /// </summary>
    [ComImport()]
    [Guid("7edfb702-1990-4250-9d6f-70c292fa3276")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumActivePlugIns
    {
        
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Next([In()] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IActivePlugIn piNext, out uint pcFetched);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Skip([In()] uint ulNum);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Reset();
        
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumActivePlugIns pEnum);
    }
}

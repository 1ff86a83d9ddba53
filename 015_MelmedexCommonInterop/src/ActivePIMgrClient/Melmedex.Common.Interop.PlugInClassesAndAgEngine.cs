/*
 * Declares managed proxies for native COM objects: two creatable classes that implement plug-in
 * server interfaces, two that implement IActivePIMgr, an enum of export formats, and two
 * IUnknown-based interfaces. Constructing one of the classes with new makes the runtime activate
 * the COM object whose CLSID is in its Guid attribute. Each extern method call is then forwarded
 * through the interface the class implements. Strings cross as BSTRs and objects as IUnknown,
 * IDispatch or typed interface pointers, so callers only handle raw memory where a signature
 * exposes IntPtr. The classes have no fields, so any state lives in the native objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{

    /// <summary>
    /// ClassInterfaceType.None means the runtime generates no class interface, so the object is
    /// reached only through IActiveDirectPlugInServer. FCanCreate lets new create it through COM
    /// activation, which throws a COMException when the CLSID is not registered.
    /// </summary>
    [ComImport()]
    [Guid("b62096ad-32b6-4508-be15-553dff4e0cdc")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _ActiveDirectPlugInServerClass : IActiveDirectPlugInServer
    {
        /// <summary>
        /// pVal goes across as a raw IUnknown pointer, so any COM-visible object or runtime
        /// callable wrapper can be passed. The marshaler frees the bsName BSTR once the call
        /// returns, so the native side has to copy it if it keeps it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Start([MarshalAs(UnmanagedType.IUnknown)] object pVal, [MarshalAs(UnmanagedType.BStr), In()] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ProcessError([MarshalAs(UnmanagedType.BStr)] string bsErrorMessage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ProcessWarning([MarshalAs(UnmanagedType.BStr)] string bsWarningMessage);
        /// <summary>
        /// Both counters are unsigned, so callers holding int values must cast. Under unchecked
        /// conversion a negative value such as -1 arrives as 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [MarshalAs(UnmanagedType.BStr)] string bsPhaseMessage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddActiveDocAttribute([MarshalAs(UnmanagedType.BStr)] string activeDoc, uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveActiveDocAttribute(uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
        /// <summary>
        /// Both strings are ref, so their current values go in as BSTRs and whatever the native
        /// side leaves there comes back. Callers therefore pass initialized variables, and null is
        /// sent as a null BSTR. The manager classes declare a method of the same name with out
        /// parameters instead, so call sites differ between the two kinds of class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] ref string activeDoc, [MarshalAs(UnmanagedType.BStr)] ref string plugInName, uint ulPId);
        /// <summary>
        /// Marshals exactly like Start: an IUnknown pointer plus an in-only BSTR name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartDirectPlugIn([MarshalAs(UnmanagedType.IUnknown)] object pVal, [MarshalAs(UnmanagedType.BStr), In()] string bsName);
    }

    /// <summary>
    /// _ActivePIMgrObjectClass below implements the same interface with identical members but a
    /// different CLSID. Which of the two classes is constructed therefore decides which native
    /// object serves the calls.
    /// </summary>
    [ComImport()]
    [Guid("b89d76b0-0f47-427d-ad4d-96a8e1c11695")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _ActivePIMgrClientClass : IActivePIMgr
    {
        /// <summary>
        /// DispIds run from 1 to 19 in declaration order and only matter for late-bound calls
        /// through IDispatch, where they must match the native type library. The uint result is the
        /// native method's retval output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern uint Add([MarshalAs(UnmanagedType.IUnknown), In()] object piPlugIn, [MarshalAs(UnmanagedType.BStr), In()] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Remove([In()] uint ulPIId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugInColl GetRunningPlugIns();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugIn GetActivePlugIn([In()] uint ulID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ValidateCurrentEntries();
        /// <summary>
        /// The size comes back through a ref parameter rather than a return value, so the caller's
        /// variable is sent in and then overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void GetMapSize(ref uint ulSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern uint Add2([MarshalAs(UnmanagedType.IUnknown), In()] object piPlugIn, [MarshalAs(UnmanagedType.BStr), In()] string bsName, [In()] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugInColl GetCADPlugIns([MarshalAs(UnmanagedType.BStr), In()] string bsCADName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugInColl GetPlugInsFromPID([In()] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void Add3([MarshalAs(UnmanagedType.BStr), In()] string bsName, [In()] uint ulPID, [In()] uint ulPortNum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void RemoveCADFile([In()] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void AddActiveDocToDotPlugInFile([MarshalAs(UnmanagedType.BStr), In()] string activeDoc, [In()] uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void RemoveActiveDocFromDotPlugInFile([In()] uint ulPId);
        /// <summary>
        /// Unlike the ref version on the server classes, these strings are out. The native side
        /// allocates the BSTRs, and the marshaler converts them to managed strings and frees them,
        /// so any prior values are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] out string activeDoc, [MarshalAs(UnmanagedType.BStr)] out string plugInName, [In()] uint ulPId);
        /// <summary>
        /// In COM interop a bool parameter defaults to VARIANT_BOOL marshaling. The native side
        /// writes a 16-bit value, and the marshaler turns any nonzero value into true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void IsAPlugInInProgress([In()] uint procId, out bool inProgress);
        /// <summary>
        /// The caller receives the collection twice over: once as the typed return value and once
        /// as an IDispatch-marshaled object through piActiveColl, which suits late-bound use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugInColl GetRunningPlugIns2([MarshalAs(UnmanagedType.IDispatch)] out object piActiveColl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void AddReader([MarshalAs(UnmanagedType.BStr), In()] string bsName, [In()] uint ulPID, [In()] uint ulPortNum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugIn GetActiveReader([In()] uint ulID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugIn GetActivePlugInByName([MarshalAs(UnmanagedType.BStr), In()] string bsPlugInName);
    }

    /// <summary>
    /// Mirrors _ActivePIMgrClientClass member for member, with the same DispIds and marshaling.
    /// Because both classes implement IActivePIMgr, changing a signature in the interface only
    /// compiles once both classes are updated to match.
    /// </summary>
    [ComImport()]
    [Guid("1faa6cb0-b0c9-47c2-91c8-5ceee2596a77")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _ActivePIMgrObjectClass : IActivePIMgr
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern uint Add([MarshalAs(UnmanagedType.IUnknown), In()] object piPlugIn, [MarshalAs(UnmanagedType.BStr), In()] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Remove([In()] uint ulPIId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugInColl GetRunningPlugIns();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugIn GetActivePlugIn([In()] uint ulID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ValidateCurrentEntries();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void GetMapSize(ref uint ulSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern uint Add2([MarshalAs(UnmanagedType.IUnknown), In()] object piPlugIn, [MarshalAs(UnmanagedType.BStr), In()] string bsName, [In()] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugInColl GetCADPlugIns([MarshalAs(UnmanagedType.BStr), In()] string bsCADName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugInColl GetPlugInsFromPID([In()] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void Add3([MarshalAs(UnmanagedType.BStr), In()] string bsName, [In()] uint ulPID, [In()] uint ulPortNum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void RemoveCADFile([In()] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void AddActiveDocToDotPlugInFile([MarshalAs(UnmanagedType.BStr), In()] string activeDoc, [In()] uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void RemoveActiveDocFromDotPlugInFile([In()] uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] out string activeDoc, [MarshalAs(UnmanagedType.BStr)] out string plugInName, [In()] uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void IsAPlugInInProgress([In()] uint procId, out bool inProgress);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugInColl GetRunningPlugIns2([MarshalAs(UnmanagedType.IDispatch)] out object piActiveColl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void AddReader([MarshalAs(UnmanagedType.BStr), In()] string bsName, [In()] uint ulPID, [In()] uint ulPortNum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugIn GetActiveReader([In()] uint ulID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugIn GetActivePlugInByName([MarshalAs(UnmanagedType.BStr), In()] string bsPlugInName);
    }

    /// <summary>
    /// Implements IActivePlugInServer, which shares Start, Shutdown, the Process and active-doc
    /// members with the direct server interface. It has no StartDirectPlugIn and instead adds
    /// StartReader and ShutdownReader.
    /// </summary>
    [ComImport()]
    [Guid("b671c90d-f28b-4a98-bd4d-8cbbcce87dea")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _ActivePlugInServerClass : IActivePlugInServer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Start([MarshalAs(UnmanagedType.IUnknown)] object pVal, [MarshalAs(UnmanagedType.BStr), In()] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ProcessError([MarshalAs(UnmanagedType.BStr)] string bsErrorMessage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ProcessWarning([MarshalAs(UnmanagedType.BStr)] string bsWarningMessage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [MarshalAs(UnmanagedType.BStr)] string bsPhaseMessage);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddActiveDocAttribute([MarshalAs(UnmanagedType.BStr)] string activeDoc, uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveActiveDocAttribute(uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] ref string activeDoc, [MarshalAs(UnmanagedType.BStr)] ref string plugInName, uint ulPId);
        /// <summary>
        /// Takes the same IUnknown pointer and in-only BSTR name as Start.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartReader([MarshalAs(UnmanagedType.IUnknown)] object pVal, [MarshalAs(UnmanagedType.BStr), In()] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShutdownReader();
    }

    /// <summary>
    /// No member has an explicit value, so the values are 0 to 4 in declaration order: AMM 0, MSH
    /// 1, MMDOC 2, esWB 3, cdb 4. Any integer passed to native code depends on this order, so a new
    /// member inserted before cdb would shift cdb to 5.
    /// </summary>
    public enum eDirectExportFormat
    {
        kDirectExportFormat_AMM,
        kDirectExportFormat_MSH,
        kDirectExportFormat_MMDOC,
        // The workbench's formats CyroTra's plugin manager (035) tells apart, after the three above.
        esWB,
        cdb,
    }
}


namespace Melmedex.Common.Interop.AgEngine
{

    /// <summary>
    /// Its only member takes an ansAttributeAccessCode, so the interface's metadata references that
    /// enum type. It is IUnknown-based, so the single member occupies the first slot after the
    /// IUnknown methods.
    /// </summary>
    [Guid("7bb85f5e-4b45-44a2-bc6d-366d884d1f60")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IAGENGINE_DUMMY
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(Melmedex.Common.Interop.AgEngine.ansAttributeAccessCode _BIDL_NAME_0000);
    }

    /// <summary>
    /// Being IUnknown-based, its members map in declaration order to vtable slots after
    /// QueryInterface, AddRef and Release. Reordering, inserting or removing a member would send
    /// every later call to the wrong native function. Methods are not PreserveSig, so void stands
    /// for the HRESULT, and a failing HRESULT is thrown as an exception.
    /// </summary>
    [Guid("28132a66-fc1d-4e20-8765-4f8868dbe9cb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IAGClusters
    {
        /// <summary>
        /// psEngine is marshaled as a typed IAGVirtualEngine interface pointer, so a runtime
        /// callable wrapper for that interface, or an object exposing it, has to be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void initialize([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AgEngine.IAGVirtualEngine psEngine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSize(out int size);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void removeAt([In()] int index);
        /// <summary>
        /// type is marshaled in both directions, so the caller's value is sent in and then replaced
        /// by the value the native side writes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getClusterType([In()] int index, [In()][Out()] ref Melmedex.Common.Interop.agmTypes.ansTopoType type);
        /// <summary>
        /// entityArray comes back as a raw pointer that the marshaler neither copies nor frees.
        /// nEntities is passed in both directions and says how many elements to read through the
        /// Marshal class, so code that reads past that count reads unrelated memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getClusterEntities([In()] int index, [In()] Melmedex.Common.Interop.agmTypes.ansTopoType type, [In()][Out()] ref int nEntities, out IntPtr entityArray);
        /// <summary>
        /// compatibility is a raw pointer the caller supplies for nEntities elements. The memory
        /// behind it has to stay fixed for the whole call, for example a pinned array or an
        /// AllocHGlobal block, because the garbage collector may move an unpinned array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCompatibility([In()] int index, [In()] int nEntities, [In()] IntPtr compatibility);
        /// <summary>
        /// Follows the same pattern as getClusterEntities: the count is passed in both directions,
        /// and the bodies arrive as an unmarshaled pointer that is read using that count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOwnerBodies([In()] int index, [In()][Out()] ref int nOwnerBodies, out IntPtr ownerBodies);
        /// <summary>
        /// Sheet bodies come back exactly as owner bodies do: a count passed both ways and a raw
        /// pointer for the caller to read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSheetBodies([In()] int index, [In()][Out()] ref int nSheetBodies, out IntPtr sheetBodies);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void combineClusters([In()] int index1, [In()] int index2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getClusterColor([In()] int index, out int color);
    }
}

/*
 * Wraps a native COM class for querying simulation result files; new creates the coclass
 * registered under the Guid below, and each call is forwarded to that object's
 * IResultFileOperations implementation. Most queries take the file path as a BSTR and hand data
 * back through ref parameters or out and ref interface pointers to shared arrays;
 * getResultFileMetadata is the one method that returns its result. The class has no fields, so if
 * calls such as setResultFileName or putResultSet affect later queries, that state is held by this
 * instance's native object. A failure HRESULT from any call surfaces as an exception.
 */
namespace Melmedex.Common.Interop.ResultFileOperations
{
    /// <summary>
    /// ComImport with this Guid makes it the CLSID that new uses. ClassInterfaceType.None stops the
    /// runtime from generating a class interface, so members are reached through
    /// IResultFileOperations. FCanCreate marks the coclass as creatable.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("1F2FA97F-0BB5-4108-BF8C-7286C79A0202")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _ResultFileOperationsClass : IResultFileOperations
    {
        /// <summary>
        /// Both stamps are written into ref ints, so callers must initialize them before the call;
        /// the value passed in goes to native code and is then overwritten. How each int encodes
        /// its value is not defined in this declaration.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultFileTimeStamps([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, ref int hms, ref int ymd);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void closeAllResultFiles();
        /// <summary>
        /// Has the same signature as getResultUnitSystemRaw; the difference between the two
        /// reported ints comes only from the native code, so the values should not be treated as
        /// interchangeable.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultUnitSystem([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, ref int information);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultUnitSystemRaw([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, ref int information);
        /// <summary>
        /// The WBResultReaderInfoType argument chooses which item is reported. Every kind comes
        /// back through the same ref int, so the caller must read the number according to the type
        /// it asked for.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultFileInfo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, global::Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultReaderInfoType resultReaderInfoType, ref int information);
        /// <summary>
        /// The out parameter needs no initial value. The times arrive as a COM ISharedDoubleArray
        /// object wrapped by the runtime, not as a managed double[].
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultFileTimePoints([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray ppTimes);
        /// <summary>
        /// One call fills four out arrays: the times as doubles and the three step counters as
        /// ints.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultFileSetInfo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray ppTimes, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppLoadSteps, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppSubSteps, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppCumIters);
        /// <summary>
        /// compName is a ref BSTR. The string passed in goes to native code and is replaced by the
        /// name written back, which is chosen by resultName and iNum.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultComponentName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string resultName, int iNum, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string compName);
        /// <summary>
        /// onFile is a bool, which COM interop marshals as VARIANT_BOOL by default; like the other
        /// ref outputs, it must be initialized before the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getIsResultOnFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, global::Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult resultType, ref bool onFile);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getNumberOfResultSets([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, ref int numSets);
        /// <summary>
        /// Managed code does not bound-check iSet. An out-of-range index is left to the native
        /// object, and any failure HRESULT it returns becomes an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void putResultSet([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, int iSet);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultFileMaximumDOF([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, global::Melmedex.Common.Interop.DSObjectTypes.DSResultType dsResType, ref double dofMax);
        /// <summary>
        /// Returns nothing, and no managed copy of the path is kept; only later queries can show
        /// its effect.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setResultFileName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath);
        /// <summary>
        /// This method and getResultFileManagerInfo work on the same WBReaderPlugInMgrInfoType key.
        /// The put takes the int by value, and the get writes it into a ref int. Neither takes a
        /// file path.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void putResultFileManagerInfo(global::Melmedex.Common.Interop.WBResultReaderPlugInMgr.WBReaderPlugInMgrInfoType resultFileManagerInfoType, int information);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultFileManagerInfo(global::Melmedex.Common.Interop.WBResultReaderPlugInMgr.WBReaderPlugInMgrInfoType resultFileManagerInfoType, ref int information);
        /// <summary>
        /// matrix and center are passed as pointers to the caller's arrays, with declared sizes of
        /// 9 and 3 doubles. Because double[] is blittable, native writes land directly in those
        /// arrays, so allocate at least that many elements. kSing and kType come back through ref
        /// ints.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultFileCSYS([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, int csysId, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 9)] double[] matrix, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] center, ref int kSing, ref int kType);
        /// <summary>
        /// Unlike getResultFileTimePoints, the array is a ref parameter, so the variable must be
        /// assigned before the call, even if only to null. Whatever interface it holds is sent to
        /// native code before the result replaces it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultFileMeshIdentifiers([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppMeshIdentifiers);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultFileAMsteps([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray AMsteps);
        /// <summary>
        /// Openability is reported through the ref bool, but a failure HRESULT from the native call
        /// still throws.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void canOpenResultFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, ref bool canOpenFile);
        /// <summary>
        /// The native retval is returned as an IResultFileMetadata interface pointer rather than
        /// through a ref parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.ResultFileMetadata.IResultFileMetadata getResultFileMetadata([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultSetInfo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath, global::Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultSetInfoType resultSetInfoType, ref int information);
    }
}

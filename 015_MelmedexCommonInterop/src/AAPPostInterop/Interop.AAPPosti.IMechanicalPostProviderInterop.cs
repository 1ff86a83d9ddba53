/*
 * Declares a COM interface, matched by its IID, through which managed code drives a native result
 * reader: it sets a file and result set, then queries node, element, result-name, component and
 * value data. No member uses PreserveSig, so each failing HRESULT is raised as a managed exception
 * and each declared return value is the native call's last out value. Native writes reach the
 * caller through ref and out variables, [Out] arrays, or IntPtr buffers that the caller allocates
 * and owns.
 */
namespace Melmedex.Common.Interop.AAPPostInterop
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    /// <summary>
    /// Because the interface is InterfaceIsIUnknown, the declaration order of members fixes their
    /// vtable slots, so inserting, removing or reordering a member shifts every later call onto the
    /// wrong native method.
    /// </summary>
    [ComImport, Guid("ace291f1-ccd9-42d0-be6c-da233471f4a3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMechanicalPostProviderInterop
    {
        void Init();
        void SetFileName([In, MarshalAs(UnmanagedType.BStr)] string filename);
        int ResultSetCount { get; }
        /// <summary>
        /// A property with both accessors takes two vtable slots, one for each accessor.
        /// </summary>
        int ResultSet { get; [param: In] set; }
        /// <summary>
        /// The IntPtr is passed through unchanged, so the caller must provide memory the native
        /// side can write and must release it after the call.
        /// </summary>
        void GetFileInfo([In] IntPtr pData);
        /// <summary>
        /// An unattributed bool in a COM interface is marshaled as VARIANT_BOOL by default, not as
        /// a 4-byte Win32 BOOL.
        /// </summary>
        bool IsResultOnFile(Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult resultType);
        int NodeCount { get; }
        int ElementCount { get; }
        int ElementTypeCount { get; }
        /// <summary>
        /// Each ref int passes the address of the caller's variable, so the four element-type
        /// values are written straight into those variables.
        /// </summary>
        void GetElementType(int etypeNum, ref int pShape, ref int pOrder, ref int pShell, ref int pStif);
        /// <summary>
        /// Hidden from IntelliSense only; the method still occupies its vtable slot and must stay
        /// in place.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetNodes(IntPtr ppNodeIDs, IntPtr ppNodeXYZs);
        void GetNodeByID(int NodeID, ref double pXYZ);
        void GetElement(int elemNum, ref int pElemID, ref int pEtypeNum, ref int pRtypeNum, ref int pMtypeNum, ref int pNumNodes, ref int pNodes);
        /// <summary>
        /// The [Out] int array is passed as a C-style buffer and its contents are copied back after
        /// the call, so the caller must allocate it before calling.
        /// </summary>
        void GetElementByID([In, MarshalAs(UnmanagedType.I4)] int elemID, [Out, MarshalAs(UnmanagedType.I4)] out int pEtypeNum, [Out, MarshalAs(UnmanagedType.I4)] out int pRtypeNum, [Out, MarshalAs(UnmanagedType.I4)] out int pMtypeNum, [Out, MarshalAs(UnmanagedType.I4)] out int pNumNodes, [Out] int[] pNodes);
        int GetResultSetInfo([In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultSetInfoType type);
        double GetResultSetInfoDP([In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultSetInfoType type);
        void GetPseudoShapeData(int etypeNum, int rtypeNum, Melmedex.Common.Interop.WBResultReaderPlugIn.WBPseudoShapeData type, ref double pData);
        double ResultTime { get; [param: In] set; }
        int ResultTypeCount { get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetResultNameByIndex([In, MarshalAs(UnmanagedType.I4)] int index);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetResultNameById([In, MarshalAs(UnmanagedType.I4)] int id);
        int GetResultIdByName([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponentName([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.I4)] int inum);
        int GetComponentCount([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        int GetMechanicalComponentCount([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataType GetMechanicalResultDataType([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataStyle GetMechanicalResultDataStyle([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        /// <summary>
        /// All three pointers go to native code as raw addresses; the buffers behind them belong to
        /// the caller.
        /// </summary>
        void GetStepInfo([In] IntPtr loadSteps, [In] IntPtr subSteps, [In] IntPtr cumIter);
        bool Imaginary { get; [param: In] set; }
        bool UseExternalReader { get; }
        int GetResultUnitType([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.BStr)] string ComponentName);
        int GetInfo([In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultReaderInfoType type);
        void SetInfo([In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultReaderInfoType type, [In, MarshalAs(UnmanagedType.I4)] int newVal);
        /// <summary>
        /// The two shared arrays are passed as interface pointers, while the three trailing values
        /// come back through out parameters.
        /// </summary>
        void GetValuesInfo([In, MarshalAs(UnmanagedType.BStr)] string resultName, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray pElemNodeCounts, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray pElemIds, [Out] out bool hasImaginary, [Out] out int infoSize, [Out] out int valueSize);
        void GetBodyValuesInfo([In, MarshalAs(UnmanagedType.BStr)] string resultName, [In, MarshalAs(UnmanagedType.I4)] int meshId, [Out] out int infoSize, [Out] out int valueSize);
        /// <summary>
        /// Like the other IntPtr methods, this passes four raw addresses unchanged and does no
        /// bounds checking on the managed side.
        /// </summary>
        void GetValues([In] IntPtr ids, [In] IntPtr indices, [In] IntPtr lengths, [In] IntPtr values);
        bool IsContactResult([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        /// <summary>
        /// The BSTR returned through rstPath is converted to a managed string by the marshaler,
        /// which then frees the native copy.
        /// </summary>
        void PathRstFile([In, MarshalAs(UnmanagedType.BStr)] string aapResultFile, [MarshalAs(UnmanagedType.BStr)] out string rstPath);
        bool IsMeshDataFromRst { get; [param: In] set; }
    }
}

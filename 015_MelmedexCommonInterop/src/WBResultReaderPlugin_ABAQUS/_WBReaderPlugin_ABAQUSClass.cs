/*
 * Wraps a COM result-reader object so managed code can open a result file, pick a result set and
 * read its mesh and result values. The class holds no managed logic: each member is an extern stub
 * that the runtime forwards to the native object behind the two implemented interfaces. Data moves
 * through caller-supplied buffers, through ref and out variables, or through raw pointers. The
 * managed side enforces no call order, so any required sequence, such as setting the file before
 * querying it, is decided by the native object.
 */
namespace Melmedex.Common.Interop.WBResultReaderPlugin_ABAQUS
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport with this Guid makes `new` create the native object under that class id.
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the members
    /// only through the implemented interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("d3556790-c5f3-4fb9-8ecf-73e28ad60c70"), ComImport]
    public class _WBReaderPlugin_ABAQUSClass : Melmedex.Common.Interop.WBResultReaderPlugIn.IWBReaderPlugIn, IWBReaderPlugin_ABAQUS
    {
        /// <summary>
        /// InternalCall with extern gives the method no managed body, and the runtime routes the
        /// call to the COM object. The BStr marshaling converts the .NET string to a BSTR for the
        /// native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void setFileName([MarshalAs(UnmanagedType.BStr)] string fname);

        [DispId(2)]
        public virtual extern int numberOfResultSets { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int resultSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        /// <summary>
        /// The LPArray marshaling passes only a pointer to the first element, with no length. The
        /// caller must allocate an array large enough for everything the native side writes, or the
        /// write overruns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void getFileInfo([Out, MarshalAs(UnmanagedType.LPArray)] double[] pData);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern int get_isResultOnFile(Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult resultType);

        [DispId(6)]
        public virtual extern int numberOfNodes { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(7)]
        public virtual extern int numberOfElements { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)]
        public virtual extern int numberOfElementTypes { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }

        [DispId(22)]
        public virtual extern double resultTime { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: In] set; }

        [DispId(0x1d)]
        public virtual extern int numResultTypes { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; }

        [DispId(0x24)]
        public virtual extern int imaginary { [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] [param: In] set; }

        /// <summary>
        /// get_Info and set_Info share DispId 40, so late-bound callers see them as the getter and
        /// setter of one property indexed by the info type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern int get_Info([In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultReaderInfoType type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern void set_Info([In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultReaderInfoType type, [In] int newVal);

        /// <summary>
        /// No DispId attribute is declared here. The returned native collection is wrapped as an
        /// interface reference.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl elementSetNames { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void getElementType(int etypeNum, ref int pShape, ref int pOrder, ref int pShell, ref int pStif);
        /// <summary>
        /// These are raw pointers with no marshaling. The caller owns the unmanaged memory and its
        /// layout, and the member is hidden from editor completion.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getNodes(IntPtr ppNodeIDs, IntPtr ppNodeXYZs);
        /// <summary>
        /// The ref double passes the address of a single double, so whatever count the native side
        /// writes must fit at that address.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNodeByID(int NodeID, ref double pXYZ);
        /// <summary>
        /// pNodes is caller-allocated and filled in place. pNumNodes reports how many entries are
        /// valid after the call, so size the array for the largest element expected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void getElement([In] int elemNum, out int pElemID, out int pEtypeNum, out int pRtypeNum, out int pMtypeNum, out int pNumNodes, [Out] int[] pNodes);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void getElementByID([In] int elemID, out int pEtypeNum, out int pRtypeNum, out int pMtypeNum, out int pNumNodes, [Out] int[] pNodes);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_resultSetInfo([In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultSetInfoType type);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_resultSetInfoDP([In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultSetInfoType type);
        /// <summary>
        /// pNStr and pNComp come back with the counts that describe how the values in
        /// pElementalResults are laid out. The array is caller-allocated, with the same length
        /// precondition as getFileInfo.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElementalResults([In] int elemID, [In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult resultType, out int pNStr, out int pNComp, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pElementalResults);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getPseudoShapeData(int etypeNum, int rtypeNum, Melmedex.Common.Interop.WBResultReaderPlugIn.WBPseudoShapeData type, ref double pData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void Init();
        [DispId(0x1e), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_resultTypeName([In] int inum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_componentName([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int inum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern int get_numComponents([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataType get_resultDataType([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        public virtual extern Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataStyle get_resultDataStyle([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getStepInfo(ref int LoadStep, ref int SubStep, ref int CumIter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        public virtual extern int get_resultDataID([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        public virtual extern void getNodalResults([In] int nodeID, [In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult resultType, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pNodalResults, out int pNComp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        public virtual extern int get_resultUnitType([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.BStr)] string ComponentName);
        /// <summary>
        /// This batch overload takes nbNodes ids through a single ref int, so callers pass the
        /// first element of a contiguous id array. Results go to an unmanaged buffer that the
        /// caller owns through the IntPtr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getNodalResults([In] int nbNodes, [In] int nComp, [In] ref int nodeIds, [In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult resultType, [Out] IntPtr pNodalResults, out int pNComp);
        /// <summary>
        /// ElementNumber returns the count, and the ids are written to the caller's unmanaged
        /// buffer. That buffer must already be large enough before the count is known.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_elementSetIds([In, MarshalAs(UnmanagedType.BStr)] string ElementSetName, out int ElementNumber, [Out] IntPtr ElementIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getResultCode([In] int resultType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setVkiResultXmlMapMivazaAddin();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setIsMivazaAddin([In] int val);
        /// <summary>
        /// This is the batch form of getElementalResults. elemIds is the first of nbElems
        /// contiguous ids, and maxNumNodes and nComp let the caller size the unmanaged output
        /// buffer before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getElementalResults([In] int nbElems, [In] int nComp, [In] int maxNumNodes, [In] ref int elemIds, [In] Melmedex.Common.Interop.WBResultReaderPlugIn.WBResult resultType, [Out] IntPtr pElementalResults, out int pNStr, out int pNComp);

    }
}

/*
 * Declares a creatable COM class whose members are all extern InternalCall stubs, so the runtime
 * forwards each call to the native object activated from the class GUID. Clients reach it through
 * IWBReaderPlugIn. Results come back mainly through caller-allocated arrays and ref or out
 * parameters that native code fills in place. Read-write members such as resultSet, resultTime and
 * imaginary use one DispId for getter and setter, as COM properties do.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Melmedex.Common.Interop.WBResultReaderPlugIn
{
    /// <summary>
    /// The GUID must match the native registration for activation to work; ClassInterfaceType.None
    /// generates no class interface, leaving only IWBReaderPlugIn visible.
    /// </summary>
    [GuidAttribute("db8c88cf-ec92-40e5-8bf8-89e0ce74ac48")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class _WBReaderPlugInClass : IWBReaderPlugIn
    {
        /// <summary>
        /// The marshaler converts fname to a BSTR for the call.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setFileName([In, MarshalAs(UnmanagedType.BStr)] string fname);
        [DispId(2)]
        public virtual extern int numberOfResultSets
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(3)]
        public virtual extern int resultSet
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// LPArray passes only the address of pData's first element, with no length, so the caller
        /// must size pData for everything native code writes.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getFileInfo([Out, MarshalAs(UnmanagedType.LPArray)] double[] pData);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_isResultOnFile([In] WBResult resultType);
        [DispId(6)]
        public virtual extern int numberOfNodes
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(7)]
        public virtual extern int numberOfElements
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(8)]
        public virtual extern int numberOfElementTypes
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// These ref ints are in/out: current values go in and are replaced by native writes.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElementType(int etypeNum, [In, Out] ref int pShape, [In, Out] ref int pOrder, [In, Out] ref int pShell, [In, Out] ref int pStif);
        /// <summary>
        /// Raw pointers pass unmarshaled, so the caller supplies memory and reads it back by hand;
        /// EditorBrowsable Never hides this from code completion.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void getNodes(IntPtr ppNodeIDs, IntPtr ppNodeXYZs);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNodeByID(int NodeID, [In, Out] ref double pXYZ);
        /// <summary>
        /// pNodes is caller-allocated and passed as a bare pointer, so it needs room for every node
        /// native code writes; the out ints need no initial value.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElement([In] int elemNum, out int pElemID, out int pEtypeNum, out int pRtypeNum, out int pMtypeNum, out int pNumNodes, [Out] int[] pNodes);
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElementByID([In] int elemID, out int pEtypeNum, out int pRtypeNum, out int pMtypeNum, out int pNumNodes, [Out] int[] pNodes);
        /// <summary>
        /// Takes the same WBResultSetInfoType keys as get_resultSetInfoDP, which returns a double
        /// instead of an int.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_resultSetInfo([In] WBResultSetInfoType type);
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_resultSetInfoDP([In] WBResultSetInfoType type);
        /// <summary>
        /// pElementalResults must be allocated before the call, since native code receives only its
        /// address; pNStr and pNComp are set on return.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getElementalResults([In] int elemID, [In] WBResult resultType, out int pNStr, out int pNComp, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pElementalResults);
        /// <summary>
        /// type picks which WBPseudoShapeData block native code writes at pData's address.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getPseudoShapeData(int etypeNum, int rtypeNum, WBPseudoShapeData type, [In, Out] ref double pData);
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init();
        [DispId(22)]
        public virtual extern double resultTime
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(29)]
        public virtual extern int numResultTypes
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The marshaler copies the returned BSTR into a managed string and frees the native one.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_resultTypeName([In] int inum);
        /// <summary>
        /// ResultName is a BSTR key shared by this and the following name-based lookups, so one
        /// name identifies the same result in each.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_numComponents([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_componentName([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int inum);
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern WBResultDataType get_resultDataType([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern WBResultDataStyle get_resultDataStyle([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        /// <summary>
        /// Plain ref ints are passed by address, so native writes reach LoadStep, SubStep and
        /// CumIter.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getStepInfo(ref int LoadStep, ref int SubStep, ref int CumIter);
        [DispId(36)]
        public virtual extern int imaginary
        {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_resultDataID([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
        /// <summary>
        /// Unlike getElementalResults, the count pNComp follows the caller-allocated pNodalResults
        /// array.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNodalResults([In] int nodeID, [In] WBResult resultType, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pNodalResults, out int pNComp);
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_resultUnitType([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.BStr)] string ComponentName);
        /// <summary>
        /// get_Info and set_Info share DispId 40, so late-bound callers see one indexed property
        /// keyed by WBResultReaderInfoType.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Info([In] WBResultReaderInfoType type);
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Info([In] WBResultReaderInfoType type, [In] int newVal);
    }
}

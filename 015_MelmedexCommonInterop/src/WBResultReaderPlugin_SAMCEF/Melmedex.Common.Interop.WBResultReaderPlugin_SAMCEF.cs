/*
 * Gives managed code a creatable COM result-reader object whose members are all extern stubs that
 * the runtime forwards to the native object. Creating the class with new activates the COM class
 * registered under its Guid, and the same instance can then be used through either of the two
 * interfaces it implements. Callers pass plain values and arrays they allocate themselves, and the
 * marshaling attributes decide how each argument crosses the boundary. For example, strings travel
 * as BStr and double arrays as pointers to their first element. The settable properties resultSet,
 * resultTime and imaginary hand their values to the native object rather than storing them in
 * managed fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.WBResultReaderPlugin_SAMCEF
{
	/// <summary>
	/// ComImport with extern members means the class has no managed bodies at all.
	/// ClassInterfaceType.None stops a class interface from being generated, so members are reached
	/// through the implemented interfaces.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("a77001f7-72b5-4c8b-9dae-120e9fa397d4")]
	public class _WBReaderPlugin_SAMCEFClass : WBResultReaderPlugIn.IWBReaderPlugIn, WBResultReaderPlugin_SAMCEF.IWBReaderPlugin_SAMCEF
	{
		/// <summary>
		/// The managed string is turned into a BSTR for the call, so the native side receives a
		/// length-prefixed wide string rather than a managed reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		public virtual extern void setFileName([MarshalAs(UnmanagedType.BStr)] string fname);
		
		/// <summary>
		/// The getter repeats DispId 2, so late-bound callers reach it as a property get rather
		/// than as a method.
		/// </summary>
		[DispId(2)]
		public virtual extern int numberOfResultSets
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
			get;
		}
		
		
		/// <summary>
		/// Both accessors share DispId 3, which makes them a property get/put pair. The setter's
		/// value is marked In, so it is only sent and never copied back.
		/// </summary>
		[DispId(3)]
		public virtual extern int resultSet
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
			[param: In]
			
			set;
		}
		/// <summary>
		/// The caller must allocate pData before the call. The attribute gives no size, so the
		/// array must be large enough for whatever the native side writes, and [Out] makes those
		/// writes visible in the array afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		public virtual extern void getFileInfo([Out, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.R8)] double[] pData);
		
		/// <summary>
		/// The native int comes back unchanged; no conversion to bool happens here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(5)]
		public virtual extern int get_isResultOnFile(WBResultReaderPlugIn.WBResult resultType);
		
		[DispId(6)]
		public virtual extern int numberOfNodes
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
			get;
		}
		
		
		[DispId(7)]
		public virtual extern int numberOfElements
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
			get;
		}
		
		
		[DispId(8)]
		public virtual extern int numberOfElementTypes
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
			get;
		}
		/// <summary>
		/// Each ref int is passed by address, so its current value goes in and any value the native
		/// side writes comes back to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(9)]
		public virtual extern void getElementType(int etypeNum, ref int pShape, ref int pOrder, ref int pShell, ref int pStif);
		
		/// <summary>
		/// The two IntPtr arguments are passed as raw pointers with no marshaling, so the caller
		/// alone decides what memory they point to. EditorBrowsable Never hides the method from
		/// editor member lists, but it can still be called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DispId(10)]
		public virtual extern void getNodes(IntPtr ppNodeIDs, IntPtr ppNodeXYZs);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(11)]
		public virtual extern void getNodeByID(int NodeID, ref double pXYZ);
		
		/// <summary>
		/// The scalar out arguments need no initial value. pNodes must be an array the caller
		/// already allocated, because [Out] only copies data back into an existing array and never
		/// creates one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(12)]
		public virtual extern void getElement([In] int elemNum, out int pElemID, out int pEtypeNum, out int pRtypeNum, out int pMtypeNum, out int pNumNodes, [Out] int[] pNodes);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(13)]
		public virtual extern void getElementByID([In] int elemID, out int pEtypeNum, out int pRtypeNum, out int pMtypeNum, out int pNumNodes, [Out] int[] pNodes);
		
		/// <summary>
		/// This method and get_resultSetInfoDP take the same selector type. They differ only in
		/// returning an int here and a double there.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(14)]
		public virtual extern int get_resultSetInfo([In] WBResultReaderPlugIn.WBResultSetInfoType type);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(15)]
		public virtual extern double get_resultSetInfoDP([In] WBResultReaderPlugIn.WBResultSetInfoType type);
		
		/// <summary>
		/// The two counts come back as out values, while pElementalResults must be a
		/// caller-allocated double array that the native side fills.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(16)]
		public virtual extern void getElementalResults([In] int elemID, [In] WBResultReaderPlugIn.WBResult resultType, out int pNStr, out int pNComp, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.R8)] double[] pElementalResults);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(20)]
		public virtual extern void getPseudoShapeData(int etypeNum, int rtypeNum, WBResultReaderPlugIn.WBPseudoShapeData type, ref double pData);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(21)]
		public virtual extern void Init();
		
		[DispId(22)]
		public virtual extern double resultTime
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)]
			[param: In]
			set;
		}
		
		[DispId(29)]
		public virtual extern int numResultTypes
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(29)]
			get;
		}
		

		/// <summary>
		/// The marshaler turns the returned BSTR into a managed string and releases the native
		/// string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_resultTypeName([In] int inum);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(31)]
		public virtual extern int get_numComponents([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(32)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_componentName([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In] int inum);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(33)]
		public virtual extern WBResultReaderPlugIn.WBResultDataType get_resultDataType([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(34)]
		public virtual extern WBResultReaderPlugIn.WBResultDataStyle get_resultDataStyle([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(35)]
		public virtual extern void getStepInfo(ref int LoadStep, ref int SubStep, ref int CumIter);
		
		[DispId(36)]
		public virtual extern int imaginary
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(36)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(36)]
			[param: In]
			set;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(37)]
		public virtual extern int get_resultDataID([In, MarshalAs(UnmanagedType.BStr)] string ResultName);
		
		/// <summary>
		/// Argument order differs from getElementalResults: the result array comes before the
		/// single component count, and there is no second count here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(38)]
		public virtual extern void getNodalResults([In] int nodeID, [In] WBResultReaderPlugIn.WBResult resultType, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.R8)] double[] pNodalResults, out int pNComp);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(39)]
		public virtual extern int get_resultUnitType([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.BStr)] string ComponentName);
		
		/// <summary>
		/// get_Info and set_Info both carry DispId 40. Together they form an explicit get/put pair
		/// written as two methods instead of an indexed property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(40)]
		public virtual extern int get_Info([In] WBResultReaderPlugIn.WBResultReaderInfoType type);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(40)]
		public virtual extern void set_Info([In] WBResultReaderPlugIn.WBResultReaderInfoType type, [In] int newVal);
		
		/// <summary>
		/// Unlike the members above, this method and the three after it carry no DispId attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void getCSYS([In] int nSystem,  out double matrix, out double center, out int kSing, out int kType);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string getResultCode([In] int resultType);

		/// <summary>
		/// Both out strings come back as BSTRs, and the marshaler converts them into managed
		/// strings after the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void getResultStorageDB([In] int resultType, [MarshalAs(UnmanagedType.BStr)] out string stepStorage, [MarshalAs(UnmanagedType.BStr)] out string entityStorage);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void getHarmonicIndex([In] int setID, out int harmonicIndex);
	}
}

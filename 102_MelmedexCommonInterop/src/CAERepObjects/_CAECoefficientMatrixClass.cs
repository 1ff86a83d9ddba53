/*
 * Wraps a COM class: creating it with new starts the COM object by the class GUID, and each extern
 * method forwards to that object. Strings are sent as BSTRs, and arrays as native C arrays of
 * fixed length.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("ec132a5d-df07-4218-8151-ffa9723375c5")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
    public class _CAECoefficientMatrixClass : ICAECoefficientMatrix
	{
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool defineUnitsBySubMatrix	([In] int iMatIndex, [In, MarshalAs(UnmanagedType.BStr)] string sCategory, [In, MarshalAs(UnmanagedType.BStr)] string sUnits);
		/// <summary>
		/// Each of the six columns is passed as a native array of six doubles, so the call hands
		/// over a six-by-six block as six separate pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void fillMatrixByColumns	([In, MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn0, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn1, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn2, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn3, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn4, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn5);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool areAllCoeffsZero	();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string getUnitCategoryBySubMatrix	([In] int iMatIndex);
		/// <summary>
		/// Takes a sub-matrix index, a unit category and a units string, plus three arrays of three
		/// doubles each, one per row; the bool result comes straight from the COM call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool getEntriesBySubMatrix	([In] int iMatIndex, [In, MarshalAs(UnmanagedType.BStr)] string sUnitCategory, [In, MarshalAs(UnmanagedType.BStr)] string sUnits, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] row0, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] row1, [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] row2);
	}
}

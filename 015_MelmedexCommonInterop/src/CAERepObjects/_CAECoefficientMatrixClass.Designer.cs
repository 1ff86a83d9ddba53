namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _CAECoefficientMatrixClass is the managed version of the COM object that implements ICAECoefficientMatrix.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EC132A5D-DF07-4218-8151-FFA9723375C5")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAECoefficientMatrixClass : ICAECoefficientMatrix
    {
        /// <summary>
        /// The defineUnitsBySubMatrix method is the managed version of the defineUnitsBySubMatrix method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool defineUnitsBySubMatrix([In()] int iMatIndex, [In()] [MarshalAs(UnmanagedType.BStr)] string sCategory, [In()] [MarshalAs(UnmanagedType.BStr)] string sUnits);
        
        /// <summary>
        /// The fillMatrixByColumns method is the managed version of the fillMatrixByColumns method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void fillMatrixByColumns([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn0, [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn1, [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn2, [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn3, [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn4, [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dColumn5);
        
        /// <summary>
        /// The areAllCoeffsZero method is the managed version of the areAllCoeffsZero method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool areAllCoeffsZero();
        
        /// <summary>
        /// The getUnitCategoryBySubMatrix method is the managed version of the getUnitCategoryBySubMatrix method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getUnitCategoryBySubMatrix([In()] int iMatIndex);
        
        /// <summary>
        /// The getEntriesBySubMatrix method is the managed version of the getEntriesBySubMatrix method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool getEntriesBySubMatrix([In()] int iMatIndex, [In()] [MarshalAs(UnmanagedType.BStr)] string sUnitCategory, [In()] [MarshalAs(UnmanagedType.BStr)] string sUnits, [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] row0, [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] row1, [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] row2);
    }
}

/*
 * Declares the COM wrapper for table fitting, with calls forwarded through IMBDFitting. Initialize
 * hands the native side nValues independent and dependent values through raw pointers, plus a load
 * condition, a fitting method and a cutoff. Evaluate computes output values into a caller buffer,
 * and CheckGoodnessOfFit returns a bool.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("347d5138-a496-489e-bf17-2348bfaccc72")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MBDFittingClass : object, IMBDFitting
    {
        
        // Methods
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In()] int nValues, [In()] System.IntPtr dIndependentValues, [In()] System.IntPtr dDependentValues, [In()] MBDJointLoadConditions conditionType, [In()] MBDTableFittingMethod fittingMethods, [In()] double fftCutoff);

        /// <summary>
        /// dY is an IntPtr passed by value, so results can only come back through memory the caller
        /// has already allocated for nValuesOut values. EditorBrowsable Never hides this method
        /// from IntelliSense.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern bool Evaluate([In()] MBDTableFittingEvaluationOrder order, [In()] int nValuesOut, [In()] System.IntPtr dX, [In()][Out()] System.IntPtr dY);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckGoodnessOfFit();
    }
}

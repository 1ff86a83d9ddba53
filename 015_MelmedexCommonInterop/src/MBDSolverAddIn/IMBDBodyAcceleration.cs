/*
 * Exposes a COM dual interface whose bulk values move as raw pointers. Its settings are scalar
 * properties, a BSTR expression string and a 9-element rotation array. A failing HRESULT is thrown
 * as an exception.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("adddb6f7-1fa0-434f-bffa-66c1d079ea56")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IMBDBodyAcceleration
    {
        /// <summary>
        /// dArray is an unmanaged pointer with no marshaling, paired with nValues. The caller must
        /// read or write that memory itself, for example with Marshal.Copy, and the signature does
        /// not say who frees it.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetIndependentValues([In] int nValues, out System.IntPtr dArray);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetIndependentValues([In] int nValues, [In] System.IntPtr dArray);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetDependentValues([In] int nValues, out System.IntPtr dArray);
        
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetDependentValues([In] int nValues, [In] System.IntPtr dArray);
        
        [DispId(5)]
        uint LoadStepId { get; [param: In()] set; }
        
        [DispId(6)]
        int NumComponents { get; [param: In()] set; }
        
        [DispId(7)]
        int NumValues { get; [param: In()] set; }
        
        [DispId(8)]
        int IsGlobal { get; [param: In()] set; }
        
        /// <summary>
        /// Rotation is marshaled as a C-style array of 9 doubles in both directions.
        /// </summary>
        [DispId(9)]
        double[] Rotation { [return: MarshalAs(UnmanagedType.LPArray, SizeConst=9)] get; [param: In()] [param: MarshalAs(UnmanagedType.LPArray, SizeConst=9)] set; }
        
        [DispId(10)]
        double StartTime { get; [param: In()] set; }
        
        [DispId(11)]
        double EndTime { get; [param: In()] set; }
        
        /// <summary>
        /// IsLastPeriod, CheckTabData and ExprUseDegrees are sbyte and IsGlobal is int, so they
        /// carry raw integers rather than marshaled bools. The caller compares them numerically.
        /// </summary>
        [DispId(12)]
        sbyte IsLastPeriod { get; [param: In()] set; }
        
        [DispId(13)]
        string FuncExp { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(14)]
        sbyte CheckTabData { get; [param: In()] set; }
        
        [DispId(15)]
        sbyte ExprUseDegrees { get; [param: In()] set; }
        
        [DispId(16)]
        int ExprComponent { get; [param: In()] set; }
    }
}

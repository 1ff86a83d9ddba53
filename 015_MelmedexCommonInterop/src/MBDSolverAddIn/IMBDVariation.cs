/*
 * Imports a dual COM interface describing a variation. The variation holds either a function
 * expression in FuncExp or a table of paired independent and dependent values, and IsTable is the
 * flag that selects between them. StartTime and EndTime bound it in time. The tables move through
 * raw pointers with an explicit count, as the spring-damper tables do.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    [Guid("adf19404-c46a-4606-8a77-ae6f6bf164cd")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IMBDVariation
    {
        /// <summary>
        /// This flag is a single signed byte rather than bool, so it is marshaled unchanged as one
        /// byte; callers pass 0 or a nonzero value.
        /// </summary>
        [DispId(1)]
        sbyte IsTable { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: InAttribute()] set; }
        /// <summary>
        /// FuncExp crosses COM as a BSTR, converted to and from a managed string.
        /// </summary>
        [DispId(2)]
        string FuncExp { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: InAttribute()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        double StartTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: InAttribute()] set; }
        [DispId(4)]
        double EndTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: InAttribute()] set; }
        /// <summary>
        /// The count is stored separately from the nValues argument that the table methods take.
        /// </summary>
        [DispId(5)]
        int NoTimeValues { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: InAttribute()] set; }

        /// <summary>
        /// The native side returns only a pointer. Copy nValues doubles out of it, for example with
        /// Marshal.Copy(dArray, target, 0, nValues).
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetIndependentValues([InAttribute()] int nValues, out System.IntPtr dArray /* DOUBLE[]* */);
        /// <summary>
        /// The caller supplies memory holding nValues doubles that stays valid during the call. For
        /// example, 4 values need 32 bytes.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetIndependentValues([InAttribute()] int nValues, [InAttribute()] System.IntPtr dArray /* DOUBLE[]* */);
        /// <summary>
        /// The dependent values use the same pointer-and-count convention as GetIndependentValues.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDependentValues([InAttribute()] int nValues, out System.IntPtr dArray /* DOUBLE[]* */);
        /// <summary>
        /// The dependent values are set from a caller buffer, exactly as SetIndependentValues is.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDependentValues([InAttribute()] int nValues, [InAttribute()] System.IntPtr dArray /* DOUBLE[]* */);

        /// <summary>
        /// Like IsTable, this is a one-byte signed flag, not a marshaled bool.
        /// </summary>
        [DispId(10)]
        sbyte CheckUseDegrees { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [param: InAttribute()] set; }
    }
}

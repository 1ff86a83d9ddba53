/*
 * Imports a dual COM interface that describes a spring-damper between two bodies. Scalar
 * properties carry its identity, the two body ids, stiffness, damping and preload settings.
 * Fixed-size double arrays carry local points, origins and matrices through paired Set and Get
 * methods. Displacement and force tables travel as raw pointers, with the element count passed
 * separately in nValues. Because the interface is ComImport, the runtime calls native code through
 * the declared vtable order and DispIds, so members cannot be reordered or renumbered without
 * matching native changes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    /// <summary>
    /// The runtime uses this IID to QueryInterface the native object; changing it makes the cast to
    /// this interface fail.
    /// </summary>
    [Guid("4d10132f-3e63-4f40-950e-d8ec329ce4a2")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IMBDSpringDamper
    {
        /// <summary>
        /// Late-bound IDispatch callers reach a member by this number, and the getter and setter
        /// share it, so each property keeps one unique id.
        /// </summary>
        [DispId(1)]
        uint Id { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: InAttribute()] set; }
        /// <summary>
        /// BStr marshaling turns the native BSTR into a managed string on get and allocates a BSTR
        /// from the managed string on set.
        /// </summary>
        [DispId(2)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: InAttribute()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        uint ReferenceBodyId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: InAttribute()] set; }
        [DispId(4)]
        uint MobileBodyId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: InAttribute()] set; }
        [DispId(5)]
        double LongitudinalStiffness { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: InAttribute()] set; }
        [DispId(6)]
        double RotationalStiffness { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: InAttribute()] set; }
        [DispId(7)]
        double LongitudinalDamping { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: InAttribute()] set; }
        [DispId(8)]
        double RotationalDamping { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [param: InAttribute()] set; }
        [DispId(9)]
        MBDSpringPreloadType PreloadType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [param: InAttribute()] set; }
        [DispId(10)]
        double PreloadValue { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [param: InAttribute()] set; }

        /// <summary>
        /// SizeConst tells the marshaler the array holds three doubles. The caller creates and
        /// fills the array before the call.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetReferenceLocalPoint([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal /* DOUBLE[] */);
        /// <summary>
        /// The array is both In and Out. The caller allocates at least three elements, and the
        /// values the native side writes are visible in that same array after the call returns.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetReferenceLocalPoint([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal /* DOUBLE[] */);
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMobileLocalPoint([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal /* DOUBLE[] */);
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMobileLocalPoint([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal /* DOUBLE[] */);
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetReferenceOrigin([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal /* DOUBLE[] */);
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetReferenceOrigin([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal /* DOUBLE[] */);
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMobileOrigin([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal /* DOUBLE[] */);
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMobileOrigin([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal /* DOUBLE[] */);
        /// <summary>
        /// The matrix setters and getters use nine doubles, which fits a 3-by-3 matrix in one flat
        /// array. They otherwise follow the same caller-allocated pattern as the three-element
        /// point methods.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetReferenceMatrix([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 9)] double[] dVal /* DOUBLE[] */);
        /// <summary>
        /// The caller allocates nine elements and reads the filled array after the call.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetReferenceMatrix([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 9)] double[] dVal /* DOUBLE[] */);
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMobileMatrix([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 9)] double[] dVal /* DOUBLE[] */);
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMobileMatrix([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPArray, SizeConst = 9)] double[] dVal /* DOUBLE[] */);

        [DispId(23)]
        MBDSpringBehavior SpringBehavior { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [param: InAttribute()] set; }
        /// <summary>
        /// The count is a signed int, while the table methods take their own nValues argument;
        /// neither is derived from the other in this declaration.
        /// </summary>
        [DispId(24)]
        int NoDisplacementValues { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [param: InAttribute()] set; }

        /// <summary>
        /// The native side returns only a pointer. Managed code can read the values with
        /// Marshal.Copy(dArray, target, 0, nValues) into a double array of nValues elements.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDisplacementValues([InAttribute()] int nValues, out System.IntPtr dArray /* DOUBLE[]* */);
        /// <summary>
        /// The caller must pass unmanaged or pinned memory holding nValues doubles. For example, 5
        /// values need 40 bytes, such as from Marshal.AllocHGlobal(5 * sizeof(double)). That memory
        /// must stay valid for the whole call.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDisplacementValues([InAttribute()] int nValues, [InAttribute()] System.IntPtr dArray /* DOUBLE[]* */);
        /// <summary>
        /// The force table uses the same pointer-and-count convention as GetDisplacementValues.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetForceValues([InAttribute()] int nValues, out System.IntPtr dArray /* DOUBLE[]* */);
        /// <summary>
        /// The force setter takes a caller-provided buffer of nValues doubles, as
        /// SetDisplacementValues does.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetForceValues([InAttribute()] int nValues, [InAttribute()] System.IntPtr dArray /* DOUBLE[]* */);
    }
}

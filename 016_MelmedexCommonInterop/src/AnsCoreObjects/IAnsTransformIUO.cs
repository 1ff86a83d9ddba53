/*
 * Moves 16 double values in one call between the native object and a caller-owned array, in a flat
 * form and a second form named 2D. The interface is IUnknown-only, so calls bind by vtable slot in
 * declaration order.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>Inteface for IAnsTransformIUO.</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("7d3422bd-74e2-41f3-938a-ee6c2f305098")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTransformIUO
    {
        
        /// <summary>
        /// The array is In and Out and double is blittable, so the marshaler pins the caller's
        /// array and the native side writes straight into it. The caller allocates it first, for
        /// example new double[16].
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetAsArray([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] Array);
        
        /// <summary>
        /// The array is only In, so its 16 values go to the native side and nothing is written back
        /// into the caller's array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutAsArray([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] Array);
        
        /// <summary>
        /// Despite the 2D name, this method takes the same one-dimensional 16-element double[] as
        /// GetAsArray, pinned and filled in place the same way. Which index holds which entry is
        /// set by the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetAs2DArray([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] Array);
        
        /// <summary>
        /// The array is only In, like PutAsArray, so the caller's array is left unchanged after the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutAs2DArray([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] Array);
    }

    #pragma warning restore 1591
}

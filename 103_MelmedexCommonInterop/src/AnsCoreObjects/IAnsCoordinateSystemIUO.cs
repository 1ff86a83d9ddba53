/*
 * Declares an IUnknown-only COM interface for reading and editing a native coordinate system. It
 * covers a transform of 16 doubles, an origin and three axis directions of 3 doubles each, and an
 * align type, IAnsXYZ vector and reference collection for the origin and for the first and last
 * axes. It also has flags for flipping the first and last axes. With no IDispatch, calls go only
 * through vtable slots in declaration order, property accessors included, so members must not be
 * reordered. No method uses PreserveSig, so native HRESULT failures are thrown as exceptions and
 * results come back through out parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("06379472-9E38-465F-A2F4-FC090F844C8D")]
    public interface IAnsCoordinateSystemIUO
    {
        /// <summary>
        /// The caller allocates the array, and [Out] means values flow back from native code only;
        /// SizeConst declares 16 elements, so pass an array of at least that length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetTransform([MarshalAs(UnmanagedType.LPArray, SizeConst=16)] [Out] double[] pdCSys);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutTransform([MarshalAs(UnmanagedType.LPArray, SizeConst=16)] [In] double[] pdCSys);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutOrigin([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [In] double[] pdOrigin);
        
        /// <summary>
        /// Unlike GetTransform, this array is [In][Out], so its current three values are passed to
        /// native code as well as copied back from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetOrigin([In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdOrigin);
        
        /// <summary>
        /// Each axis direction is set by its own call with three doubles; this interface declares
        /// no getters for the directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutXDirection([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [In] double[] pdXDirection);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutYDirection([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [In] double[] pdYDirection);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutZDirection([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [In] double[] pdZDirection);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetOriginReferences([MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Two results come back together through out parameters, an eAnsCSysData value and an
        /// IAnsReferenceColl, the latter wrapped by the runtime in a managed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFirstAxialReferences(out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLastAxialReferences(out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// SetOriginData, SetFirstAxisData and SetLastAxisData share one shape: an align type, an
        /// IAnsXYZ vector and a reference collection. Each has a Get counterpart that returns the
        /// same three values through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetOriginData([In] eAnsCSysAlignType alignType, [In] [MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector, [In] [MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetOriginData(out eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// The first-axis and last-axis Set/Get pairs exchange a single eAnsCSysData value, with
        /// the getter using an out parameter instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFirstAxis([In] eAnsCSysData dataItem);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFirstAxis(out eAnsCSysData dataItem);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLastAxis([In] eAnsCSysData dataItem);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLastAxis(out eAnsCSysData dataItem);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFirstAxisData([In] eAnsCSysAlignType alignType, [In] [MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector, [In] [MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFirstAxisData(out eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLastAxisData([In] eAnsCSysAlignType alignType, [In] [MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector, [In] [MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLastAxisData(out eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetAxesCollinear();

        /// <summary>
        /// A read-write property takes two vtable slots, getter first and then setter, at the
        /// position where it is declared.
        /// </summary>
        bool FlipFirstAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        bool FlipLastAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }
}

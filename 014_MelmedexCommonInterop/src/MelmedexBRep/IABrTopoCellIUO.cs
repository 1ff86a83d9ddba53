/*
 * Declares a COM interface bound by vtable through IUnknown, so calls dispatch by member order,
 * not by name, and that order must match the native interface. Through it managed code can run a
 * proximity test between two cells, read a vertex list value, set and read a mark flag, and fetch
 * a bounding range. Each member is an InternalCall/Runtime stub whose body is supplied by the COM
 * interop binding.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRepTypes;


using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.MelmedexBRep
    {
    [ComImport, Guid("753F34E8-EC3C-4848-A9E4-7F35E3EA8413"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrTopoCellIUO
        {
        /// <summary>
        /// Each ref float passes only the address of one float, so the marshaler sends no length
        /// for the vertex lists or boxes; buffer sizes are agreed with the native side alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ProximityTest([In, MarshalAs(UnmanagedType.Interface)]  IABrTopoCellIUO piOther, [In]  UInt32 ulFlags, [In]  double dDistMax, [In]  double dDistMin, [In]  ref float pThisVertexList, [In]  ref float pThisBox, [In]  ref float pOtherVertexList, [In]  ref float pOtherBox);
        
        
         [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetVertexList(out UInt32 pVertList);
        
        
         /// <summary>
         /// The mark flag travels as an int rather than bool; 0 means false.
         /// </summary>
         [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetIsMarked([In]  int bIsMarked);
        
        
         [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetIsMarked(out int pbIsMarked);
        
        
         /// <summary>
         /// Both arrays need at least three elements because of SizeConst = 3, and [Out] copies the
         /// native values back into them.
         /// </summary>
         [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetRangeBox([Out, MarshalAs(UnmanagedType.LPArray, SizeConst= 3)]  double[] dMin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst= 3)]  double[] dMax);
        
        
        }
    }

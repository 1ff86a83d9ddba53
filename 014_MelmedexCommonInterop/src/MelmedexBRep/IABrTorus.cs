/*
 * Gives vtable-only COM access to the defining data of a torus and a normal vector. Vectors come
 * back through caller-allocated three-element double arrays, and scalars come back as out values.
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
    [ComImport, Guid("0D240D0E-AED8-4600-B533-533B7E5FFFC1"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrTorus
        {
        /// <summary>
        /// Allocate pCenterPoint and pAxisVector with at least three doubles each; the two radii
        /// come back as plain out doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetTorusData([Out, MarshalAs(UnmanagedType.LPArray, SizeConst= 3)]  double[] pCenterPoint, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst= 3)]  double[] pAxisVector, out double pMajorRadius, out double pMinorRadius);
        
        
         /// <summary>
         /// No location is passed in, so the native side alone decides which normal fills pNorm.
         /// </summary>
         [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNormal([Out, MarshalAs(UnmanagedType.LPArray, SizeConst= 3)]  double[] pNorm);
        
        
        }
    }

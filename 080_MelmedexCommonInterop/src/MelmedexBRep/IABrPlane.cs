using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    // Summary:
    //     BRepIDecorator Interface for surface plane data
    [Guid("a342715c-c6fc-43b9-913c-5214ad153a09")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrPlane
    {
        //
        // Summary:
        //     Gets information of plane
        //
        // Parameters:
        //   pRootPoint:
        //     pointer to root memory
        //
        //   pNormalVector:
        //     pointer to normal vector
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPlaneData([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pRootPoint, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pNormalVector);
        //
        // Summary:
        //     Gets information of the plane, is same as GetPlaneData
        //
        // Parameters:
        //   pOrigin:
        //     pointer to origin of the plane
        //
        //   XAxis:
        //     pointer to x axis of the plane
        //
        //   YAxis:
        //     pointer to Y axis of the plane
        //
        //   ZAxis:
        //     pointer to Z axis of the plane
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPlaneData2([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pOrigin, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XAxis, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] YAxis, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ZAxis);
    }
}

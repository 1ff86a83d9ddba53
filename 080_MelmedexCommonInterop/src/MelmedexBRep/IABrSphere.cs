using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    // Summary:
    //     BRepDecorator interface for sphere data
    [Guid("1f52a8c8-5e4a-4828-a67d-36ccff194bd5")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrSphere
    {
        //
        // Summary:
        //     Gets the information of sphere
        //
        // Parameters:
        //   pCenterPoint:
        //     Pointer to memory for center point
        //
        //   pRadius:
        //     Pointer to memory of the sphere radius
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSphereData([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pCenterPoint, out double pRadius);
    }
}

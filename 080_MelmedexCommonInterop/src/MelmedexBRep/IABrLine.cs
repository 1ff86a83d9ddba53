using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    // Summary:
    //     BRepIDecorator interface for line information
    [Guid("36866199-215e-41d8-8fb2-8be266c34412")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrLine
    {
        //
        // Summary:
        //     Gets data from line
        //
        // Parameters:
        //   pRootPt:
        //     pointer to root memory
        //
        //   pDirVector:
        //     pointer to direction vector
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLineData([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pRootPt, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pDirVector);
    }
}

/*
 * Declares a vtable-only COM interface that reports a line as a root point and a direction vector.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("07e91c70-0264-4353-9d95-566c321c085b")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrLine
{
    /// <summary>
    /// The caller must allocate both arrays with at least three elements each, and the native side
    /// fills them.
    /// </summary>
    void GetLineData([System.Runtime.InteropServices.Out()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pRootPt, [System.Runtime.InteropServices.Out()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pDirVector);
}

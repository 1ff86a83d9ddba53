/*
 * Declares a vtable-only COM interface through which a surface evaluator is both queried and
 * configured. The query methods ask for a point, normal, projection, length, bounding range,
 * tessellation and volume, and each has a matching Set method taking an int by reference, plus
 * SetDataPtr. Because the interface is InterfaceIsIUnknown, callers bind by vtable slot, so the
 * declaration order of the members, not their DispId numbers, decides which native method runs.
 * Reordering or inserting a member shifts every later slot.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("f1fd5067-3369-4d64-ae87-e0bff3589a5e")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrEvaluatorAdaptor : IABrEvaluator
{
    [System.Runtime.InteropServices.DispId(1)]
    void Position([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] double[] st, [System.Runtime.InteropServices.Out()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt);

    [System.Runtime.InteropServices.DispId(2)]
    void Normal([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] double[] st, [System.Runtime.InteropServices.Out()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dNormal);

    [System.Runtime.InteropServices.DispId(3)]
    void Project([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.Out()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] double[] st, [System.Runtime.InteropServices.Out()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dSurfPnt);

    [System.Runtime.InteropServices.DispId(4)]
    void Length([System.Runtime.InteropServices.In()] double s1, [System.Runtime.InteropServices.In()] double s2, out double dLen);

    [System.Runtime.InteropServices.DispId(6)]
    void Range([System.Runtime.InteropServices.Out()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMin, [System.Runtime.InteropServices.Out()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMax);

    [System.Runtime.InteropServices.DispId(7)]
    void Tessellation(out int piIndexArraySize, out nint piIndexArray, out int piPointsSize, out nint pdPoints, out nint pdNormals);

    [System.Runtime.InteropServices.DispId(8)]
    void MassProp(out double dVol);

    [System.Runtime.InteropServices.DispId(1001)]
    void SetDataPtr([System.Runtime.InteropServices.In()] ref int dataPtr);

    [System.Runtime.InteropServices.DispId(1002)]
    void SetPositionFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);

    [System.Runtime.InteropServices.DispId(1003)]
    void SetNormalFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);

    [System.Runtime.InteropServices.DispId(1004)]
    void SetProjectFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);

    [System.Runtime.InteropServices.DispId(1005)]
    void SetLengthFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);

    [System.Runtime.InteropServices.DispId(1006)]
    void SetRangeFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);

    [System.Runtime.InteropServices.DispId(1007)]
    void SetTessellationFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);

    [System.Runtime.InteropServices.DispId(1008)]
    void SetMassPropFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);
}

/*
 * Exposes a creatable COM class implementing IABrTessellation, with every member forwarded to the
 * native object. It stores and returns an index list together with point and normal arrays. Data
 * goes in through SetTessellation. It comes out either as marshaller-allocated arrays from Indices
 * and Points, or into caller arrays with GetTessellationData, whose sizes GetTessellationInfo can
 * supply.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Security.Permissions;

[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("bcd4ef53-f9ad-4620-a416-e5650b85e9ba")]
public class _DUMMYANSYSBRepClass : IABrTessellation
{
    /// <summary>
    /// SizeParamIndex = 0 makes the marshaller read pulSize after the call as the element count of
    /// the returned array, which keeps the count and the array in step.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void Indices([In, Out] ref uint pulSize, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] out int[] ppiIndices);
    /// <summary>
    /// Both arrays take their length from the same pulSize, so points and normals come back with
    /// equal element counts.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void Points([In, Out] ref uint pulSize, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] out float[] ppiPoints, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] out float[] ppiNormals);
    /// <summary>
    /// ref int and ref float pass the address of one element. Calling with ref indices[0] and
    /// similar lets the native side see the whole array from its first element.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void SetTessellation([In] uint ulNumIndices, [In] ref int pIndices, [In] uint ulNumPoints, [In] ref float pPoints, [In] ref float pNormals);
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void GetTessellationInfo(out uint ulNumIndices, out uint ulNumPoints);
    /// <summary>
    /// The arrays are [Out] LPArray with no size index, so each managed array's own Length is what
    /// is marshalled. int[] and float[] are blittable, so they are pinned and the native side
    /// writes straight into them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void GetTessellationData([In, Out] ref uint nIndices, [In, Out] ref uint nPtsNNorms, [Out, MarshalAs(UnmanagedType.LPArray)] int[] pIndices,
                                                   [Out, MarshalAs(UnmanagedType.LPArray)] float[] pPoints, [Out, MarshalAs(UnmanagedType.LPArray)] float[] pNormals);
}

/*
 * Declares a creatable COM class whose single method hands two COM objects, arrays passed by
 * reference, level and flag integers, and an output mesh object to the COM component for one call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("31ed0f03-c164-428c-a0ff-8071de87fb4d")]
public class _DSAnsAdaptiveClass : IDSAnsAdaptive
{
    /// <summary>
    /// Each ref int passes the address of the caller's int, so a value the COM method writes, for
    /// example into ShapeFailure, is visible after return. The IUnknown objects go across as
    /// interface pointers, not copies.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RefineMesh([MarshalAs(UnmanagedType.IUnknown)] object pbrep, [MarshalAs(UnmanagedType.IUnknown)] object pOriginalMesh, ref int a_refineelems, ref int a_refinenodes, ref int pElementExclusionList, ref int pNodeExclusionList, int refineLevel, int refineDepth, [MarshalAs(UnmanagedType.IUnknown)] object pNewMesh, int minimizeMarked, ref int ShapeFailure, int bruteForceHexRef);
}

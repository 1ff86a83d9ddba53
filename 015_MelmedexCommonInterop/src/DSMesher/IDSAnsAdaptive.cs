/*
 * Exposes one native mesh-refinement call over a COM vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
    [ComImport()]
    [Guid("ee1c9de3-6c70-48e4-b4b0-e2c34411d3c2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAnsAdaptive
    {
        /// <summary>
        /// The ref int arguments pass pointers, so list arguments need an array's first element.
        /// pNewMesh is passed by value, so the native side works on the given object rather than
        /// returning a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefineMesh([MarshalAs(UnmanagedType.IUnknown)] object pbrep, [MarshalAs(UnmanagedType.IUnknown)] object pOriginalMesh, ref int a_refineelems, ref int a_refinenodes, ref int pElementExclusionList, ref int pNodeExclusionList, int refineLevel, int refineDepth, [MarshalAs(UnmanagedType.IUnknown)] object pNewMesh, int minimizeMarked, ref int ShapeFailure, int bruteForceHexRef);
    }
}

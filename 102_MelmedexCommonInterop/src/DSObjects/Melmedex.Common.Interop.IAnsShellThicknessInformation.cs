/*
 * Queries per-layer shell thickness data on a native object through an IUnknown-based COM
 * interface: whether a data type is uniform, its uniform value, its values at given nodes, and the
 * layer's offset type.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("c2004664-a6aa-4368-9636-caf386afd420")]
    public interface IAnsShellThicknessInformation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOffsetType([In] int iLayer, out DSShellOffsetType eOffsetType);
        /// <summary>
        /// Node ids go in and thickness values come out as raw pointers, so the caller marshals
        /// both arrays. iArraySize is passed by reference, so it must hold a value before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThicknessDataAtNodes([In] DSThicknessDataType eDataType, [In] int bodyRefId, [In] int iLayer, [In] int iNumNodes, [In] IntPtr iaNodeIds, [In, Out] ref int iArraySize, out IntPtr daThicknessData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUniformThicknessData([In] DSThicknessDataType eDataType, [In] int iLayer, out double dUniformData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isThicknessDataUniform([In] DSThicknessDataType eDataType, out sbyte blIsUniform);
    }
}

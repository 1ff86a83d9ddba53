/*
 * Declares the read-only COM proxy for a tri tessellation result node. It exposes the same tag,
 * Coords, Normals and Indices as IScenegraphTriTessellationNode, plus Disps and Results shared
 * float arrays. It derives directly from IScenegraphNode rather than from
 * IScenegraphTriTessellationNode, so a result node cannot be used where a plain tri tessellation
 * node is typed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("51B61DFB-65BD-4F4C-A419-B7DC617540A0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphTriTessellationResultNode : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode
    {
        /// <summary>
        /// Redeclared with new to keep this interface's slot order starting with GetNodeType,
        /// because .NET does not lay out inherited COM members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new Melmedex.Common.Interop.GraphicsDataModel.ScenegraphNodeTypes GetNodeType();

        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Coords
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Normals
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Disps and Results follow the four getters shared with the plain tri tessellation node,
        /// so their slots come after Indices and must stay there.
        /// </summary>
        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Disps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

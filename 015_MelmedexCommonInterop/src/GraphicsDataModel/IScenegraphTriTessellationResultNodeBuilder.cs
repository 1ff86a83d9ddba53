/*
 * Declares the COM proxy for a builder of tri tessellation result nodes, with six write-only
 * properties and a Build method. A caller assigns Tag, Coords, Normals, Indices, Disps and
 * Results, then calls Build to receive an IScenegraphTriTessellationResultNode. The point cloud
 * result builder shares Tag, Coords, Indices, Disps and Results but has no Normals.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    /// <summary>
    /// Slot order follows declaration order under InterfaceIsIUnknown, so the six setters and Build
    /// must not be reordered.
    /// </summary>
    [ComImport]
    [Guid("4A99E1F6-1013-4E90-BB48-2C81102B6CA0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphTriTessellationResultNodeBuilder : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Coords
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Normals
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Disps and Results are the two setters that this builder adds beyond
        /// IScenegraphTriTessellationNodeBuilder, and both take float arrays.
        /// </summary>
        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Disps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }


        /// <summary>
        /// Build returns the result node interface whose getters mirror these setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphTriTessellationResultNode Build();
    }
}

/*
 * Declares the read-only COM proxy for a tri tessellation node, which exposes a tag, coordinate
 * and normal shared float arrays, and a shared uint index array. The arrays come back as
 * interfaces. IScenegraphTexturedTriTessellationNode uses this interface as the type of its Child.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("0D945F54-AF71-4D94-A23A-10501CF98092")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphTriTessellationNode : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode
    {
        /// <summary>
        /// Redeclared with new so that this slot comes first in the interface's own vtable.
        /// Removing it would shift Tag and every array getter.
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

        /// <summary>
        /// Indices is the only uint array here, while Coords and Normals are float arrays.
        /// </summary>
        Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

/*
 * A read-only COM view of a point cloud node that exposes a Tag, float Coords and unsigned integer
 * Indices as shared array interfaces. It has the same members as the line tessellation node but
 * its own Guid.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("f0eaddc4-2c5c-4840-86f3-e1e9a891548f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphPointCloudNode : IScenegraphNode
    {
        /// <summary>
        /// The base members lead so that the slot order matches IScenegraphNode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ScenegraphNodeTypes GetNodeType();

        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        ISharedFloatArray Coords
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        ISharedUIntArray Indices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

/*
 * A read-only COM view of a point cloud that adds Disps and Results float arrays to the point
 * cloud node's Tag, Coords and Indices. It derives only from IScenegraphNode, so it is not typed
 * as an IScenegraphPointCloudNode.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("08be7e31-d328-4298-b212-c0d32eacdb5f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphPointCloudResultNode : IScenegraphNode
    {
        /// <summary>
        /// The base members are repeated first to keep the vtable aligned with IScenegraphNode.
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

        /// <summary>
        /// Disps and Results follow Indices in the same order as in the line result node, and that
        /// order fixes their vtable slots.
        /// </summary>
        ISharedFloatArray Disps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        ISharedFloatArray Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

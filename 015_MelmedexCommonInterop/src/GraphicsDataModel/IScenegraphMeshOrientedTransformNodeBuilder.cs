/*
 * A COM builder for the mesh-oriented transform node. Tag, ResizeStyle and Child are set through
 * properties, location and displacement are set through three-argument methods, and Build returns
 * the read-only node.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idldsgelib;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("49eb545c-c9b0-41c9-8fdc-267cd7bca97e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphMeshOrientedTransformNodeBuilder : IScenegraphNodeBuilder
    {
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// CopyBase takes an already built node rather than a builder, so it accepts the result of
        /// an earlier Build or a node read from a file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyBase([In, MarshalAs(UnmanagedType.Interface)] IScenegraphMeshOrientedTransformNode _base);

        /// <summary>
        /// The three points are In-only arguments, so nothing the native side does with them flows
        /// back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshLocation([In] idlDSGePoint3df node1, [In] idlDSGePoint3df node2, [In] idlDSGePoint3df orientationNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshDisplacement([In] idlDSGeVector3df disp1, [In] idlDSGeVector3df disp2, [In] idlDSGeVector3df orientationDisp);

        MeshOrientedTransformResizeStyle ResizeStyle { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Child accepts any IScenegraphNode, including another transform node, so nodes can be
        /// nested.
        /// </summary>
        IScenegraphNode Child
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphMeshOrientedTransformNode Build();
    }
}

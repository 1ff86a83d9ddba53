/*
 * A read-only COM view of a transform node. It holds three location points, three displacement
 * vectors, a flag that tells whether a displacement is present, a resize style and a single child
 * node.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idldsgelib;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("7c679c10-95db-49ab-9d7d-3908a1d2572a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphMeshOrientedTransformNode : IScenegraphNode
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        ScenegraphNodeTypes GetNodeType();

        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The native call fills all three points through out parameters, so the caller passes
        /// unassigned variables and receives values only when the call succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMeshLocation(out idlDSGePoint3df node1, out idlDSGePoint3df node2, out idlDSGePoint3df orientationNode);

        /// <summary>
        /// HasDisplacement has no MarshalAs attribute, so the default boolean marshaling for COM
        /// interfaces applies and must match the native signature.
        /// </summary>
        bool HasDisplacement { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMeshDisplacement(out idlDSGeVector3df disp1, out idlDSGeVector3df disp2, out idlDSGeVector3df orientationDisp);

        MeshOrientedTransformResizeStyle ResizeStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Child is typed as the base IScenegraphNode, so any node kind can sit under the
        /// transform. Callers use GetNodeType or a cast to reach the concrete interface.
        /// </summary>
        IScenegraphNode Child
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

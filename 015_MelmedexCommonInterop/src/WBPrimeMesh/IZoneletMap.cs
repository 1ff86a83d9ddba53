/*
 * Looks up a native zonelet object by part id and zonelet id for one chosen kind: topology or mesh
 * face, mesh or geometry edge, or node. Each lookup writes into a ref argument, so the caller
 * supplies a variable whose value the native side may replace.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPrimeMesh;

[ComImport]
[Guid("0657a568-f14a-4da8-ae6f-46c4c307fc03")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IZoneletMap
{
    /// <summary>
    /// The topology and mesh face lookups both yield IFaceZonelet, so only the method chosen tells
    /// them apart. The same holds for the mesh and geometry edge lookups.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTopoFaceZonelet(
      int partId,
      int zoneletId,
      [MarshalAs(UnmanagedType.Interface)] ref IFaceZonelet faceZonelet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMeshFaceZonelet(
      int partId,
      int zoneletId,
      [MarshalAs(UnmanagedType.Interface)] ref IFaceZonelet faceZonelet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMeshEdgeZonelet(
      int partId,
      int zoneletId,
      [MarshalAs(UnmanagedType.Interface)] ref IEdgeZonelet edgeZonelet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getGeomEdgeZonelet(
      int partId,
      int zoneletId,
      [MarshalAs(UnmanagedType.Interface)] ref IEdgeZonelet edgeZonelet);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNodeZonelet(
      int partId,
      int zoneletId,
      [MarshalAs(UnmanagedType.Interface)] ref INodeZonelet nodeZonelet);
}

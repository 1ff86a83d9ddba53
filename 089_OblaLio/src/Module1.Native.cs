using DxWrapper;

/// <summary>
/// The program's own native functions that 089's glue calls and whose bodies are not in the repository (the facet
/// overlap test and the polygon tessellator). The native code is not here: each answers the plainest value that lets
/// the glue go on (the object constructed in the memory given, nothing to release, no polygon started, so no triangles).
/// </summary>
internal partial class Module1
{
  // The overlap object's constructor: constructed in place, so the object is the memory given.
  internal static unsafe OverlapNative* CloneOverlap(OverlapNative* obj) { return obj; }

  // The overlap test over count bodies or meshes: no native test stands behind it, so nothing overlaps.
  internal static unsafe bool TestOverlap(OverlapNative* obj, int count, double tolerance, int scanItemsInitCount) { return false; }

  // The overlap object's destructor: it holds nothing.
  internal static unsafe void ResetOverlap(OverlapNative* obj) { }

  // The tessellator's constructor: constructed in place, so the tessellator is the memory given.
  internal static unsafe PolygonTessellatorNative* anv(PolygonTessellatorNative* obj, bool useColor) { return obj; }

  // The tessellator's destructor: it holds nothing.
  internal static unsafe void anw(PolygonTessellatorNative* obj) { }

  // Starting a polygon of size points: no tessellator stands behind it, so no polygon is started.
  internal static unsafe bool anx(PolygonTessellatorNative* tess, int size) { return false; }

  // Adds a corner to the polygon started: no polygon is started, so there is nothing to add it to.
  internal static unsafe void AddTessVertex(PolygonTessellatorNative* tess, double x, double y, double z, int index) { }

  // The triangle vertex indices of the tessellated polygon: no polygon was started, so none.
  internal static unsafe int TessIndexCount(PolygonTessellatorNative* tess) { return 0; }

  // The points the tessellation added: none.
  internal static unsafe int TessAddedVertexCount(PolygonTessellatorNative* tess) { return 0; }

  // Copies the indices and added points out: there are none to copy.
  internal static unsafe void TessCopyResult(PolygonTessellatorNative* tess, int* indices, Vector2* added) { }

  // The native block that D3DHelper frees on unloading: only the native code fills it, so it stays null here.
  internal static unsafe void* pd;

  // The thread count that D3DHelper.InitThreadCount records.
  internal static int pe;

  // Gives a native block back to its pool: no native pool stands behind it, so there is nothing to release.
  internal static unsafe void ReleaseBlock(void* block) { }
}

namespace OblaLio
{
  // The mesh code's debug graphics list: the points and lines the native mesh code records while it
  // works, read back one at a time by DebugGraphics.Flush (key is the reading cursor; the point or the
  // line's two ends are written into the buffers). The native mesh code is not here, so the list is
  // empty, as the geometry kernel's (DGL): each read reports false at once and leaves the cursor and
  // the buffers as they were.
  public partial class ConnectedMesh
  {
    public static bool getDebugPoint(ref int key, double[] point) => false;

    public static bool getDebugLine(ref int key, double[] start, double[] end) => false;
  }
}

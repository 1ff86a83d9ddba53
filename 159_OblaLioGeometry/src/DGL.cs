namespace OblaLio.Geometry
{
    /// <summary>
    /// Stand-in for the native geometry kernel's debug graphics list (points, lines and circles
    /// that the kernel records while it works, read back by DebugGraphics.Flush). The kernel is
    /// not here, so the list is always empty: every read reports ok false at once and leaves the
    /// cursor and the coordinates as they were.
    /// </summary>
    public static class DGL
    {
        public static void GetPoint(ref int key, ref double x, ref double y, ref double z, out bool ok)
        {
            ok = false;
        }

        public static void GetLine(ref int key, ref double x, ref double y, ref double z, ref double x0, ref double y0, ref double z0, out bool ok)
        {
            ok = false;
        }

        public static void GetCircle(ref int key, ref double x, ref double y, ref double z, ref double radius, out bool ok)
        {
            ok = false;
        }

        public static void GetCircle(ref int key, ref double x, ref double y, ref double z, ref double radius,
                                     ref double m00, ref double m01, ref double m02, ref double m03,
                                     ref double m10, ref double m11, ref double m12, ref double m13,
                                     ref double m20, ref double m21, ref double m22, ref double m23,
                                     ref double m30, ref double m31, ref double m32, ref double m33, out bool ok)
        {
            ok = false;
        }
    }
}

namespace OblaLio.Rasterizer
{
    /// <summary>
    /// Receives the outlines of the glyphs the scan line walks, already placed by its transform:
    /// Open and Close around each glyph, MoveTo to start a contour, LineTo and CurveTo (a quadratic
    /// with one control point) along it, EndPoly at its end.
    /// </summary>
    public abstract class Glyph
    {
        public abstract void Open(bool stroke);

        public abstract void MoveTo(double x, double y, double z);

        public abstract void LineTo(double x, double y, double z);

        public abstract void CurveTo(double x1, double y1, double z1, double x2, double y2, double z2);

        public abstract void EndPoly();

        public abstract void Close();
    }
}

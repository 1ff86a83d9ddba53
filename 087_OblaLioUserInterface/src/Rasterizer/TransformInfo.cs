namespace OblaLio.Rasterizer
{
    /// <summary>
    /// The transform the scan line places text with: a 4x4 matrix in the row-vector layout of
    /// DxWrapper.Transform4 (a point is [x y z 1] times the matrix, translation in a30..a32), and,
    /// when it ends in clip space, the canvas it maps onto.
    /// </summary>
    public class TransformInfo
    {
        public double a00, a01, a02, a03;
        public double a10, a11, a12, a13;
        public double a20, a21, a22, a23;
        public double a30, a31, a32, a33;
        public double viewWidth;
        public double viewHeight;
        public double canvasOffsetX;
        public double canvasOffsetY;

        /// <summary>
        /// The point times the matrix, divided by its w.
        /// </summary>
        internal void Transform(double x, double y, double z, out double tx, out double ty, out double tz)
        {
            double w = x * a03 + y * a13 + z * a23 + a33;
            if (w == 0.0)
            {
                w = 1.0;
            }
            tx = (x * a00 + y * a10 + z * a20 + a30) / w;
            ty = (x * a01 + y * a11 + z * a21 + a31) / w;
            tz = (x * a02 + y * a12 + z * a22 + a32) / w;
        }
    }
}

using System;

namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A point in a surface's (u, v) space, as V23's (wrapping it); default is (0, 0).
    /// </summary>
    [Serializable]
    public struct PointUV
    {
        internal readonly V23.Geometry.PointUV Inner;

        public PointUV(double u, double v)
        {
            Inner = new V23.Geometry.PointUV(u, v);
        }
    }
}

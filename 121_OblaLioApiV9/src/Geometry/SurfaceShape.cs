using System;

namespace OblaLio.Api.V9.Geometry
{
    /// <summary>
    /// A surface together with whether the shape runs against it: the shape a datum plane or a
    /// symbol gives for its plane.
    /// </summary>
    [Serializable]
    internal class SurfaceShape<TSurface> : ISurfaceShape<TSurface> where TSurface : Surface
    {
        readonly TSurface surface;
        readonly bool reversed;

        public SurfaceShape(TSurface surface, bool reversed)
        {
            this.surface = surface;
            this.reversed = reversed;
        }

        public TSurface Geometry { get { return surface; } }

        Surface ISurfaceShape.Geometry { get { return Geometry; } }

        Geometry IShape.Geometry { get { return Geometry; } }

        public TFilter GetGeometry<TFilter>() where TFilter : Geometry
        {
            return (object)Geometry as TFilter;
        }

        public bool IsReversed { get { return reversed; } }
    }
}

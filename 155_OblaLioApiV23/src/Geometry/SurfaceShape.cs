using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Pairs a surface with an orientation flag and never changes either after construction.
    /// </summary>
    [Serializable]
    internal class SurfaceShape<TSurface> : ISurfaceShape<TSurface> where TSurface : Surface
    {
        private readonly TSurface surface;
        private readonly bool reversed;

        public SurfaceShape(TSurface surface, bool reversed)
        {
            this.surface = surface;
            this.reversed = reversed;
        }

        public TSurface Geometry
        {
            get
            {
                return surface;
            }
        }

        Surface ISurfaceShape.Geometry
        {
            get
            {
                return Geometry;
            }
        }

        /// <summary>
        /// All three Geometry views return the same surface object.
        /// </summary>
        Geometry IShape.Geometry
        {
            get
            {
                return Geometry;
            }
        }

        /// <summary>
        /// Yields null, not an exception, when the surface is not a TFilter.
        /// </summary>
        public TFilter GetGeometry<TFilter>() where TFilter : Geometry
        {
            return (object)Geometry as TFilter;
        }

        public bool IsReversed
        {
            get
            {
                return reversed;
            }
        }
    }
}

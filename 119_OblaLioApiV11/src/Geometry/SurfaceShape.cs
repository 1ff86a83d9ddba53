namespace OblaLio.Api.V11.Geometry
{
    using System;

    /// <summary>
    /// Pairs a surface with a flag saying whether its parameterization is reversed. Neither value
    /// changes after construction.
    /// </summary>
    [CLSCompliant(false)]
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
            get { return surface; }
        }

        Surface ISurfaceShape.Geometry
        {
            get { return Geometry; }
        }

        Geometry IShape.Geometry
        {
            get { return Geometry; }
        }

        /// <summary>
        /// Gets the geometric shape as a specific type.
        /// </summary>
        /// <typeparam name="TFilter">The type to filter this result by.</typeparam>
        /// <returns>The geometry, or null if it is not assignable to the specified type.</returns>
        public TFilter GetGeometry<TFilter>() where TFilter : Geometry
        {
            // Gives null when the surface is not a TFilter.
            return Geometry as TFilter;
        }

        /// <summary>
        /// Gets a value indicating whether the parameterization of the geometry has been reversed in the shape.
        /// </summary>
        public bool IsReversed
        {
            get { return reversed; }
        }
    }
}

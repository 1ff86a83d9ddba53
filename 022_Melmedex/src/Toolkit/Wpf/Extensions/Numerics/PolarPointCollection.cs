namespace Melmedex.Toolkit.Wpf.Extensions.Numerics
{
    using System.Collections.Generic;

    /// <summary>
    /// An ordered collection of polar points (the points of a polar chart plot line).
    /// </summary>
    public class PolarPointCollection : List<PolarPoint>
    {
        /// <summary>
        /// Initializes a new, empty instance of the <see cref="PolarPointCollection"/> class.
        /// </summary>
        public PolarPointCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarPointCollection"/> class holding a copy of <paramref name="values"/>.
        /// </summary>
        /// <param name="values">The points, in order.</param>
        public PolarPointCollection(IEnumerable<PolarPoint> values)
            : base(values ?? new PolarPoint[0])
        {
        }
    }
}

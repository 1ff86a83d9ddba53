namespace Melmedex.Toolkit.Wpf.Extensions.Numerics
{
    using System.Collections.Generic;
    using System.Numerics;

    /// <summary>
    /// An ordered collection of complex values (the points of a Smith chart plot line).
    /// </summary>
    public class ComplexCollection : List<Complex>
    {
        /// <summary>
        /// Initializes a new, empty instance of the <see cref="ComplexCollection"/> class.
        /// </summary>
        public ComplexCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexCollection"/> class holding a copy of <paramref name="values"/>.
        /// </summary>
        /// <param name="values">The values, in order.</param>
        public ComplexCollection(IEnumerable<Complex> values)
            : base(values ?? new Complex[0])
        {
        }
    }
}

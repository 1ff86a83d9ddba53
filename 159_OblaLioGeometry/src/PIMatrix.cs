using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Provides serialization support for the <see cref="Matrix">Matrix</see> class: its sixteen
    /// elements, row by row.
    /// </summary>
    public struct PIMatrix
    {
        public double[] elements;

        public PIMatrix(Matrix matrix)
        {
            elements = matrix.ToDouble();
        }

        public Matrix ToMatrix()
        {
            return Matrix.Create(elements);
        }
    }
}

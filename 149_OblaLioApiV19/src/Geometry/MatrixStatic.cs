/*
 * Holds the rotation operations that Matrix routes through its static instance: building a
 * rotation about a wrapped axis line, and extracting the axis and angle from a matrix.
 */
using OblaLio.Geometry;

namespace OblaLio.Api.V19.Geometry
{
    internal class MatrixStatic : RemoteStatic
    {
        public Matrix CreateRotation(Line axis, double angle)
        {
            return Matrix.Wrap(global::OblaLio.Geometry.Matrix.CreateRotationAboutAxis(Line.Unwrap("axis", axis), angle));
        }

        public bool TryGetRotation(Matrix matrix, out Line axis, out double angle)
        {
            ILine line;
            if (!Matrix.Unwrap("this", matrix).TryGetRotation(out line, out angle))
            {
                axis = null;
                angle = 0;
                return false;
            }
            axis = Line.Wrap(line);
            return true;
        }
    }
}

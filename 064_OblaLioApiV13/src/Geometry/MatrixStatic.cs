using System;

namespace OblaLio.Api.V13.Geometry
{
	internal class MatrixStatic : RemoteStatic
	{
		public Matrix CreateRotation(Line axis, double angle)
		{
			return Matrix.Wrap(OblaLio.Geometry.Matrix.CreateRotationAboutAxis(Line.Unwrap("axis", axis), angle));
		}
		
		public bool TryGetRotation(Matrix matrix, out Line axis, out double angle)
		{
			OblaLio.Geometry.ILine ln_axis;
			if (!Matrix.Unwrap("this", matrix).TryGetRotation(out ln_axis, out angle))
				return TryGetHelper.Failed(out axis, out angle);
			axis = Line.Wrap(ln_axis);
			return true;
		}
	}
}

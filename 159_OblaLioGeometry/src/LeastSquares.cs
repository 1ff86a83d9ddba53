/*
 * Fits linear systems, circles, planes and lines to data by least squares. SolveLinear solves the
 * normal equations through the eigen-decomposition of AᵀA from EigenvectorsJacobi, and
 * SolveMinimum takes the eigenvector of the smallest eigenvalue of AᵀA. SolveCircle writes the
 * circle model as a linear system for SolveLinear, and LeastSquaresCircle rotates and rescales 3D
 * samples before calling SolveCircle. The plane and line fits centre the points on their centroid
 * and use a singular value decomposition: the plane normal comes from the smallest singular value
 * and the line direction from the largest.
 */
using System;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Solves a set of linear equations using least squares
	/// </summary>
	public class LeastSquares
	{
		/// <summary>
		/// Solves a set of linear equations using least squares
		/// </summary>
		public static bool SolveLinear(int numRows, int numCols, double [,] A, double [] B, 
			double [] X)
		{
			bool exactSolutionPossible = true;


			double [,] ATA = new double [numCols, numCols];
			double [,] I = new double [numCols, numCols];
			double [,] AT = new double [numCols, numRows];

			MatrixAlgebra.MatrixTranspose(numRows, numCols, A, AT);
			MatrixAlgebra.MatrixTimesMatrix(numCols, numRows, numCols, AT, A, I);
			MatrixAlgebra.SelfTransposeTimesSelf(numRows, numCols, A, ATA);

			EigenvectorsJacobi jac = new EigenvectorsJacobi();
			jac.DoJacobi(ATA);
			double [] eigenValues = jac.Eigenvalues;

			// Get the rotation matrix

			double [,] U = jac.Eigenvectors;

			double [] u = new double [numCols];
			double [] x = new double [numCols];
			double [] check = new double [numCols];

			// u = Aᵀb, the right side of the normal equations AᵀA x = Aᵀb.
			MatrixAlgebra.SelfTransposeTimesVector(numRows, numCols, A, B, u);

			int i;
			double accumulator;
			int j;

			//Get the components of 'u' along the Eigenvectors u(i)
			for(i = 0; i < numCols; i++)
			{
				// x = Uᵀu, the coordinates of u in the eigenvector basis.
				accumulator = 0;
				for(j = 0; j < numCols; j++)
				{
					accumulator += U[j,i] * u[j];
				}
				x[i] = accumulator;
			}

			//Get the X (which is V in the book)
			for(i = 0; i < numCols; i++)
			{
				// Dividing by each eigenvalue inverts AᵀA. Eigenvalues at or below 1e-8 give zero
				// components, so a rank-deficient system gets the pseudo-inverse solution instead
				// of a division by zero.
				if (eigenValues[i] > .00000001)
					x[i] /= eigenValues[i];
				else
					x[i] = 0;
			}

			//Now multiply with rotation matrix again
			for(i = 0; i < numCols; i++)
			{
				// X = U x maps the result back to the original coordinates.
				accumulator = 0;
				for(j = 0; j < numCols; j++)
				{
					accumulator += x[j] * U[i,j];
				}
				X[i] = accumulator;
			}

			//Determine whether the solution has been found
			MatrixAlgebra.MatrixTimesVector(numCols, numCols, I, X, check);
			// The result is false when any component of Aᵀb − AᵀA X exceeds 1e-8 in magnitude,
			// that is, when the normal equations are not met.
			double maxResidual = 0;
			for(i = 0; i < numCols; i++)
			{
				double residual = u[i] - check [i];
				if (residual < 0) residual = -residual; // avoid subtraction, avoid call to abs
				if (maxResidual < residual) maxResidual = residual;
			}

			if (maxResidual > .00000001)
				exactSolutionPossible = false;
				
			return exactSolutionPossible;
		}

		/// <summary>
		/// Solves the minimization problem of a quadratic form where the unknows 
		/// are on a sphere of unit radius using lagrange multipliers
		/// </summary>
		public static int SolveMinimum(int numRows, int numCols, double [ , ] A, out double minValue, double [] X)
		{
			// result never changes, so the method always returns 0.
			int result = 0;
			double [ , ] AT = new double[numCols, numCols];

			// AT holds AᵀA here; its smallest eigenvalue is the minimum of |Ax|² over unit vectors
			// x.
			MatrixAlgebra.SelfTransposeTimesSelf(numRows, numCols, A, AT);

			EigenvectorsJacobi jac = new EigenvectorsJacobi();
			jac.DoJacobi(AT);
			double [] eigenValues = jac.Eigenvalues;
			double [ , ] U = jac.Eigenvectors;

			minValue = 0;

			int i, k = 0;

			// For example, eigenvalues [3, 0.5, 2] give k=1, minValue 0.5 and X equal to
			// eigenvector column 1.
			minValue = eigenValues[k];

			for(i = 0; i < numCols; i++)
			{
				if (minValue > eigenValues[i])
				{
					minValue = eigenValues[i];
					k = i;
				}
			}

			for(i = 0; i < numCols; i++)
			{
				// The rotations keep eigenvector columns orthonormal, so X has unit length.
				X[i] = U[i,k];
			}
			return result;
		}

		public static bool SolveCircle(int numPoints, double [] xValues, double [] yValues, out double cX, out double cY, out double cR)
		{
			int nRows = numPoints;
			int nCols = 3; // For the circle equation in space
			double [,] A = new double[nRows, nCols];
			double [] B = new double [nRows];
			double [] result = new double[nCols];

			int i;
			double x, y;

			for(i = 0; i < nRows; i++)
			{
				x = xValues[i];
				y = yValues[i];

				// Each point gives D·x + E·y + F = −(x²+y²), which is the circle x²+y²+Dx+Ey+F=0
				// written linearly in D, E and F.
				A[i,0] = x;
				A[i,1] = y;
				A[i,2] = 1;
				B[i] = -(x*x + y*y);
			}

			SolveLinear(nRows, nCols, A, B, result);
				
			double A1 = result[0];
			double B1 = result[1];
			double C1 = result[2];
			// The centre is (−D/2, −E/2) and r² = D²/4 + E²/4 − F. For example, the unit circle
			// about (1,0) gives D=−2, E=F=0, so the centre is (1,0) and r²=1.
			cX = -A1/2;
			cY = -B1/2;
			cR = A1*A1/4 + B1*B1/4 - C1;

			// A negative r² is clamped to zero so Sqrt never gets a negative input.
			if (cR < 0) cR = 0;
			cR = Math.Sqrt(cR);
			return true;
		}

		/// <summary>
		/// Only the first three entries of the output arrays are filled, and only on success;
		/// otherwise they stay zero. numCols only sets their length.
		/// </summary>
		public static bool LeastSquaresPlane(int numRows, int numCols, double [,] pointsMatrix, 
			out double[] planeCenter, out double[] planeNormal, out double planeDeviation)
		{
			IPlane lsqPlane = null;

			planeCenter = new double [numCols];
			planeNormal = new double [numCols];

			bool result = LeastSquaresPlane(numRows, pointsMatrix, out lsqPlane, out planeDeviation);
			
			if (result)
			{
				planeCenter[0] = lsqPlane.Origin.X;
				planeCenter[1] = lsqPlane.Origin.Y;
				planeCenter[2] = lsqPlane.Origin.Z;
				
				planeNormal[0] = lsqPlane.DirZ.X;
				planeNormal[1] = lsqPlane.DirZ.Y;
				planeNormal[2] = lsqPlane.DirZ.Z;
			}

			return result;
		}


		public static bool LeastSquaresPlane(int numPoints, double[,] pointsMatrix, out IPlane bestPlane, out double planeDeviation)
		{
			bestPlane = null;
			planeDeviation = 0;
			
			int numRows = numPoints;
			int numCols = 3;
			double [] sum = new double[numCols];
			double [] normal = new double [numCols];
			double [] planeCenter = new double[numCols];	
 	
			int i, j;

			for (i = 0; i < numCols; i++)
			{
				sum[i] = 0;
				normal[i] = 0;
			}

			// With fewer than three points the result is false and bestPlane is null.
			if (numRows < numCols)
				return false;

			for (i = 0; i < numRows; i++)
			{
				for (j = 0; j < numCols; j++)
				{
					sum[j] += pointsMatrix[i,j];
				}
			}

			for (i = 0; i < numCols; i++)
			{
				planeCenter[i] = sum[i] / numRows;
			}

			// The centred coordinates are stored one point per column, as a 3×n matrix.
			double [ , ] points1 = new double [ 3, numPoints];

			for (i = 0; i < numPoints; i++)
			{
				points1[0, i] = pointsMatrix[i, 0] - planeCenter[0];
				points1[1, i] = pointsMatrix[i, 1] - planeCenter[1];
				points1[2, i] = pointsMatrix[i, 2] - planeCenter[2];
			}

			double [] sigma = new double[ 3];
			double [,] vt = null;
			double [,] v = new double[ 3, 3];

			SVD.bdsvd.rmatrixsvd(points1, 3, numPoints,
				ref sigma, ref v, ref vt);

			int minindex = 0;

			// Picks the index of the smallest of the three singular values; ties keep the lower
			// index, and that column of v becomes the normal.
			if (sigma[1] < sigma[minindex]) minindex = 1;
			if (sigma[2] < sigma[minindex]) minindex = 2;

			for (j = 0; j < 3; j++)
			{
				normal[j] = v[j, minindex];
			}

			Point3D p = new Point3D(planeCenter[0], planeCenter[1], planeCenter[2]);
				
			Direction d = new Direction(normal[0], normal[1], normal[2]);

			// bestPlane is assigned before the zero check, so a false result here still leaves a
			// plane.
			bestPlane = new Plane(p, d);

			if (d.IsZero)
				return false;

			// planeDeviation is the largest absolute value of (p − centre)·normal over all points.
			for (i = 0; i < numRows; i++)
			{
				double dist = 0;

				for (j = 0; j < numCols; j++)
				{
					dist += (pointsMatrix[i, j] - planeCenter[j]) * normal[j];
				}
				if (dist < 0) dist = -dist; // avoid subtraction, avoid call to abs

				if (planeDeviation < dist)
					planeDeviation = dist;
			}

			return true;
		}


		/// <summary>
		/// Copies the points into an n×3 matrix and delegates to the matrix overload.
		/// </summary>
		public static bool LeastSquaresPlane(System.Collections.Generic.ICollection<Point3D> points, out IPlane lsqPlane, out double planeDeviation)
		{
			planeDeviation = 0;
			lsqPlane = null;

			int numRows = points.Count;
			int numCols = 3;

			double [ , ] pointsMatrix = new double [ numRows, numCols];

			int i = 0;

			foreach(Point3D p in points)
			{
				pointsMatrix [ i, 0] = p.X;
				pointsMatrix [ i, 1] = p.Y;
				pointsMatrix [ i, 2] = p.Z;
				i++;
			}

			return LeastSquaresPlane(numRows, pointsMatrix, out lsqPlane, out planeDeviation);
		}

		public static bool LeastSquaresLine(int numRows, int numCols, double [,] pointsMatrix, 
			out double[] lineCenter, out double[] lineDirection)
		{
			int nRows = numRows;
			int nCols = numCols;
			
			lineCenter = new double[nCols];

			lineDirection = new double[nCols];

			// Fewer rows than columns give false, with both outputs still zero.
			if (nRows < numCols)
				return false;

			int i, j;

			for(i = 0; i < nCols; i++)
			{
				lineCenter[i] = 0;
				lineDirection[i] = 0;
			}

			for(i = 0; i < nRows; i++)
			{
				for(j = 0; j < nCols; j++)
				{
					lineCenter[j] += pointsMatrix[i,j];
				}
			}

			
			for(i = 0; i < nCols; i++)
			{
				lineCenter[i] /= nRows;
			}

			double [,] A = new double[nRows, nCols];
			double [,] U = new double[nCols, nCols];
			double [] W = new double[nCols];

			for(i = 0; i < nRows; i++)
			{
				for(j = 0; j < nCols; j++)
				{
					A[i,j] = pointsMatrix[i,j] - lineCenter[j];
				}
			}

			// W receives the singular values, and the column of U paired with the largest one is
			// taken as the direction.
			if (!SingularValueDecomposition.Compute(nRows, nCols, A, W, U))
				return false;
				
			int[] indices = new int[nCols];

			// SortVector sorts W ascending in place and permutes indices with it, so
			// indices[nCols−1] is the original position of the largest value. For example,
			// W=[0.1,5,0.3] gives indices [0,2,1], which selects column 1.
			MatrixAlgebra.SortVector(nCols, W, indices);

			int index = indices[nCols-1];
			double [] vector = MatrixAlgebra.ExtractColumn(nCols,
				nCols, U, index);

			for(i = 0; i < nCols; i++)
			{
				lineDirection[i] = vector[i];
			}

			return true;
		}

		public static bool LeastSquaresCircle(System.Collections.Generic.IList<Point3D> samplePoint, IPlane plane, 
			out ICircle circle, out double angleSpan, out double deviation)
		{
			circle = null;
			deviation = 0.0;
			angleSpan = 0.0;

			int k;

			System.Collections.Generic.IList<Point3D> ps = new System.Collections.Generic.List<Point3D>();
			// The samples are transformed by the rotation built from DirZ and the plane direction,
			// and only X and Y of the results are fitted; the centre is mapped back with the
			// inverse.
			Matrix matrix = AngleHelper.CreateRotation(Direction.DirZ, plane.Direction);
			for (k = 0; k < samplePoint.Count; k++)
				ps.Add(matrix*samplePoint[k]);

			// Shifting to the box minimum and dividing by the box diameter keeps every coordinate
			// within [0,1], so x²+y² stays comparable in size to x, y and 1 in SolveCircle.
			Box box = new Box(new System.Collections.Generic.List<Point3D>(ps).ToArray());
			double scale = 1/box.Diameter;
			Point3D origin = box.Minimum;
			int n = ps.Count;
			double[] xValues = new double[n];
			double[] yValues = new double[n];
			
			k = 0;
			while (k < n)
			{
				Vector vector = ps[k] - origin;
				xValues[k] = vector.X*scale;
				yValues[k] = vector.Y*scale;
				
				k++;
			}

			double x;
			double y;
			double r;
			if (!LeastSquares.SolveCircle(n, xValues, yValues, out x, out y, out r))
				return false;

			// The radius was fitted in scaled units, so dividing by scale restores the length.
			r = r/scale;
			if (!Accuracy.LengthIsPositive(r))
				return false;

			System.Collections.Generic.List<double> list = new System.Collections.Generic.List<double>();
			k = 0;
			
			double maxGap;
			// Angle of each point about the fitted centre, in [0, 2π).
			while (k < n)
			{
				double dx = xValues[k] - x;
				double angle = Math.Atan2(yValues[k] - y, dx);
				if (angle < 0.0)
				{
					angle += AngleHelper.TwoPi;
				}
				list.Add(angle);
				
				k++;
			}
			list.Sort();
			
			// The largest gap between neighbouring sorted angles, including the wrap-around gap
			// from the last angle to the first, is the arc without samples. For example, angles 0,
			// π/2 and π give gaps π/2, π/2 and π, so angleSpan is π.
			maxGap = AngleHelper.TwoPi - list[list.Count - 1] + list[0];
			k = 0;
			while (k < list.Count - 1)
			{
				maxGap = Math.Max(maxGap, list[k + 1] - list[k]);
				
				k++;
			}
			
			angleSpan = AngleHelper.TwoPi - maxGap;
			// Z is taken from the first transformed sample.
			Point3D center = new Point3D(x/scale + origin.X, y/scale + origin.Y, (ps[0]).Z);
			center = matrix.Inverse*center;
			circle = new Circle(center, plane.Direction, r);
			
			// deviation is the largest |distance to centre − r| over the original samples.
			foreach(Point3D samplePt in samplePoint)
			{
				double val = Point3D.GetDistanceOfTwoPoints(center, samplePt) - r;
				deviation = Math.Max(deviation, Math.Abs(val));
			}
			return true;
		}
	}
}

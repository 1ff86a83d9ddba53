/*
 * Finds the circles, lines or points that touch three given lines, points or circles in a plane,
 * or that touch two of them and have a given radius. Each input is projected into the plane's UV
 * coordinates and turned into five numbers [A, B, C, D, E]: the curve is A(u²+v²)+Bu+Cv+D=0, and E
 * is sqrt(B²+C²−4AD). Each tangency is one linear equation in the unknown curve's five numbers, so
 * three of them form a 3×5 matrix. A singular value decomposition gives that matrix's
 * two-dimensional null space. An angle is then solved so that a blend of the two null vectors also
 * satisfies E²=B²+C²−4AD, and each such blend is turned back into a Line, Circle or
 * PointGeometryCurve on the plane.
 */
using System;
using System.Collections.Generic;
namespace OblaLio.Geometry
{
    public static class ApolloniusHelper
    {
        /// <summary>
        /// Bits 0 and 1 of permutation flip the tangency sign for curve1 and curve2; for example, 3
        /// flips both. Returns an empty list if any curve is not a line, point or circle, or if no
        /// solution is found.
        /// </summary>
        public static IList<ICurve> Apollonius(IPlane plane, int permutation, ICurve curve1, ICurve curve2, ICurve curve3)
        {
            for (;;)
            {
                double[][] constants = new double[3][];
                if (!TryGetApolloniusConstants(plane, curve1, out constants[0]) || !TryGetApolloniusConstants(plane, curve2, out constants[1]) || !TryGetApolloniusConstants(plane, curve3, out constants[2]))
                {
                    return OblaLio.Collections.EmptyList<ICurve>.Default;
                }
                // The loop body runs once; every path returns here or above.
                return Apollonius(plane, constants, permutation);
            }
        }
        /// <summary>
        /// The third condition fixes the solution's radius instead of a third tangency, and
        /// permutation flips signs only for curve1 and curve2.
        /// </summary>
        public static IList<ICurve> Apollonius(IPlane plane, int permutation, ICurve curve1, ICurve curve2, double radius)
        {
            for (;;)
            {
                // A zero radius is rejected before -1/radius is computed below.
                if (Accuracy.LengthIsZero(radius))
                {
                    return OblaLio.Collections.EmptyList<ICurve>.Default;
                }
                double[][] curveConstants = new double[3][];
                if (!TryGetApolloniusConstants(plane, curve1, out curveConstants[0]) || !TryGetApolloniusConstants(plane, curve2, out curveConstants[1]))
                {
                    return OblaLio.Collections.EmptyList<ICurve>.Default;
                }
                // In GetMatrix this row becomes [2, 0, 0, 0, -1/radius], so 2A − E/radius = 0,
                // which gives E/(2A) = radius, the radius GetCurve reads back.
                curveConstants[2] = new double[]
				{
					0.0,
					0.0,
					0.0,
					1.0,
					-1.0 / radius
				};
                return Apollonius(plane, curveConstants, permutation);
            }
        }
        private static IList<ICurve> Apollonius(IPlane plane, double[][] constants, int permutation)
        {
            for (;;)
            {
                double[] singularValues = new double[5];
                double[,] rightVectors = new double[5, 5];
                // Each row is one tangency condition, so any curve touching all three inputs lies
                // in the matrix's null space.
                if (!SingularValueDecomposition.Compute(3, 5, GetMatrix(constants, permutation), singularValues, rightVectors))
                {
                    return OblaLio.Collections.EmptyList<ICurve>.Default;
                }
                List<double[]> nullSpace = new List<double[]>();
                for (int i = 0; i < singularValues.Length; i++)
                {
                    // Columns of rightVectors whose singular value is zero within tolerance span
                    // the null space.
                    if (Accuracy.EqualDoubles(singularValues[i], 0.0))
                    {
                        double[] nullVector = new double[5];
                        for (int j = 0; j < 5; j++)
                        {
                            nullVector[j] = rightVectors[j, i];
                        }
                        nullSpace.Add(nullVector);
                    }
                }
                double[][] solutions;
                // A 3×5 matrix of full rank has exactly a two-dimensional null space; any other
                // count means dependent conditions and no solution is returned.
                if (nullSpace.Count != 2 || !SolveTrigEqn(nullSpace, out solutions))
                {
                    return OblaLio.Collections.EmptyList<ICurve>.Default;
                }
                List<ICurve> curves = new List<ICurve>();
                foreach (double[] solution in solutions)
                {
                    curves.Add(GetCurve(plane, solution));
                }
                return curves;
            }
        }
        /// <summary>
        /// Row i is [2D, −B, −C, 2A, ±E] of curve i, so its dot product with an unknown [A', B',
        /// C', D', E'] is zero exactly when B·B'+C·C'−2(A·D'+D·A') = ±E·E', the tangency condition
        /// between the two curves.
        /// </summary>
        private static double[,] GetMatrix(double[][] constants, int permutation)
        {
            for (;;)
            {
                double[,] matrix = new double[3, 5];
                double norm = 0.0;
                for (int i = 0; i < 3; i++)
                {
                    int sign = 1;
                    // Only rows 0 and 1 can be negated; row 2 always keeps sign +1.
                    if (i < 2 && (permutation & (int)Math.Pow(2.0, (double)i)) != 0)
                    {
                        sign = -1;
                    }
                    matrix[i, 0] = 2.0 * constants[i][3];
                    matrix[i, 1] = -constants[i][1];
                    matrix[i, 2] = -constants[i][2];
                    matrix[i, 3] = 2.0 * constants[i][0];
                    matrix[i, 4] = constants[i][4] * (double)sign;
                    norm += matrix[i, 0] * matrix[i, 0] + matrix[i, 1] * matrix[i, 1] + matrix[i, 2] * matrix[i, 2] + matrix[i, 3] * matrix[i, 3] + matrix[i, 4] * matrix[i, 4];
                }
                // Dividing by sqrt(sum)/15 rescales the whole matrix to a Frobenius norm of 15
                // without changing its null space, so the zero test on singular values sees
                // matrices of a fixed size.
                norm = Math.Sqrt(norm) / 15.0;
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        matrix[j, k] = matrix[j, k] / norm;
                    }
                }
                return matrix;
            }
        }
        /// <summary>
        /// A curve x = cos(t/2)·n0 + sin(t/2)·n1 is valid when Q(x) = E²−B²−C²+4AD is zero. With
        /// half-angle identities, Q becomes ((c0+c2) + (c0−c2)·cos t + c1·sin t)/2. The code solves
        /// a·cos t + b·sin t = −(c0+c2), giving zero, one or two angles.
        /// </summary>
        private static bool SolveTrigEqn(IList<double[]> nullSpace, out double[][] solutions)
        {
            for (;;)
            {
                // c0 = Q(n0), c2 = Q(n1), and c1 is the cross term.
                double[] coefficients = new double[]
				{
					nullSpace[0][4] * nullSpace[0][4] - nullSpace[0][1] * nullSpace[0][1] - nullSpace[0][2] * nullSpace[0][2] + 4.0 * nullSpace[0][0] * nullSpace[0][3],
					2.0 * (nullSpace[0][4] * nullSpace[1][4] - nullSpace[0][1] * nullSpace[1][1] - nullSpace[0][2] * nullSpace[1][2]) + 4.0 * (nullSpace[0][0] * nullSpace[1][3] + nullSpace[1][0] * nullSpace[0][3]),
					nullSpace[1][4] * nullSpace[1][4] - nullSpace[1][1] * nullSpace[1][1] - nullSpace[1][2] * nullSpace[1][2] + 4.0 * nullSpace[1][0] * nullSpace[1][3]
				};
                // Example: c0 = 1, c1 = 0, c2 = −1 gives cos 2, sin 0 and right side 0. Amplitude
                // is 2, so root is 1 and the angles are atan2(−1, 0) = −π/2 and atan2(1, 0) = π/2.
                // At t = π/2, Q = ½·1 + ½·(−1) = 0.
                double cosCoefficient = coefficients[0] - coefficients[2];
                double sinCoefficient = coefficients[1];
                double rightSide = coefficients[0] + coefficients[2];
                double amplitude = Math.Sqrt(cosCoefficient * cosCoefficient + sinCoefficient * sinCoefficient);
                if (Accuracy.EqualDoubles(amplitude, 0.0))
                {
                    return OblaLio.TryGetHelper.Failed<double[][]>(out solutions);
                }
                cosCoefficient /= amplitude;
                sinCoefficient /= amplitude;
                rightSide /= amplitude;
                double root = 1.0 - rightSide * rightSide;
                // If the normalised right side is greater than 1 in magnitude, cos(t−φ) =
                // −rightSide has no real solution.
                if (root < -Accuracy.DoubleAccuracy)
                {
                    return OblaLio.TryGetHelper.Failed<double[][]>(out solutions);
                }
                double[] angles;
                // A root of zero means the two angles coincide, as for a single touching solution,
                // so one curve is returned.
                if (Accuracy.EqualDoubles(root, 0.0))
                {
                    angles = new double[]
					{
						AngleHelper.ClampMin(Math.Atan2(-sinCoefficient * rightSide, -cosCoefficient * rightSide), 0.0)
					};
                }
                else
                {
                    // The two angles are φ ± acos(−rightSide), written out as sine and cosine
                    // pairs and fed to Atan2.
                    root = Math.Sqrt(root);
                    double cosRightSide = cosCoefficient * rightSide;
                    double cosRoot = cosCoefficient * root;
                    double sinRightSide = sinCoefficient * rightSide;
                    double sinRoot = sinCoefficient * root;
                    angles = new double[]
					{
						AngleHelper.ClampMin(Math.Atan2(-sinRightSide - cosRoot, -cosRightSide + sinRoot), 0.0),
						AngleHelper.ClampMin(Math.Atan2(-sinRightSide + cosRoot, -cosRightSide - sinRoot), 0.0)
					};
                }
                solutions = new double[angles.Length][];
                for (int i = 0; i < angles.Length; i++)
                {
                    double[] solution = new double[5];
                    for (int j = 0; j < 5; j++)
                    {
                        // The half angle is used because Q is quadratic in x, which doubles the
                        // angle in the cos t / sin t form above.
                        solution[j] = Math.Cos(0.5 * angles[i]) * nullSpace[0][j] + Math.Sin(0.5 * angles[i]) * nullSpace[1][j];
                    }
                    solutions[i] = solution;
                }
                return true;
            }
        }
        /// <summary>
        /// Zero A means a line Bu+Cv+D=0; otherwise it is a circle with centre (−B/2A, −C/2A) and
        /// radius E/2A. For example, [1, −2, 0, 0, 2] gives centre (1, 0) and radius 1.
        /// </summary>
        private static ICurve GetCurve(IPlane plane, double[] constants)
        {
            for (;;)
            {
                if (Accuracy.EqualDoubles(constants[0], 0.0))
                {
                    if (Accuracy.LengthIsZero(constants[1]))
                    {
                        // Zero B means v = −D/C, a line parallel to DirX.
                        return new Line(((IHasSurface)plane).Evaluate(new ParamUV(0.0, -constants[3] / constants[2])).Point, ((IHasFrame)plane).DirX);
                    }
                    if (Accuracy.LengthIsZero(constants[2]))
                    {
                        return new Line(((IHasSurface)plane).Evaluate(new ParamUV(-constants[3] / constants[1], 0.0)).Point, ((IHasFrame)plane).DirY);
                    }
                    Point3D uIntercept = ((IHasSurface)plane).Evaluate(new ParamUV(-constants[3] / constants[1], 0.0)).Point;
                    Point3D vIntercept = ((IHasSurface)plane).Evaluate(new ParamUV(0.0, -constants[3] / constants[2])).Point;
                    // Both intercepts coincide only when the line passes through the plane origin.
                    // In that case the direction C·DirX − B·DirY, which is perpendicular to the
                    // normal (B, C), is used instead of the difference of the intercepts.
                    if (uIntercept == vIntercept)
                    {
                        return new Line(uIntercept, (constants[2] * ((IHasFrame)plane).DirX - constants[1] * ((IHasFrame)plane).DirY).Direction);
                    }
                    // Both intercepts lie on the line; which one becomes the origin depends only
                    // on whether |B| is greater than 1.
                    if (Math.Abs(constants[1]) > 1.0)
                    {
                        return new Line(uIntercept, (vIntercept - uIntercept).Direction);
                    }
                    return new Line(vIntercept, (vIntercept - uIntercept).Direction);
                }
                else
                {
                    Point3D center = ((IHasSurface)plane).Evaluate(new ParamUV(-constants[1] / (2.0 * constants[0]), -constants[2] / (2.0 * constants[0]))).Point;
                    // The sign of E carries through here, so Math.Abs is applied when the Circle
                    // is built.
                    double radius = constants[4] / (2.0 * constants[0]);
                    if (Accuracy.LengthIsZero(radius))
                    {
                        return new PointGeometryCurve(center);
                    }
                    return new Circle(center, ((IHasFrame)plane).DirZ, Math.Abs(radius));
                }
            }
        }
        /// <summary>
        /// Returns false for any curve that is not an ILine, IPointCurve or ICircle, leaving
        /// constants as a zeroed array.
        /// </summary>
        private static bool TryGetApolloniusConstants(IPlane plane, ICurve curve, out double[] constants)
        {
            for (;;)
            {
                constants = new double[5];
                ILine line = curve as ILine;
                if (line != null)
                {
                    // The line is sampled at its origin and at parameter 1, and both points are
                    // projected into plane UV.
                    double u1 = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)line).Origin).Param.U;
                    double v1 = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)line).Origin).Param.V;
                    double u2 = ((IHasSurface)plane).ProjectPoint(((IHasCurve)line).Evaluate(1.0).Point).Param.U;
                    double v2 = ((IHasSurface)plane).ProjectPoint(((IHasCurve)line).Evaluate(1.0).Point).Param.V;
                    // When the line's origin is the plane origin, the point at parameter −1 is
                    // used instead of the origin.
                    if (((IHasOrigin)line).Origin == ((IHasOrigin)plane).Origin)
                    {
                        u1 = ((IHasSurface)plane).ProjectPoint(((IHasCurve)line).Evaluate(-1.0).Point).Param.U;
                        v1 = ((IHasSurface)plane).ProjectPoint(((IHasCurve)line).Evaluate(-1.0).Point).Param.V;
                    }
                    constants[0] = 0.0;
                    // Equal u values mean a line u = u1, stored as [0, 1, 0, −u1].
                    if (Accuracy.EqualLengths(u2, u1))
                    {
                        constants[1] = 1.0;
                        constants[2] = 0.0;
                        constants[3] = -u1;
                    }
                    else
                    {
                        // B is minus the slope. For example, (0, 1) and (1, 3) give B = −2, C = 1,
                        // D = −1, that is v = 2u + 1, with E = √5.
                        constants[1] = -(v2 - v1) / (u2 - u1);
                        constants[2] = 1.0;
                        constants[3] = -(constants[1] * u1 + constants[2] * v1);
                    }
                    constants[4] = Math.Sqrt(constants[1] * constants[1] + constants[2] * constants[2] - 4.0 * constants[0] * constants[3]);
                    return true;
                }
                IPointCurve pointCurve = curve as IPointCurve;
                if (pointCurve != null)
                {
                    // A point is a circle of zero radius: D = (B²+C²)/4 makes E zero.
                    double pointU = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)pointCurve).Origin).Param.U;
                    double pointV = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)pointCurve).Origin).Param.V;
                    constants[0] = 1.0;
                    constants[1] = -2.0 * pointU;
                    constants[2] = -2.0 * pointV;
                    constants[3] = (constants[1] * constants[1] + constants[2] * constants[2]) / 4.0;
                    constants[4] = Math.Sqrt(constants[1] * constants[1] + constants[2] * constants[2] - 4.0 * constants[0] * constants[3]);
                    return true;
                }
                ICircle circle = curve as ICircle;
                if (circle != null)
                {
                    double centerU = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)circle).Origin).Param.U;
                    double centerV = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)circle).Origin).Param.V;
                    constants[0] = 1.0;
                    constants[1] = -2.0 * centerU;
                    constants[2] = -2.0 * centerV;
                    // D = u²+v²−r², so E = sqrt(4r²) = 2r. For example, centre (1, 0) and r = 1
                    // give [1, −2, 0, 0, 2].
                    constants[3] = -(((IHasRadius)circle).Radius * ((IHasRadius)circle).Radius) + (constants[1] * constants[1] + constants[2] * constants[2]) / 4.0;
                    constants[4] = Math.Sqrt(constants[1] * constants[1] + constants[2] * constants[2] - 4.0 * constants[0] * constants[3]);
                    return true;
                }
                // Only reached for unsupported curve types.
                break;
            }
            return false;
        }
    }
}

using System;
using System.Collections.Generic;
namespace OblaLio.Geometry
{
    public static class ApolloniusHelper
    {
        public static IList<ICurve> Apollonius(IPlane plane, int permutation, ICurve curve1, ICurve curve2, ICurve curve3)
        {
            for (;;)
            {
                double[][] constants = new double[3][];
                // Any curve that is not a line, point or circle makes the whole result empty.
                if (!TryGetApolloniusConstants(plane, curve1, out constants[0]) || !TryGetApolloniusConstants(plane, curve2, out constants[1]) || !TryGetApolloniusConstants(plane, curve3, out constants[2]))
                {
                    return OblaLio.Collections.EmptyList<ICurve>.Default;
                }
                return Apollonius(plane, constants, permutation);
            }
        }
        public static IList<ICurve> Apollonius(IPlane plane, int permutation, ICurve curve1, ICurve curve2, double radius)
        {
            for (;;)
            {
                // A zero radius would divide by zero in the row below.
                if (Accuracy.LengthIsZero(radius))
                {
                    return OblaLio.Collections.EmptyList<ICurve>.Default;
                }
                double[][] array = new double[3][];
                if (!TryGetApolloniusConstants(plane, curve1, out array[0]) || !TryGetApolloniusConstants(plane, curve2, out array[1]))
                {
                    return OblaLio.Collections.EmptyList<ICurve>.Default;
                }
                // This row reads 2A - E/radius = 0, which forces E/(2A), the answer's radius, to
                // equal radius. The third row is never sign-flipped.
                array[2] = new double[]
				{
					0.0,
					0.0,
					0.0,
					1.0,
					-1.0 / radius
				};
                return Apollonius(plane, array, permutation);
            }
        }
        /// <summary>
        /// Each curve's five constants describe a(u²+v²) + bu + cv + d = 0 in plane parameters,
        /// with e = sqrt(b² + c² - 4ad). For a circle, e is twice the radius, for a point it is 0,
        /// and for a line it is the length of the normal (b, c). The answer circle uses the same
        /// five-value form, and tangency to each input is one linear equation in it.
        /// </summary>
        private static IList<ICurve> Apollonius(IPlane plane, double[][] constants, int permutation)
        {
            for (;;)
            {
                double[] array = new double[5];
                double[,] array2 = new double[5, 5];
                // The 3×5 system always has a null space of dimension two or more. Solutions are
                // taken from the right singular vectors whose singular value is zero.
                if (!SingularValueDecomposition.Compute(3, 5, GetMatrix(constants, permutation), array, array2))
                {
                    return OblaLio.Collections.EmptyList<ICurve>.Default;
                }
                List<double[]> list = new List<double[]>();
                for (int i = 0; i < array.Length; i++)
                {
                    if (Accuracy.EqualDoubles(array[i], 0.0))
                    {
                        double[] array3 = new double[5];
                        for (int j = 0; j < 5; j++)
                        {
                            array3[j] = array2[j, i];
                        }
                        list.Add(array3);
                    }
                }
                double[][] array4;
                // Exactly two null vectors are required. A one-parameter family of them is then
                // cut down by the quadratic consistency rule. With more than two, the result is
                // left empty.
                if (list.Count != 2 || !SolveTrigEqn(list, out array4))
                {
                    return OblaLio.Collections.EmptyList<ICurve>.Default;
                }
                List<ICurve> list2 = new List<ICurve>();
                foreach (double[] array5 in array4)
                {
                    list2.Add(GetCurve(plane, array5));
                }
                return list2;
            }
        }
        /// <summary>
        /// Row i is [2d, -b, -c, 2a, ±e]. Its dot product with an answer vector [A, B, C, D, E] is
        /// zero when the two curves are tangent.
        /// </summary>
        private static double[,] GetMatrix(double[][] constants, int permutation)
        {
            for (;;)
            {
                double[,] array = new double[3, 5];
                double num = 0.0;
                for (int i = 0; i < 3; i++)
                {
                    // Bits 0 and 1 of permutation flip the sign of e for the first and second
                    // input. Those signs choose inside or outside tangency. The third row is never
                    // flipped, so only values 0 to 3 give distinct results.
                    int num2 = 1;
                    if (i < 2 && (permutation & (int)Math.Pow(2.0, (double)i)) != 0)
                    {
                        num2 = -1;
                    }
                    array[i, 0] = 2.0 * constants[i][3];
                    array[i, 1] = -constants[i][1];
                    array[i, 2] = -constants[i][2];
                    array[i, 3] = 2.0 * constants[i][0];
                    array[i, 4] = constants[i][4] * (double)num2;
                    num += array[i, 0] * array[i, 0] + array[i, 1] * array[i, 1] + array[i, 2] * array[i, 2] + array[i, 3] * array[i, 3] + array[i, 4] * array[i, 4];
                }
                // Scaling the rows leaves the null space unchanged. After this step the matrix's
                // root-sum-of-squares is always 15, so the zero test on singular values does not
                // depend on input size.
                num = Math.Sqrt(num) / 15.0;
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        array[j, k] = array[j, k] / num;
                    }
                }
                return array;
            }
        }
        /// <summary>
        /// A null vector is x(t) = cos t·n0 + sin t·n1. It must satisfy E² - B² - C² + 4AD = 0, the
        /// rule e² = b² + c² - 4ad applied to the answer.
        /// </summary>
        private static bool SolveTrigEqn(IList<double[]> nullSpace, out double[][] solutions)
        {
            for (;;)
            {
                // These are the coefficients p0, p1, p2 of the quadratic form in (cos t, sin t).
                // With φ = 2t it becomes (p0 - p2)cos φ + p1 sin φ = -(p0 + p2).
                double[] array = new double[]
				{
					nullSpace[0][4] * nullSpace[0][4] - nullSpace[0][1] * nullSpace[0][1] - nullSpace[0][2] * nullSpace[0][2] + 4.0 * nullSpace[0][0] * nullSpace[0][3],
					2.0 * (nullSpace[0][4] * nullSpace[1][4] - nullSpace[0][1] * nullSpace[1][1] - nullSpace[0][2] * nullSpace[1][2]) + 4.0 * (nullSpace[0][0] * nullSpace[1][3] + nullSpace[1][0] * nullSpace[0][3]),
					nullSpace[1][4] * nullSpace[1][4] - nullSpace[1][1] * nullSpace[1][1] - nullSpace[1][2] * nullSpace[1][2] + 4.0 * nullSpace[1][0] * nullSpace[1][3]
				};
                double num = array[0] - array[2];
                double num2 = array[1];
                double num3 = array[0] + array[2];
                double num4 = Math.Sqrt(num * num + num2 * num2);
                // If p0 = p2 and p1 = 0, every t or no t satisfies the equation, so no discrete
                // solution is returned.
                if (Accuracy.EqualDoubles(num4, 0.0))
                {
                    return OblaLio.TryGetHelper.Failed<double[][]>(out solutions);
                }
                num /= num4;
                num2 /= num4;
                num3 /= num4;
                // A negative value means |p0 + p2| exceeds the amplitude and no angle exists. A
                // value of zero is the tangent case with one double root.
                double num5 = 1.0 - num3 * num3;
                if (num5 < -Accuracy.DoubleAccuracy)
                {
                    return OblaLio.TryGetHelper.Failed<double[][]>(out solutions);
                }
                double[] array2;
                if (Accuracy.EqualDoubles(num5, 0.0))
                {
                    array2 = new double[]
					{
						AngleHelper.ClampMin(Math.Atan2(-num2 * num3, -num * num3), 0.0)
					};
                }
                else
                {
                    num5 = Math.Sqrt(num5);
                    double num6 = num * num3;
                    double num7 = num * num5;
                    double num8 = num2 * num3;
                    double num9 = num2 * num5;
                    array2 = new double[]
					{
						AngleHelper.ClampMin(Math.Atan2(-num8 - num7, -num6 + num9), 0.0),
						AngleHelper.ClampMin(Math.Atan2(-num8 + num7, -num6 - num9), 0.0)
					};
                }
                solutions = new double[array2.Length][];
                for (int i = 0; i < array2.Length; i++)
                {
                    double[] array3 = new double[5];
                    for (int j = 0; j < 5; j++)
                    {
                        // Halving φ gives t. Since x(t) and -x(t) describe the same curve, the
                        // half-angle ambiguity loses no solutions.
                        array3[j] = Math.Cos(0.5 * array2[i]) * nullSpace[0][j] + Math.Sin(0.5 * array2[i]) * nullSpace[1][j];
                    }
                    solutions[i] = array3;
                }
                return true;
            }
        }
        /// <summary>
        /// A = 0 gives the line Bu + Cv + D = 0. Otherwise it gives a circle with centre (-B/2A,
        /// -C/2A) and radius E/2A.
        /// </summary>
        private static ICurve GetCurve(IPlane plane, double[] constants)
        {
            for (;;)
            {
                if (Accuracy.EqualDoubles(constants[0], 0.0))
                {
                    if (Accuracy.LengthIsZero(constants[1]))
                    {
                        return new Line(((IHasSurface)plane).Evaluate(new ParamUV(0.0, -constants[3] / constants[2])).Point, ((IHasFrame)plane).DirX);
                    }
                    if (Accuracy.LengthIsZero(constants[2]))
                    {
                        return new Line(((IHasSurface)plane).Evaluate(new ParamUV(-constants[3] / constants[1], 0.0)).Point, ((IHasFrame)plane).DirY);
                    }
                    Point3D point3D = ((IHasSurface)plane).Evaluate(new ParamUV(-constants[3] / constants[1], 0.0)).Point;
                    Point3D point3D2 = ((IHasSurface)plane).Evaluate(new ParamUV(0.0, -constants[3] / constants[2])).Point;
                    // Equal intercept points mean D = 0, so the line passes through the plane
                    // origin. The direction (C, -B) is then used instead.
                    if (point3D == point3D2)
                    {
                        return new Line(point3D, (constants[2] * ((IHasFrame)plane).DirX - constants[1] * ((IHasFrame)plane).DirY).Direction);
                    }
                    // The base point is the u-intercept when |B| > 1 and the v-intercept
                    // otherwise. For example, B = 2, C = 1, D = -4 uses (2, 0).
                    if (Math.Abs(constants[1]) > 1.0)
                    {
                        return new Line(point3D, (point3D2 - point3D).Direction);
                    }
                    return new Line(point3D2, (point3D2 - point3D).Direction);
                }
                else
                {
                    Point3D point3D3 = ((IHasSurface)plane).Evaluate(new ParamUV(-constants[1] / (2.0 * constants[0]), -constants[2] / (2.0 * constants[0]))).Point;
                    double num = constants[4] / (2.0 * constants[0]);
                    // A zero radius collapses the answer to its centre point.
                    if (Accuracy.LengthIsZero(num))
                    {
                        return new PointGeometryCurve(point3D3);
                    }
                    return new Circle(point3D3, ((IHasFrame)plane).DirZ, Math.Abs(num));
                }
            }
        }
        private static bool TryGetApolloniusConstants(IPlane plane, ICurve curve, out double[] constants)
        {
            for (;;)
            {
                constants = new double[5];
                ILine line = curve as ILine;
                if (line != null)
                {
                    double num = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)line).Origin).Param.U;
                    double num2 = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)line).Origin).Param.V;
                    double num3 = ((IHasSurface)plane).ProjectPoint(((IHasCurve)line).Evaluate(1.0).Point).Param.U;
                    double num4 = ((IHasSurface)plane).ProjectPoint(((IHasCurve)line).Evaluate(1.0).Point).Param.V;
                    // When the line starts at the plane origin, the point at parameter -1 is used
                    // as the first sample instead.
                    if (((IHasOrigin)line).Origin == ((IHasOrigin)plane).Origin)
                    {
                        num = ((IHasSurface)plane).ProjectPoint(((IHasCurve)line).Evaluate(-1.0).Point).Param.U;
                        num2 = ((IHasSurface)plane).ProjectPoint(((IHasCurve)line).Evaluate(-1.0).Point).Param.V;
                    }
                    constants[0] = 0.0;
                    // A line with constant u is stored as u - u0 = 0. Any other line is stored as
                    // bu + v + d = 0, where b is the negated slope.
                    if (Accuracy.EqualLengths(num3, num))
                    {
                        constants[1] = 1.0;
                        constants[2] = 0.0;
                        constants[3] = -num;
                    }
                    else
                    {
                        constants[1] = -(num4 - num2) / (num3 - num);
                        constants[2] = 1.0;
                        constants[3] = -(constants[1] * num + constants[2] * num2);
                    }
                    constants[4] = Math.Sqrt(constants[1] * constants[1] + constants[2] * constants[2] - 4.0 * constants[0] * constants[3]);
                    return true;
                }
                IPointCurve pointCurve = curve as IPointCurve;
                if (pointCurve != null)
                {
                    double num5 = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)pointCurve).Origin).Param.U;
                    double num6 = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)pointCurve).Origin).Param.V;
                    constants[0] = 1.0;
                    constants[1] = -2.0 * num5;
                    constants[2] = -2.0 * num6;
                    // For a point, d = u0² + v0², so b² + c² - 4ad = 0 and e is 0.
                    constants[3] = (constants[1] * constants[1] + constants[2] * constants[2]) / 4.0;
                    constants[4] = Math.Sqrt(constants[1] * constants[1] + constants[2] * constants[2] - 4.0 * constants[0] * constants[3]);
                    return true;
                }
                ICircle circle = curve as ICircle;
                if (circle != null)
                {
                    double num7 = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)circle).Origin).Param.U;
                    double num8 = ((IHasSurface)plane).ProjectPoint(((IHasOrigin)circle).Origin).Param.V;
                    constants[0] = 1.0;
                    constants[1] = -2.0 * num7;
                    constants[2] = -2.0 * num8;
                    // For a circle, d = u0² + v0² - r², which gives e = 2r. For example, r = 3
                    // gives e = 6.
                    constants[3] = -(((IHasRadius)circle).Radius * ((IHasRadius)circle).Radius) + (constants[1] * constants[1] + constants[2] * constants[2]) / 4.0;
                    constants[4] = Math.Sqrt(constants[1] * constants[1] + constants[2] * constants[2] - 4.0 * constants[0] * constants[3]);
                    return true;
                }
                break;
            }
            return false;
        }
    }
}

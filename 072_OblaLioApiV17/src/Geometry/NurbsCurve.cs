using System;
using System.Collections.Generic;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A NURBS curve (as V19's is written): a Curve whose subject is the program's spline, made
    /// through knot points and read back as its control points.
    /// </summary>
    public class NurbsCurve : Curve
    {
        internal NurbsCurve(OblaLio.Geometry.ISpline subject)
            : base(subject)
        {
        }

        private OblaLio.Geometry.ISpline Subject
        {
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static NurbsCurve Wrap(OblaLio.Geometry.ISpline subject)
        {
            return subject == null ? null : new NurbsCurve(subject);
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static OblaLio.Geometry.ISpline Unwrap(string argName, NurbsCurve wrapper)
        {
            return (OblaLio.Geometry.ISpline)Curve.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// A cubic curve through the knot points, with the given first derivatives at its ends (a
        /// null derivative leaves the end condition to the kernel).
        /// </summary>
        public static NurbsCurve CreateFromKnotPoints(bool periodic, IList<Point> points, Vector? startDerivative, Vector? endDerivative)
        {
            Argument.ObjectIsNotNull("points", points);
            return RemoteObject.Result<NurbsCurve>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Geometry.Vector? startDer = null;
                if (startDerivative != null)
                    startDer = Vector.Unwrap("startDerivative", startDerivative.Value);
                OblaLio.Geometry.Vector? endDer = null;
                if (endDerivative != null)
                    endDer = Vector.Unwrap("endDerivative", endDerivative.Value);
                OblaLio.Geometry.ISpline spline = OblaLio.Modeler.SplineCurve.InterpolateCubic(Point.Unwrap("points", points), startDer, endDer, periodic);
                if (spline == null)
                    throw new ArgumentException("The points do not define a curve.", "points");
                return Wrap(spline);
            });
        }

        /// <summary>
        /// A cubic curve through the knot points; the kernel chooses the end conditions.
        /// </summary>
        public static NurbsCurve CreateFromKnotPoints(bool periodic, IList<Point> points)
        {
            return CreateFromKnotPoints(periodic, points, null, null);
        }

        /// <summary>
        /// The control points of the curve, each with its weight (1 where the curve has no
        /// weights); an empty array when the kernel gives no B-spline data.
        /// </summary>
        public ControlPoint[] ControlPoints
        {
            get
            {
                return RemoteObject.Result<ControlPoint[]>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    OblaLio.Geometry.BSplineData data = Subject.GetBSplineData();
                    if (data == null || data.VertexArray == null)
                        return new ControlPoint[0];
                    double[] vertices = data.VertexArray;
                    double[] weights = data.WeightsArray;
                    int dimension = data.VertexDimension;
                    var controlPoints = new ControlPoint[vertices.Length / dimension];
                    for (int i = 0; i < controlPoints.Length; i++)
                    {
                        int j = i * dimension;
                        controlPoints[i] = new ControlPoint(Point.Create(vertices[j], vertices[j + 1], vertices[j + 2]), weights != null ? weights[i] : 1);
                    }
                    return controlPoints;
                });
            }
        }
    }
}

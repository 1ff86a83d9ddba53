/*
 * Builds residual constraints on 2D lines and circles for an iterative solver. A line is stored as
 * the coefficients of a*x + b*y + c = 0, and a circle as a center point and a radius, with every
 * number held in a ConstraintSolver.Parameter. Each constraint names the parameters it depends on
 * in Dependents. Its Get method writes a residual f that is zero when the constraint holds, the
 * partials of f into df from index di in the same order as Dependents, and a magnitude m built
 * from the terms of f. The two factory methods pick a constraint class from the runtime types of
 * the curves and return null for unsupported cases.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public static class CurveConstraintSolver
    {
        /// <summary>
        /// A Line gives PointOnLineConstraint and a Circle gives PointOnCircleConstraint. A null
        /// curve or any other Curve subclass gives null, so callers must check the result.
        /// </summary>
        public static ConstraintSolver.Constraint TryCreatePointOnCurveConstraint(Curve curve, UVPoint uvPoint)
        {
            Line lineToTest = curve as Line;
            if (lineToTest != null)
            {
                return new PointOnLineConstraint(lineToTest, uvPoint);
            }
            Circle circleToTest = curve as Circle;
            if (circleToTest != null)
            {
                return new PointOnCircleConstraint(circleToTest, uvPoint);
            }
            return null;
        }

        /// <summary>
        /// The order of a line and a circle does not matter, because the swap below turns a
        /// circle-then-line pair into line and circle2. Two lines give null, and so do coincident
        /// circles.
        /// </summary>
        public static ConstraintSolver.Constraint TryCreateTangentConstraint(Curve curve1, Curve curve2)
        {
            Line line = curve1 as Line;
            Line line2 = curve2 as Line;
            Circle circle = curve1 as Circle;
            Circle circle2 = curve2 as Circle;
            if (line2 != null && circle != null)
            {
                // Reached when curve1 is a circle and curve2 a line. The next test then returns
                // before the circle-circle branch can see circle2 aliased to circle.
                circle2 = circle;
                line = line2;
            }
            if (line != null && circle2 != null)
            {
                return new LineCircleTangentConstraint(line, circle2);
            }
            if (circle != null && circle2 != null)
            {
                // The radius and both center coordinates are each compared through
                // Accuracy.EqualLengths. Concentric circles with different radii still reach the
                // tangent constraint.
                if (Accuracy.EqualLengths(circle.R, circle2.R)
                    && Accuracy.EqualLengths(circle.X0, circle2.X0)
                    && Accuracy.EqualLengths(circle.Y0, circle2.Y0))
                {
                    // if the circles are coincident, don't try to do a tangent constraint
                    return null;
                }

                return new CircleCircleTangentConstraint(circle, circle2);
            }
            return null;
        }

        /// <summary>
        /// Base for Line and Circle. The factory methods dispatch on the concrete type rather than
        /// on Del.
        /// </summary>
        public abstract class Curve
        {
            // returns the gradient of the curve at px, py
            public abstract void Del(double px, double py, out double dx, out double dy);

            protected Curve()
            {
            }
        }

        public class Length
        {
            /// <summary>
            /// Constraints list this parameter in Dependents so that the solver can vary the
            /// length.
            /// </summary>
            public ConstraintSolver.Parameter d;

            public Length(double d)
            {
                this.d = new ConstraintSolver.Parameter(d);
            }
        }

        public class UVPoint
        {
            public ConstraintSolver.Parameter u;
            public ConstraintSolver.Parameter v;

            public UVPoint(double u, double v)
            {
                this.u = new ConstraintSolver.Parameter(u);
                this.v = new ConstraintSolver.Parameter(v);
            }

            /// <summary>
            /// Yields u and then v, the same order in which the constraints list a point's
            /// coordinates.
            /// </summary>
            public IEnumerable<ConstraintSolver.Parameter> GetParameters()
            {
                yield return u;
                yield return v;
            }
        }

        public class Circle : Curve
        {
            /// <summary>
            /// center.u and center.v are the x and y of the center, and radius.d is the radius.
            /// Constraints read and list these parameters directly.
            /// </summary>
            public UVPoint center;
            public Length radius;

            public Circle(double x0, double y0, double r)
            {
                center = new UVPoint(x0, y0);
                radius = new Length(r);
            }

            public override void Del(double px, double py, out double dx, out double dy)
            {
                // Gradient of (px - x0)^2 + (py - y0)^2. The radius term does not depend on px or
                // py, so it drops out.
                dx = 2 * (px - center.u.Value);
                dy = 2 * (py - center.v.Value);
            }

            public double X0 => center.u.Value;
            public double Y0 => center.v.Value;
            public double R => radius.d.Value;
        }

        public class Line : Curve
        {
            public ConstraintSolver.Parameter a;
            public ConstraintSolver.Parameter b;
            public ConstraintSolver.Parameter c;

            /// <summary>
            /// Builds a*x + b*y + c = 0 through (u1, v1) and (u2, v2), then scales it so that a^2 +
            /// b^2 = 1. The two points must differ, or both direction components are zero. Example:
            /// (0,0) and (2,1) give ax=2 and ay=1, so bb=1, aa=-0.5 and cc=0; dividing by r≈1.118
            /// gives a≈-0.447, b≈0.894 and c=0.
            /// </summary>
            public Line(double u1, double v1, double u2, double v2)
            {
                double ax = u2 - u1;
                double ay = v2 - v1;
                // fix the coefficient of the larger direction component to 1
                double aa;
                double bb;
                // Dividing by the larger-magnitude component keeps the other coefficient at most 1
                // in size. This avoids dividing by a tiny value for lines that are near vertical
                // or near horizontal.
                if (Math.Abs(ay) > Math.Abs(ax))
                {
                    aa = 1;
                    bb = -aa * ax / ay;
                }
                else
                {
                    bb = 1;
                    aa = -bb * ay / ax;
                }
                // Chosen so that the line passes through (u1, v1), since a*u1 + b*v1 + c = 0.
                double cc = -aa * u1 - bb * v1;
                // After dividing by r, c is the signed distance of the origin from the line.
                double r = Math.Sqrt(aa * aa + bb * bb);
                this.a = new ConstraintSolver.Parameter(aa / r);
                this.b = new ConstraintSolver.Parameter(bb / r);
                this.c = new ConstraintSolver.Parameter(cc / r);
            }

            public override void Del(double px, double py, out double dx, out double dy)
            {
                // The gradient of a*x + b*y + c is the constant normal (a, b), so px and py are
                // not used.
                dx = this.a.Value;
                dy = this.b.Value;
            }

            public double A => a.Value;
            public double B => b.Value;
            public double C => c.Value;
        }


        // constraints
        /// <summary>
        /// Ensures that a line's a and b parameters are normalized, 
        /// while it remains free to rotate, and its c parameter can double as the 
        /// distance from the origin
        /// </summary>
        public class LineNormalizationConstraint : ConstraintSolver.Constraint
        {
            // because a*x+b*y+c desires [a,b] to be normalized, we check to make sure a^2+b^2 == 1
            //      f = (a^2+b^2) - 1
            //      dfda = 2*a
            //      dfdb = 2*b

            private Line line;

            public LineNormalizationConstraint(Line line)
            {
                this.line = line;
            }

            /// <summary>
            /// Only a and b are listed, so this constraint leaves c free.
            /// </summary>
            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return line.a;
                yield return line.b;
            }

            /// <summary>
            /// m is the sum of the magnitudes of the terms of f (a^2, b^2 and 1). Example: a=0.6
            /// and b=0.8 give f=0, df=[1.2, 1.6] and m=2.
            /// </summary>
            public override void Get(out double f, int di, double[] df, out double m)
            {
                double a = line.a.Value;
                double b = line.b.Value;
                f = a * a + b * b - 1;
                df[di++] = 2 * a;
                df[di++] = 2 * b;
                m = a * a + b * b + 1;
            }
        }

        /// <summary>
        /// Constrains a variable to a constant value
        /// </summary>
        public class LengthConstraint : ConstraintSolver.ConstantConstraint
        {
            public LengthConstraint(ConstraintSolver.Parameter parameter)
                : base(parameter)
            {
            }
        }

        /// <summary>
        /// Keeps a line parallel or anti-parallel to its initial direction--this
        /// is wrt its a and b parameter values
        /// </summary>
        public class LineSlopeConstraint : ConstraintSolver.Constraint
        {
            private Line line;
            private double ap;
            private double bp;

            /// <summary>
            /// Captures the current a and b as the reference direction. Later changes to the line
            /// do not update ap and bp.
            /// </summary>
            public LineSlopeConstraint(Line line)
            {
                this.line = line;
                this.ap = line.A;
                this.bp = line.B;
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return line.a;
                yield return line.b;
            }

            public override void Get(out double f, int di, double[] df, out double m)
            {
                double a = line.a.Value;
                double b = line.b.Value;
                // Cross product of the current and reference normals. It is zero when (a, b) is
                // any multiple of (ap, bp), so reversing the direction is allowed and the length
                // is not constrained. Example: ap=0.6 and bp=0.8 with a=-0.6 and b=-0.8 give f =
                // -0.48 + 0.48 = 0.
                f = a * bp - b * ap;
                df[di++] = bp;
                df[di++] = -ap;
                m = Math.Abs(a * bp) + Math.Abs(b * ap);
            }
        }


        /// <summary>
        /// Ensures that a given point lies on a line whose parameters are held constant
        /// </summary>
        public class PointOnConstantLineConstraint : ConstraintSolver.Constraint
        {
            // must be coincident, oh and the line must be normalized
            private Line line;
            private UVPoint point;

            public PointOnConstantLineConstraint(Line line, UVPoint point)
            {
                this.line = line;
                this.point = point;
            }

            /// <summary>
            /// Only the point's coordinates are listed, so the solver can move the point but never
            /// the line.
            /// </summary>
            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return point.u;
                yield return point.v;
            }

            public override void Get(out double f, int di, double[] df, out double m)
            {
                // aka l(px, py) = a*px + b*py + c
                double pu = point.u.Value;
                double pv = point.v.Value;
                double la = line.A;
                double lb = line.B;
                double lc = line.C;
                f = la * pu + lb * pv + lc;  // error
                // The partials with respect to u and v are the line's a and b. When a^2 + b^2 = 1,
                // f is the signed distance from the point to the line.
                df[di++] = la;
                df[di++] = lb;
                m = Math.Abs(la * pu) + Math.Abs(lb * pv) + Math.Abs(lc);
            }
        }

        /// <summary>
        /// Ensures that a given point lies on a line
        /// </summary>
        public class PointOnLineConstraint : ConstraintSolver.Constraint
        {
            // must be coincident, oh and the line must be normalized
            private Line line;
            private UVPoint point;

            public PointOnLineConstraint(Line line, UVPoint point)
            {
                this.line = line;
                this.point = point;
            }

            /// <summary>
            /// Unlike PointOnConstantLineConstraint, all five parameters are free here, and the
            /// derivative slots in Get follow this order.
            /// </summary>
            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return line.a;
                yield return line.b;
                yield return line.c;
                yield return point.u;
                yield return point.v;
            }

            public override void Get(out double f, int di, double[] df, out double m)
            {
                // aka l(px, py) = a*px + b*py + c
                double la = line.a.Value;
                double lb = line.b.Value;
                double lc = line.c.Value;
                double pu = point.u.Value;
                double pv = point.v.Value;
                f = la * pu + lb * pv + lc;  // error
                // Partials of a*u + b*v + c: u for a, v for b, 1 for c, a for u and b for v.
                // Example: the line a=0, b=1, c=-2 (y=2) and the point (5, 3) give f=1 and df=[5,
                // 3, 1, 0, 1].
                df[di++] = pu;
                df[di++] = pv;
                df[di++] = 1.0;
                df[di++] = la;
                df[di++] = lb;
                m = Math.Abs(la * pu) + Math.Abs(lb * pv) + Math.Abs(lc);
            }
        }

        /// <summary>
        /// Ensures that a given point lies on a circle
        /// </summary>
        public class PointOnCircleConstraint : ConstraintSolver.Constraint
        {
            private Circle circle;
            private UVPoint point;

            public PointOnCircleConstraint(Circle circle, UVPoint point)
            {
                this.circle = circle;
                this.point = point;
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return circle.center.u;
                yield return circle.center.v;
                yield return circle.radius.d;
                yield return point.u;
                yield return point.v;
            }

            public override void Get(out double f, int di, double[] df, out double m)
            {
                // aka d(px, py) = (px - cx)^2 + (py - cy)^2 - r^2
                double cx = circle.center.u.Value;
                double cy = circle.center.v.Value;
                double r = circle.radius.d.Value;
                double px = point.u.Value;
                double py = point.v.Value;
                f = (px - cx) * (px - cx) + (py - cy) * (py - cy) - r * r;
                // Partials in Dependents order: center x, center y, radius, point x, point y.
                // Example: center (0,0) with r=5 and the point (3,4) give f = 9 + 16 - 25 = 0.
                df[di++] = -2 * (px - cx);
                df[di++] = -2 * (py - cy);
                df[di++] = -2 * r;
                df[di++] = 2 * (px - cx);
                df[di++] = 2 * (py - cy);
                // m adds the magnitudes of the squared distance and r^2 instead of subtracting
                // them.
                m = (px - cx) * (px - cx) + (py - cy) * (py - cy) + r * r;
            }
        }

        /// <summary>
        /// Ensures that two circles are tangent, based entirely upon their relative
        /// positions and radii measurements. It doesn't know whether they are tangent
        /// internally or externally, they just need to be tangent.
        /// </summary>
        public class CircleCircleTangentConstraint : ConstraintSolver.Constraint
        {
            private Circle circle1;
            private Circle circle2;

            // the error contributed is
            // f = ((x1 - x2)^2 + (y1 - y2)^2) - (sign1 * r1 + sign2 * r2)^2
            // the signs are picked from the initial geometry so that the error is the smallest
            private int sign1;
            private int sign2;

            public CircleCircleTangentConstraint(Circle circle1, Circle circle2)
            {
                // The signs are chosen once from the starting geometry and then stay fixed, so the
                // solver keeps the same kind of tangency, internal or external, throughout.
                GetSigns(circle1, circle2, out sign1, out sign2);
                this.circle1 = circle1;
                this.circle2 = circle2;
            }

            /// <summary>
            /// The larger circle keeps +1. The other takes +1 for external tangency (distance r1 +
            /// r2) or -1 for internal tangency (distance |r1 - r2|), whichever residual is smaller
            /// in magnitude, and ties go to -1. Example: circle1 at (0,0) with r=1 and circle2 at
            /// (3,0) with r=2 give external 0 and internal 8, so sign1=1. With circle2 at (1,0),
            /// external is -8 and internal is 0, so sign1=-1.
            /// </summary>
            public static void GetSigns(Circle circle1, Circle circle2, out int sign1, out int sign2)
            {
                double x1 = circle1.X0;
                double y1 = circle1.Y0;
                double r1 = circle1.R;
                double x2 = circle2.X0;
                double y2 = circle2.Y0;
                double r2 = circle2.R;
                double dx = x1 - x2;
                double dy = y1 - y2;
                double rr = r1 + r2;
                // Only a radius larger by more than Accuracy.DoubleAccuracy takes this branch.
                // Equal or nearly equal radii fall to the else branch, where circle1 keeps +1.
                if (r2 > r1 + Accuracy.DoubleAccuracy)
                {
                    double rm = r2 - r1;
                    double externalResidual = dx * dx + dy * dy - rr * rr;
                    double internalResidual = dx * dx + dy * dy - rm * rm;
                    sign2 = 1;
                    sign1 = (Math.Abs(externalResidual) < Math.Abs(internalResidual) ? 1 : -1);
                }
                else
                {
                    double rm = r1 - r2;
                    double externalResidual = dx * dx + dy * dy - rr * rr;
                    double internalResidual = dx * dx + dy * dy - rm * rm;
                    sign1 = 1;
                    sign2 = (Math.Abs(externalResidual) < Math.Abs(internalResidual) ? 1 : -1);
                }
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return circle1.center.u;
                yield return circle1.center.v;
                yield return circle1.radius.d;
                yield return circle2.center.u;
                yield return circle2.center.v;
                yield return circle2.radius.d;
            }

            public override void Get(out double f, int di, double[] df, out double m)
            {
                // (x1 - x2)^2 + (y1 - y2)^2 == (sign1 * r1 + sign2 * r2)^2
                double x1 = circle1.center.u.Value;
                double y1 = circle1.center.v.Value;
                double r1 = circle1.radius.d.Value;
                double x2 = circle2.center.u.Value;
                double y2 = circle2.center.v.Value;
                double r2 = circle2.radius.d.Value;
                double dx = x1 - x2;
                double dy = y1 - y2;
                double rr = sign1 * r1 + sign2 * r2;

                f = dx * dx + dy * dy - rr * rr;
                // Partials in Dependents order: x1, y1, r1, x2, y2, r2. Through rr, the chain rule
                // multiplies each radius partial by that circle's fixed sign.
                df[di++] = 2 * dx;
                df[di++] = 2 * dy;
                df[di++] = -2 * rr * sign1;
                df[di++] = -2 * dx;
                df[di++] = -2 * dy;
                df[di++] = -2 * rr * sign2;
                m = dx * dx + dy * dy + rr * rr;
            }
        }

        /// <summary>
        /// Requires the distance from the circle's center to the line to equal the radius, in the
        /// squared form (a^2 + b^2) r^2 - (a h + b k + c)^2. This form needs no square root and
        /// holds whether or not the line is normalized.
        /// </summary>
        public class LineCircleTangentConstraint : ConstraintSolver.Constraint
        {
            private Line line;
            private Circle circle;

            public LineCircleTangentConstraint(Line line, Circle circle)
            {
                this.line = line;
                this.circle = circle;
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return circle.center.u;
                yield return circle.center.v;
                yield return circle.radius.d;
                yield return line.a;
                yield return line.b;
                yield return line.c;
            }

            public override void Get(out double f, int di, double[] df, out double m)
            {
                double h = circle.center.u.Value;
                double k = circle.center.v.Value;
                double r = circle.radius.d.Value;
                double a = line.a.Value;
                double b = line.b.Value;
                double c = line.c.Value;
                // This is the expanded form of (a^2 + b^2) r^2 - (a h + b k + c)^2. Example: the
                // line y=0 (a=0, b=1, c=0) and a circle centered at (0, 2) with r=2 give f = 4 - 4
                // = 0.
                f = (a * a + b * b) * r * r - b * b * k * k - a * a * h * h - c * c - 2 * (a * b * h * k + b * c * k + a * c * h);
                // Partials in Dependents order: h, k, r, a, b, c. Each one except r is -2 (a h + b
                // k + c) times the partial of (a h + b k + c); a and b also gain 2 r^2 times
                // themselves.
                df[di++] = 2 * (-a * a * h - a * b * k - a * c);
                df[di++] = 2 * (-b * b * k - a * b * h - b * c);
                df[di++] = 2 * r * (a * a + b * b);
                df[di++] = 2 * (r * r * a - a * h * h - b * h * k - c * h);
                df[di++] = 2 * (r * r * b - a * h * k - b * k * k - c * k);
                df[di++] = 2 * (-c - b * k - a * h);
                // m sums the magnitudes of every expanded term of f, using the absolute values of
                // the cross terms.
                m = (a * a + b * b) * r * r + b * b * k * k + a * a * h * h + c * c +
                    2 * (Math.Abs(a * b * h * k) + Math.Abs(b * c * k) + Math.Abs(a * c * h));
            }
        }
    }



}

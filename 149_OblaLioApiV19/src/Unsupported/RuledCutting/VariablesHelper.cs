/*
 * Small shared utilities: a long-segment builder for lines, a generic swap, and a mutable 2D
 * coordinate type that converts from model points by dropping Z.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using System;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    public static class CurveSegmentHelper
    {
        private static readonly Interval bigInterval = Interval.Create(-1000.0, 1000.0);

        /// <summary>
        /// Trims the line to parameters from −1000 to 1000, using one shared interval for every
        /// call.
        /// </summary>
        public static CurveSegment CreateLongSegment(Line line)
        {
            return CurveSegment.Create(line, bigInterval);
        }
    }

    public static class VariablesHelper
    {
        public static void Swap<T>(ref T a, ref T b)
        {
            var aux = a;
            a = b;
            b = aux;
        }
    }

    /// <summary>
    /// A reference type with public fields, so references share state unless a copy is made through
    /// the copy constructor. The arithmetic operators return new instances.
    /// </summary>
    public class Double2
    {
        public double X;
        public double Y;

        public Double2(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Double2(Double2 p)
        {
            X = p.X;
            Y = p.Y;
        }

        public Double2(Point p)
        {
            X = p.X;
            Y = p.Y;
        }

        public static implicit operator Double2(Point p)
        {
            return new Double2(p.X, p.Y);
        }

        public static Double2 operator +(Double2 p1, Double2 p2)
        {
            return new Double2(p1.X + p2.X, p1.Y + p2.Y);
        }

        public static Double2 operator -(Double2 p1, Double2 p2)
        {
            return new Double2(p1.X - p2.X, p1.Y - p2.Y);
        }

        public static Double2 operator *(Double2 p, double k)
        {
            return new Double2(p.X * k, p.Y * k);
        }

        public static Double2 operator *(double k, Double2 p)
        {
            return new Double2(p.X * k, p.Y * k);
        }

        public static Double2 operator /(Double2 p, double k)
        {
            return new Double2(p.X / k, p.Y / k);
        }

        public static bool Equal(Double2 p1, Double2 p2)
        {
            // Compares each coordinate with a fixed absolute tolerance of 1e-9, while == still
            // compares references.
            return Math.Abs(p1.X - p2.X) < 1e-9 && Math.Abs(p1.Y - p2.Y) < 1e-9;
        }

        public double Magnitude()
        {
            return Math.Sqrt(X * X + Y * Y);
        }

        public Double2()
        {
            X = Y = -1e+9;
        }

        public Point ToPoint()
        {
            // Converts back to a model point on the Z = 0 plane.
            return Point.Create(X, Y, 0);
        }
    }
}

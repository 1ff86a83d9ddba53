using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using Facet = OblaLio.Collections.Quadruple<OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D, OblaLio.Geometry.Direction>;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fits a plane, a cylinder or a sphere to the facets of a picked mesh region, so that a support can be put on a
    /// mesh as on a face of that kind. Positions are taken in the mesh's master-transformed space, as the region's
    /// bounds and facet centre are. A fit is accepted when every vertex lies on the surface within a small part of
    /// the region's size (planes) or of the radius (cylinders and spheres); otherwise there is no fit (null).
    /// </summary>
    public class FitMeshPoint : IFitMeshPoint
    {
        /// <summary>The share of the region's size a vertex may lie off a fitted plane.</summary>
        const double PlaneTolerance = 1e-3;

        /// <summary>The share of the radius a vertex may lie off a fitted cylinder or sphere.</summary>
        const double RadiusTolerance = 1e-2;

        /// <summary>The largest cosine between a facet normal and a cylinder's axis (the normals are radial).</summary>
        const double AxisTolerance = 5e-2;

        public static readonly FitMeshPoint Instance = new FitMeshPoint();

        FitMeshPoint()
        {
        }

        /// <summary>A plane is tried first; a region that is not planar is tried as a cylinder.</summary>
        public bool TryFitPlaneOrCylinder(IMeshPoint meshPoint, out IPlane plane, out ICylinder cylinder)
        {
            cylinder = null;
            plane = FitPlane(meshPoint);
            if (plane == null)
                cylinder = FitCylinder(meshPoint);
            return plane != null || cylinder != null;
        }

        public IPlane FitPlane(IMeshPoint meshPoint)
        {
            if (!TryGetFacets(meshPoint, out var facets, out var points, out var size))
                return null;

            // The normal is the area-weighted mean of the facet normals, the origin the mean of the vertices.
            double nx = 0, ny = 0, nz = 0;
            foreach (var facet in facets)
            {
                double area = Area(facet);
                nx += area * facet.Fourth.X;
                ny += area * facet.Fourth.Y;
                nz += area * facet.Fourth.Z;
            }

            var normal = new Direction(nx, ny, nz);
            if (normal.IsZero)
                return null;

            Point3D origin = Mean(points);
            foreach (var p in points)
            {
                if (Math.Abs(Vector.Dot(p - origin, normal)) > PlaneTolerance * size)
                    return null;
            }

            return new Plane(origin, normal);
        }

        public ICylinder FitCylinder(IMeshPoint meshPoint)
        {
            if (!TryGetFacets(meshPoint, out var facets, out var points, out _))
                return null;

            // The axis is the direction the facet normals are most nearly perpendicular to: the eigenvector of the
            // smallest eigenvalue of the area-weighted sum of n n^T.
            var m = new double[3, 3];
            foreach (var facet in facets)
            {
                double area = Area(facet);
                var n = new[] { facet.Fourth.X, facet.Fourth.Y, facet.Fourth.Z };
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++)
                        m[i, j] += area * n[i] * n[j];
            }

            var axisVector = SmallestEigenvector(m);
            var axis = new Direction(axisVector[0], axisVector[1], axisVector[2]);
            if (axis.IsZero)
                return null;

            foreach (var facet in facets)
            {
                if (Math.Abs(facet.Fourth * axis) > AxisTolerance)
                    return null;
            }

            // A circle through the vertices seen along the axis (least squares on x^2 + y^2 + D x + E y + F = 0).
            Point3D origin = Mean(points);
            Direction u = axis.ArbitraryPerpendicular;
            Direction v = Direction.Cross(axis, u);
            var a = new double[3, 3];
            var b = new double[3];
            var coords = new List<double[]>(points.Count);
            foreach (var p in points)
            {
                Vector d = p - origin;
                double x = Vector.Dot(d, u), y = Vector.Dot(d, v);
                coords.Add(new[] { x, y });
                var row = new[] { x, y, 1.0 };
                double rhs = -(x * x + y * y);
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                        a[i, j] += row[i] * row[j];
                    b[i] += row[i] * rhs;
                }
            }

            if (!Solve(a, b, out var s))
                return null;

            double cx = -s[0] / 2, cy = -s[1] / 2;
            double r2 = cx * cx + cy * cy - s[2];
            if (r2 <= 0)
                return null;

            double radius = Math.Sqrt(r2);
            foreach (var c in coords)
            {
                double dx = c[0] - cx, dy = c[1] - cy;
                if (Math.Abs(Math.Sqrt(dx * dx + dy * dy) - radius) > RadiusTolerance * radius)
                    return null;
            }

            return new Cylinder(origin + cx * u + cy * v, axis, radius);
        }

        public ISphere FitSphere(IMeshPoint meshPoint)
        {
            if (!TryGetFacets(meshPoint, out _, out var points, out _))
                return null;

            // Least squares on x^2 + y^2 + z^2 + D x + E y + F z + G = 0, about the mean of the vertices. A flat region
            // leaves the system singular: no sphere.
            Point3D origin = Mean(points);
            var a = new double[4, 4];
            var b = new double[4];
            foreach (var p in points)
            {
                Vector d = p - origin;
                var row = new[] { d.X, d.Y, d.Z, 1.0 };
                double rhs = -(d.X * d.X + d.Y * d.Y + d.Z * d.Z);
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                        a[i, j] += row[i] * row[j];
                    b[i] += row[i] * rhs;
                }
            }

            if (!Solve(a, b, out var s))
                return null;

            double cx = -s[0] / 2, cy = -s[1] / 2, cz = -s[2] / 2;
            double r2 = cx * cx + cy * cy + cz * cz - s[3];
            if (r2 <= 0)
                return null;

            double radius = Math.Sqrt(r2);
            var center = new Point3D(origin.X + cx, origin.Y + cy, origin.Z + cz);
            foreach (var p in points)
            {
                if (Math.Abs((p - center).Magnitude - radius) > RadiusTolerance * radius)
                    return null;
            }

            return new Sphere(center, radius);
        }

        /// <summary>
        /// The region's facets and their vertices, and the diagonal of the vertices' bounds; false for a region with
        /// no facet.
        /// </summary>
        static bool TryGetFacets(IMeshPoint meshPoint, out List<Facet> facets, out List<Point3D> points, out double size)
        {
            facets = new List<Facet>();
            points = new List<Point3D>();
            size = 0;
            if (meshPoint == null)
                return false;

            foreach (var facet in meshPoint.WalkFacets(true))
            {
                facets.Add(facet);
                points.Add(facet.First);
                points.Add(facet.Second);
                points.Add(facet.Third);
            }

            if (facets.Count == 0)
                return false;

            double minX = double.MaxValue, minY = double.MaxValue, minZ = double.MaxValue;
            double maxX = double.MinValue, maxY = double.MinValue, maxZ = double.MinValue;
            foreach (var p in points)
            {
                minX = Math.Min(minX, p.X); minY = Math.Min(minY, p.Y); minZ = Math.Min(minZ, p.Z);
                maxX = Math.Max(maxX, p.X); maxY = Math.Max(maxY, p.Y); maxZ = Math.Max(maxZ, p.Z);
            }

            size = Math.Sqrt((maxX - minX) * (maxX - minX) + (maxY - minY) * (maxY - minY) + (maxZ - minZ) * (maxZ - minZ));
            return size > 0;
        }

        static double Area(Facet facet)
        {
            return Vector.Cross(facet.Second - facet.First, facet.Third - facet.First).Magnitude / 2;
        }

        static Point3D Mean(List<Point3D> points)
        {
            double x = 0, y = 0, z = 0;
            foreach (var p in points)
            {
                x += p.X;
                y += p.Y;
                z += p.Z;
            }

            return new Point3D(x / points.Count, y / points.Count, z / points.Count);
        }

        /// <summary>The unit eigenvector of the smallest eigenvalue of a symmetric 3x3 matrix (Jacobi rotations).</summary>
        static double[] SmallestEigenvector(double[,] matrix)
        {
            var a = (double[,])matrix.Clone();
            var v = new double[3, 3] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
            for (int sweep = 0; sweep < 50; sweep++)
            {
                double off = Math.Abs(a[0, 1]) + Math.Abs(a[0, 2]) + Math.Abs(a[1, 2]);
                if (off < 1e-15)
                    break;

                for (int p = 0; p < 2; p++)
                {
                    for (int q = p + 1; q < 3; q++)
                    {
                        if (a[p, q] == 0)
                            continue;

                        double theta = (a[q, q] - a[p, p]) / (2 * a[p, q]);
                        double t = Math.Sign(theta == 0 ? 1 : theta) / (Math.Abs(theta) + Math.Sqrt(theta * theta + 1));
                        double c = 1 / Math.Sqrt(t * t + 1), s = t * c;
                        for (int k = 0; k < 3; k++)
                        {
                            double akp = a[k, p], akq = a[k, q];
                            a[k, p] = c * akp - s * akq;
                            a[k, q] = s * akp + c * akq;
                        }

                        for (int k = 0; k < 3; k++)
                        {
                            double apk = a[p, k], aqk = a[q, k];
                            a[p, k] = c * apk - s * aqk;
                            a[q, k] = s * apk + c * aqk;
                        }

                        for (int k = 0; k < 3; k++)
                        {
                            double vkp = v[k, p], vkq = v[k, q];
                            v[k, p] = c * vkp - s * vkq;
                            v[k, q] = s * vkp + c * vkq;
                        }
                    }
                }
            }

            int smallest = 0;
            for (int i = 1; i < 3; i++)
            {
                if (a[i, i] < a[smallest, smallest])
                    smallest = i;
            }

            return new[] { v[0, smallest], v[1, smallest], v[2, smallest] };
        }

        /// <summary>Solves a x = b by Gaussian elimination with partial pivoting; false when a is singular.</summary>
        static bool Solve(double[,] a, double[] b, out double[] x)
        {
            int n = b.Length;
            a = (double[,])a.Clone();
            b = (double[])b.Clone();
            x = new double[n];
            double scale = 0;
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    scale = Math.Max(scale, Math.Abs(a[i, j]));
            if (scale == 0)
                return false;

            for (int col = 0; col < n; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < n; row++)
                {
                    if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col]))
                        pivot = row;
                }

                if (Math.Abs(a[pivot, col]) < 1e-12 * scale)
                    return false;

                if (pivot != col)
                {
                    for (int j = 0; j < n; j++)
                    {
                        double tmp = a[col, j];
                        a[col, j] = a[pivot, j];
                        a[pivot, j] = tmp;
                    }

                    double tb = b[col];
                    b[col] = b[pivot];
                    b[pivot] = tb;
                }

                for (int row = col + 1; row < n; row++)
                {
                    double f = a[row, col] / a[col, col];
                    for (int j = col; j < n; j++)
                        a[row, j] -= f * a[col, j];
                    b[row] -= f * b[col];
                }
            }

            for (int row = n - 1; row >= 0; row--)
            {
                double sum = b[row];
                for (int j = row + 1; j < n; j++)
                    sum -= a[row, j] * x[j];
                x[row] = sum / a[row, row];
            }

            return true;
        }
    }
}

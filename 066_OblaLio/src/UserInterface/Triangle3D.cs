/*
 * Holds a triangle's three corners as nine plain coordinates and tests where a ray's line crosses
 * it. Both intersection methods build the two edge vectors from p0 and get two edge parameters, u
 * and v, from cross and dot products. GetPoint then turns u and v back into a 3D point. The two
 * methods differ only in how they reject a near-parallel ray. hitPoint is written only when the
 * method returns true.
 */
using OblaLio.Geometry;
using System;

namespace OblaLio.UserInterface
{
    // Треугольник для определения пересечения луча с ним.
    public struct Triangle3D
    {
        /// <summary>
        /// Only the coordinates are stored, so the struct holds no reference to the points it was
        /// built from.
        /// </summary>
        private readonly double x0;
        private readonly double y0;
        private readonly double z0;

        private readonly double x1;
        private readonly double y1;
        private readonly double z1;

        private readonly double x2;
        private readonly double y2;
        private readonly double z2;

        // Конструктор
        public Triangle3D(Point3D p0, Point3D p1, Point3D p2)
        {
            this.x0 = p0.X;
            this.y0 = p0.Y;
            this.z0 = p0.Z;

            this.x1 = p1.X;
            this.y1 = p1.Y;
            this.z1 = p1.Z;

            this.x2 = p2.X;
            this.y2 = p2.Y;
            this.z2 = p2.Z;
        }

        // Конструктор по текстурированной точке
        public Triangle3D(Point3DTextured p0, Point3DTextured p1, Point3DTextured p2)
        {
            // Only X, Y and Z are read; any texture data of the textured points is dropped.
            this.x0 = p0.X;
            this.y0 = p0.Y;
            this.z0 = p0.Z;

            this.x1 = p1.X;
            this.y1 = p1.Y;
            this.z1 = p1.Z;

            this.x2 = p2.X;
            this.y2 = p2.Y;
            this.z2 = p2.Z;
        }

        // Вектора
        public Vector GetVectorP0P1() => new Vector(x1 - x0, y1 - y0, z1 - z0);
        /// <summary>
        /// P0Px points from p0 to the given point and PxP0 points the other way; Intersect picks
        /// one by the sign of the determinant.
        /// </summary>
        public Vector GetVectorP0P2() => new Vector(x2 - x0, y2 - y0, z2 - z0);
        public Vector GetVectorP0Px(ref Point3D x) => new Vector(x.X - this.x0, x.Y - this.y0, x.Z - this.z0);
        public Vector GetVectorPxP0(ref Point3D x) => new Vector(this.x0 - x.X, this.y0 - x.Y, this.z0 - x.Z);

        // Операция нахождения точки по параметрам u, v
        public Point3D GetPoint(double u, double v) => new Point3D(x0 + u * (x1 - x0) + v * (x2 - x0), y0 + u * (y1 - y0) + v * (y2 - y0), z0 + u * (z1 - z0) + v * (z2 - z0));

        // Операция нахождения пересечения луча с треугольником
        public Boolean Intersect(ILine ray, ref Point3D hitPoint)
        {
            Point3D origin = ray.Origin;
            Direction dir = ray.Direction;
            Vector p0p1 = GetVectorP0P1();
            Vector p0p2 = GetVectorP0P2();
            // a, the dot of edge p0p1 with dir crossed with p0p2, is the system's determinant; it
            // is zero when the ray lies parallel to the triangle's plane.
            Vector n = Vector.Cross(dir, p0p2);
            double a = Vector.Dot(p0p1, n);
            // A determinant within Accuracy's zero tolerance counts as a miss.
            if (Accuracy.LengthIsZero(a))
            {
                return false;
            }
            Vector s = new Vector();
            // When a is negative, the origin vector and a are both negated, so the range tests
            // below can compare against a positive a without dividing.
            if (a > 0.0)
            {
                s = GetVectorP0Px(ref origin);
            }
            else
            {
                s = GetVectorPxP0(ref origin);
                a = -a;
            }
            double u = Vector.Dot(s, n);
            // u is still scaled by a, so a value from 0 to a means a weight from 0 to 1.
            if ((u < 0.0) || (u > a))
            {
                return false;
            }
            Vector t = Vector.Cross(s, p0p1);
            double v = Vector.Dot(dir, t);
            // For example, with a = 2, u = 1 and v = 1.5, u + v = 3.5 exceeds 2, so the point lies
            // past the third edge and counts as a miss.
            if ((v < 0.0) || (u + v > a))
            {
                return false;
            }
            // Division happens only after a hit; a = 2, u = 0.5 and v = 1 give u = 0.25 and v =
            // 0.5.
            u /= a;
            v /= a;
            hitPoint = GetPoint(u, v);
            return true;
        }

        // Операция нахождения пересечения луча с треугольником
        public Boolean Intersect2(ILine ray, ref Point3D hitPoint)
        {
            Point3D origin = ray.Origin;
            Direction dir = ray.Direction;
            Vector p0p1 = GetVectorP0P1();
            Vector p0p2 = GetVectorP0P2();
            Vector n = Vector.Cross(dir, p0p2);
            double a = Vector.Dot(p0p1, n);
            // Only an exact zero is rejected here, so nearly parallel rays still go through the
            // range tests.
            if (a == 0.0)
            {
                return false;
            }
            Vector s = new Vector();
            if (a > 0.0)
            {
                s = GetVectorP0Px(ref origin);
            }
            else
            {
                s = GetVectorPxP0(ref origin);
                a = -a;
            }
            double u = Vector.Dot(s, n);
            if ((u < 0.0) || (u > a))
            {
                return false;
            }
            Vector t = Vector.Cross(s, p0p1);
            double v = Vector.Dot(dir, t);
            if ((v < 0.0) || (u + v > a))
            {
                return false;
            }
            u /= a;
            v /= a;
            hitPoint = GetPoint(u, v);
            return true;
        }


    };
}

/*
 * Turns cursor drags into a rotation, exposed as Angle and Direction. OnBegin centers a virtual
 * sphere on the cursor and records the starting point on it. Each OnMove maps the cursor onto the
 * sphere, builds a quaternion from the start and current points, combines it with the rotation
 * saved at the last re-centering, and converts the result to an angle and axis. OnBegin must run
 * before OnMove because it sets the sphere's size and center.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class ArcBall
    {
        double width;
        double height;
        Quaternion downQuat;
        Quaternion nowQuat;
        Vector downPt;
        Vector currentPt;
        internal double CenterX;
        internal double CenterY;

        internal double Angle;
        internal Direction Direction;

        void Reset()
        {
            width = 1;
            height = 1;
            downQuat = Quaternion.Identity;
            nowQuat = Quaternion.Identity;
        }

        /// <summary>
        /// Scales the offset from the center by the radius and flips y so that up is positive.
        /// Points inside the unit circle get the z that puts them on the unit sphere, and points
        /// outside are pulled onto the rim with z 0. For example, with width 100 and the cursor 60
        /// right of center, the point is (0.6, 0, 0.8).
        /// </summary>
        Vector ScreenToVector(double cursorX, double cursorY)
        {
            double x = (cursorX - CenterX) / width;
            double y = (CenterY - cursorY) / height;
            double z = 0;
            double mag = x * x + y * y;
            if (mag > 1)
            {
                mag = 1.0 / Math.Sqrt(mag);
                x *= mag;
                y *= mag;
            }
            else
                z = Math.Sqrt(1 - mag);
            return new Vector(x, y, z);
        }

        struct Quaternion
        {
            public double w, x, y, z;

            internal Quaternion(double x, double y, double z, double w)
            {
                this.w = w;
                this.x = x;
                this.y = y;
                this.z = z;
            }

            /// <summary>
            /// Computes the Hamilton product with the right operand first, so downQuat * delta
            /// applies delta after downQuat.
            /// </summary>
            public static Quaternion operator *(Quaternion b, Quaternion a)
            {
                Quaternion r = new Quaternion();
                r.w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z;
                r.x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y;
                r.y = a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z;
                r.z = a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x;
                return r;
            }

            internal static Quaternion Identity
            {
                get { return new Quaternion(0, 0, 0, 1); }
            }
        }

        internal ArcBall()
        {
            Reset();
        }

        internal void OnBegin(double cursorX, double cursorY)
        {
            Reset();
            // Width and height are equal, so the sphere stays circular, and a larger SpinSpeed
            // shrinks it, giving more rotation per pixel.
            height = width = ViewRotationHandler.ArcBallDiameter / ViewRotationHandler.SpinSpeed;
            CenterX = cursorX;
            CenterY = cursorY;
            downQuat = nowQuat;
            downPt = ScreenToVector(cursorX, cursorY);
        }

        internal void OnMove(int cursorX, int cursorY)
        {
            // re-center arcball, if the point is near the edge
            if (Math.Abs(CenterX - cursorX) > width * 0.75 || Math.Abs(CenterY - cursorY) > height * 0.75)
            {
                // Past three quarters of the radius, the current rotation becomes the new base, so
                // motion keeps rotating instead of stalling at the rim.
                CenterX = cursorX;
                CenterY = cursorY;
                downQuat = nowQuat;
                downPt = ScreenToVector(cursorX, cursorY);
            }

            currentPt = ScreenToVector(cursorX, cursorY);

            // Quaternions 
            double dotProduct = Vector.Dot(downPt, currentPt);
            Vector crossProduct = Vector.Cross(downPt, currentPt);
            // Both points are unit vectors, so w is the cosine of the angle between them and the
            // cross product is the axis scaled by its sine.
            Quaternion delta = new Quaternion(crossProduct.X, crossProduct.Y, crossProduct.Z, dotProduct);
            nowQuat = downQuat * delta;

            // Covert back to axis angle representation
            if (AngleHelper.TryAcos(nowQuat.w, out Angle))
            {
                // A quaternion holds half the rotation angle, so the angle is doubled.
                Angle *= 2;
                double den = 1 - nowQuat.w * nowQuat.w;
                // When the sine squared is tiny, the axis is undefined, and dividing by 1 avoids a
                // huge or infinite Direction.
                if (den < 2.5E-7)
                    den = 1;
                else
                    den = Math.Sqrt(den);
                Direction = new Direction(nowQuat.x / den, nowQuat.y / den, nowQuat.z / den);
            }
        }
    }
}

/*
 * Turns mouse drags into a rotation, exposed as an angle and an axis. OnBegin must come first: it
 * clears the accumulated quaternion and anchors a 200-pixel virtual sphere at the cursor. Each
 * OnMove maps the cursor onto that sphere and builds a quaternion from the arc between the anchor
 * point and the current point. It then composes that with the quaternion saved at the anchor and
 * converts the result into RotationAngle and RotationAxis.
 */
using DxWrapper;
using System;
using OblaLio.Geometry;

namespace BrasaLia
{
    internal class ArcBall
    {
        public ArcBall()
        {
            Reset();
        }

        public double RotationAngle
        {
            get { return angle; }
        }

        public Direction RotationAxis
        {
            get { return direction; }
        }

        private void Reset()
        {
            downQuat = Quaternion.Identity;
            nowQuat = Quaternion.Identity;
        }

        /// <summary>
        /// Maps the cursor onto a unit sphere scaled by width and height around the center,
        /// negating Y because screen Y grows downward. With center (100,100) and width 200, cursor
        /// (200,100) gives X 0.5 and Z about 0.866. Cursor (400,100) lies outside the sphere, so X
        /// 1.5 is scaled to 1 and Z stays 0 on the rim.
        /// </summary>
        private Vector ScreenToVector(int cursorX, int cursorY)
        {
            double width = this.width, height = this.height;
            double X = (cursorX - centerX) / width;
            double Y = -(cursorY - centerY) / height;
            double Z = 0.0f;
            double dist = X * X + Y * Y;
            if (dist > 1.0f)
            {
                double scale = 1.0f / Math.Sqrt(dist);
                X *= scale;
                Y *= scale;
            }
            else
            {
                Z = Math.Sqrt(1.0 - dist);
            }
            return new Vector(X, Y, Z);
        }

        public void OnBegin(int viewWidth, int viewHeight, int cursorX, int cursorY)
        {
            // Reset makes downQuat the identity, so each drag measures rotation from its own
            // start.
            Reset();

            width = 200;
            height = 200;
            centerX = cursorX;
            centerY = cursorY;
            downQuat = nowQuat;
            // The cursor is the center here, so downPt is (0, 0, 1).
            downPt = ScreenToVector(cursorX, cursorY);
        }

        public void OnMove(int cursorX, int cursorY)
        {
            // Past 150 pixels from the anchor, re-anchor at the cursor and keep the rotation so
            // far in downQuat.
            if ((Math.Abs(centerX - cursorX) > width * 0.75) || (Math.Abs(centerY - cursorY) > height * 0.75))
            {
                centerX = cursorX;
                centerY = cursorY;
                downQuat = nowQuat;
                downPt = ScreenToVector(cursorX, cursorY);
            }

            currentPt = ScreenToVector(cursorX, cursorY);
            double dot = Vector.Dot(downPt, currentPt);
            Vector cross = Vector.Cross(downPt, currentPt);
            // For unit vectors, the cross product as the vector part and the dot product as the
            // scalar give a rotation by twice the angle between them.
            Quaternion q2 = new Quaternion(cross.X, cross.Y, cross.Z, dot);
            nowQuat = downQuat * q2;

            double w = nowQuat.w;
            double sqrt1W = 1 - (w * w);
            double sqrt1W2 = sqrt1W > 0 ? Math.Sqrt(sqrt1W) : 0.0f;
            // A near-zero rotation has no usable axis, so dividing by 1 avoids dividing by zero.
            if (Math.Abs(sqrt1W2) < 0.0005f)
            {
                sqrt1W2 = 1.0f;
            }
            angle = AngleHelper.Acos(w) * 2.0f;

            double x = nowQuat.x / sqrt1W2;
            double y = nowQuat.y / sqrt1W2;
            double z = nowQuat.z / sqrt1W2;
            direction = new Direction(x, y, z);
        }

        private class Quaternion
        {
            public double w, x, y, z;

            public Quaternion() { }

            public Quaternion(double x, double y, double z, double w)
            {
                this.w = w;
                this.x = x;
                this.y = y;
                this.z = z;
            }

            /// <summary>
            /// The result equals the Hamilton product a·b, so the operands are applied in swapped
            /// order.
            /// </summary>
            public static Quaternion operator *(Quaternion b, Quaternion a)
            {
                return new Quaternion()
                {
                    w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
                    x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                    y = a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                    z = a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x
                };
            }

            public static Quaternion Identity
            {
                get { return new Quaternion(0, 0, 0, 1); }
            }
        }

        private double width;
        private double height;
        private double centerX;
        private double centerY;
        private Quaternion downQuat;
        private Quaternion nowQuat;
        private Vector downPt;
        private Vector currentPt;
        private double angle;
        private Direction direction;
    }
}

using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A scale about a frame: each of the frame's axes is stretched by its own factor, with the
    /// frame's origin kept in place.
    /// </summary>
    [Serializable]
    public sealed class NonUniformScale : IGeometryMapping
    {
        public static readonly NonUniformScale Identity = new NonUniformScale(Geometry.Frame.World, new Vector(1, 1, 1));

        readonly IFrame frame;
        readonly Vector scale;

        public NonUniformScale(IFrame frame, Vector scale)
        {
            this.frame = frame;
            this.scale = scale;
        }

        /// <summary>
        /// The same factor along every axis of the world frame.
        /// </summary>
        public NonUniformScale(double scale)
            : this(Geometry.Frame.World, new Vector(scale, scale, scale))
        {
        }

        public IFrame Frame
        {
            get { return frame; }
        }

        /// <summary>
        /// The factors along the frame's X, Y and Z axes.
        /// </summary>
        public Vector Scale
        {
            get { return scale; }
        }

        /// <summary>
        /// True when every factor is 1, so that nothing changes.
        /// </summary>
        public bool IsUnity
        {
            get
            {
                double uniform;
                return TryGetUniformScale(out uniform) && Accuracy.EqualDoubles(uniform, 1);
            }
        }

        public bool IsIdentity
        {
            get { return IsUnity; }
        }

        /// <summary>
        /// Succeeds when the three factors are equal, giving that factor.
        /// </summary>
        public bool TryGetUniformScale(out double uniformScale)
        {
            uniformScale = scale.X;
            return Accuracy.EqualDoubles(scale.X, scale.Y) && Accuracy.EqualDoubles(scale.X, scale.Z);
        }

        /// <summary>
        /// Succeeds when the three factors are equal, giving the matrix that scales by that factor
        /// about the frame's origin.
        /// </summary>
        public bool TryGetUniformScale(out Matrix uniformScale)
        {
            double factor;
            if (!TryGetUniformScale(out factor))
            {
                uniformScale = null;
                return false;
            }
            uniformScale = Matrix.CreateScaleAboutPoint(factor, frame.Origin);
            return true;
        }

        /// <summary>
        /// The scale about the same frame with each factor multiplied by the given one.
        /// </summary>
        public static NonUniformScale operator *(NonUniformScale nonUniformScale, double scale)
        {
            return new NonUniformScale(nonUniformScale.frame, scale * nonUniformScale.scale);
        }

        public static Vector operator *(NonUniformScale nonUniformScale, Vector vector)
        {
            IFrame frame = nonUniformScale.frame;
            Vector scale = nonUniformScale.scale;
            return Vector.Dot(vector, frame.DirX) * scale.X * frame.DirX
                + Vector.Dot(vector, frame.DirY) * scale.Y * frame.DirY
                + Vector.Dot(vector, frame.DirZ) * scale.Z * frame.DirZ;
        }

        /// <summary>
        /// The direction that the scaled unit vector points along.
        /// </summary>
        public static Direction operator *(NonUniformScale nonUniformScale, Direction direction)
        {
            return (nonUniformScale * new Vector(direction)).Direction;
        }

        public static Point3D operator *(NonUniformScale nonUniformScale, Point3D point)
        {
            IFrame frame = nonUniformScale.frame;
            Vector offset = point - frame.Origin;
            Vector scale = nonUniformScale.scale;
            return frame.Origin
                + Vector.Dot(offset, frame.DirX) * scale.X * frame.DirX
                + Vector.Dot(offset, frame.DirY) * scale.Y * frame.DirY
                + Vector.Dot(offset, frame.DirZ) * scale.Z * frame.DirZ;
        }

        /// <summary>
        /// The same scale with its frame moved by the transform.
        /// </summary>
        public static NonUniformScale operator *(Matrix trans, NonUniformScale nonUniformScale)
        {
            return new NonUniformScale(nonUniformScale.frame.CreateTransformedCopy(trans), nonUniformScale.scale);
        }

        /// <summary>
        /// A scaled copy of a curve or a trimmed curve; other geometry throws ArgumentException.
        /// </summary>
        public TValue Map<TValue>(TValue old) where TValue : IHasGeometry
        {
            ICurve curve = old as ICurve;
            if (curve != null)
                return (TValue)(object)curve.CreateScaledCopy(this);

            ITrimmedCurve trimmedCurve = old as ITrimmedCurve;
            if (trimmedCurve != null)
                return (TValue)(object)TrimmedCurve.Create(trimmedCurve, this);

            throw new ArgumentException();
        }

        public Point3D Map(Point3D old)
        {
            return this * old;
        }

        /// <summary>
        /// The same scale taken into the space the transform maps to: its frame moved by it.
        /// </summary>
        public IGeometryMapping CreateTransformedCopy(Matrix matrix)
        {
            return matrix * this;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", frame, scale);
        }
    }
}

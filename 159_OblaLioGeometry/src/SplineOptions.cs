using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A class that contains optional parameters for spline interpolation
    /// In addition to its properties you can reset individual properties
    /// to default by using property set operation with default values (SplineTangency.Default)
    /// </summary>
    [Serializable]
    public class SplineOptions
    {
        private bool periodic;
        // Controls how the spline is generated to pass through the points
        private Vector startTangent;
        private Vector endTangent;
        // Controls tangency constraint of the spline
        private SplineTangency startTangency;
        private SplineTangency endTangency;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SplineOptions()
        {
            periodic = false;
            // Zero tangents go with Default tangency. A tangent is only required to be non-zero
            // once its tangency is set.
            startTangent = Vector.Zero;
            endTangent = Vector.Zero;
            startTangency = SplineTangency.Default;
            endTangency = SplineTangency.Default;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public SplineOptions(SplineOptions other)
        {
            // A null argument throws NullReferenceException on this first access.
            periodic = other.periodic;
            startTangent = other.StartTangent;
            endTangent = other.EndTangent;
            startTangency = other.startTangency;
            endTangency = other.endTangency;
        }

        /// <summary>
        /// Returns a transformed copy of the receiver.
        /// </summary>
        /// <param name="trans">The transformation to apply.</param>
        /// <returns>The transformed copy.</returns>
        public SplineOptions CreateTransformedCopy(Matrix trans)
        {
            SplineOptions result = new SplineOptions(this);
            // Only a tangent whose tangency is set gets transformed. A Default end keeps the
            // vector copied from this object unchanged.
            if (StartTangency != SplineTangency.Default)
                result.StartTangent = trans * StartTangent;
            if (EndTangency != SplineTangency.Default)
                result.EndTangent = trans * EndTangent;
            return result;
        }

        /// <summary>
        /// Tests two spline options for equality
        /// </summary>
        public static bool operator ==(SplineOptions first, SplineOptions second)
        {
            // Cast to object so this compares references and does not call this operator again;
            // two nulls count as equal here.
            if ((object)first == (object)second)
            {
                return true;
            }
            // After the reference check, exactly one side is null, so the result is unequal.
            if (((object)first == null) || ((object)second == null))
            {
                return false;
            }

            // All five fields are compared, including tangents whose tangency is Default, so two
            // options that differ only in an unused tangent are unequal.
            return ((first.periodic == second.periodic) &&
                    (first.startTangency == second.startTangency) &&
                    (first.endTangency == second.endTangency) &&
                    (first.StartTangent == second.StartTangent) &&
                    (first.EndTangent == second.EndTangent));
        }
        /// <summary>
        /// Tests two spline options for inequality
        /// </summary>
        public static bool operator !=(SplineOptions first, SplineOptions second)
        {
            // Defined through == so that null handling matches it exactly.
            return !(first == second);
        }

        /// <summary>
        /// When true the spline will be generated as a periodic spline
        /// </summary>
        public bool Periodic
        {
            get { return periodic; }
            set { periodic = value; }
        }
        /// <summary>
        /// It must be non-zero if the first tangent is defined.
        /// </summary>
        /// <remarks>
        /// Specifies the start tangent (required only if StartTangency is defined).
        /// It must be non-zero if the first tangent is defined.
        /// </remarks>
        public Vector StartTangent
        {
            get { return startTangent; }
            set { startTangent = value; }
        }
        /// <summary>
        /// It must be non-zero if the last tangent is defined.
        /// </summary>
        /// <remarks>
        /// Specifies the end tangent (required only if EndTangency is defined)
        /// It must be non-zero if the last tangent is defined.
        /// </remarks>
        public Vector EndTangent
        {
            get { return endTangent; }
            set { endTangent = value; }
        }
        /// <summary>
        /// Defines the type of tangency at the start of the spline
        /// </summary>
        public SplineTangency StartTangency
        {
            get { return startTangency; }
            set { startTangency = value; }
        }
        /// <summary>
        /// Defines the type of tangency at the end of the spline
        /// </summary>
        public SplineTangency EndTangency
        {
            get { return endTangency; }
            set { endTangency = value; }
        }

        public override bool Equals(object obj)
        {
            // Returns false for null or a non-SplineOptions object. A subclass instance passes the
            // type test and is compared on the base fields only.
            return (obj is SplineOptions) && (this == (SplineOptions)obj);
        }

        public override int GetHashCode()
        {
            // Tangent vectors are left out so the hash stays consistent with == whatever Vector hashes.
            return periodic.GetHashCode() ^ (startTangency.GetHashCode() * 31) ^ (endTangency.GetHashCode() * 17);
        }

        /// <summary>
        /// The constant for default
        /// The default doesn't generate a periodic curve. It doesn't define tangents.
        /// It allows the interpolator to pick the tangency.
        /// </summary>
        public static readonly SplineOptions Default = new SplineOptions();
    }
}

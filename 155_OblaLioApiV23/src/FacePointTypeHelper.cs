/*
 * Translates face point kinds between the internal OblaLio.FacePointType and the public V23
 * FacePointType as extension methods, pairing cone apex, sphere center and skew cone apex one to
 * one.
 */
using System.Runtime.CompilerServices;
using OblaLio.Api.V23;

namespace OblaLio.Api.V23
{
    internal static class FacePointTypeHelper
    {
        /// <summary>
        /// Any value outside the three mapped members, such as an undefined number cast to the
        /// enum, throws the Error.UnexpectedCase result instead of falling back to a default.
        /// </summary>
        public static FacePointType ToExternal(this OblaLio.FacePointType type)
        {
            switch (type)
            {
                case OblaLio.FacePointType.ConeApex:
                    return FacePointType.ConeApex;
                case OblaLio.FacePointType.SphereCenter:
                    return FacePointType.SphereCenter;
                case OblaLio.FacePointType.SkewConeApex:
                    return FacePointType.SkewConeApex;
                default:
                    throw Error.UnexpectedCase("Unexpected FacePointType");
            }
        }

        /// <summary>
        /// Mirrors ToExternal, so a round trip through both returns the starting value for each of
        /// the three mapped members.
        /// </summary>
        public static OblaLio.FacePointType ToInternal(this FacePointType type)
        {
            switch (type)
            {
                case FacePointType.ConeApex:
                    return OblaLio.FacePointType.ConeApex;
                case FacePointType.SphereCenter:
                    return OblaLio.FacePointType.SphereCenter;
                case FacePointType.SkewConeApex:
                    return OblaLio.FacePointType.SkewConeApex;
                default:
                    throw Error.UnexpectedCase("Unexpected FaePointType");
            }
        }
    }
}

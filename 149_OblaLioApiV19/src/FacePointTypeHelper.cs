/*
 * Converts face point types between the modeler enum and the public enum, pairing ConeApex,
 * SphereCenter and SkewConeApex by name; FacePoint.Type reads its value through ToExternal.
 */
using OblaLio.Api.V19;
using OblaLio.Modeler;

namespace OblaLio.Api.V19
{
    internal static class FacePointTypeHelper
    {
        /// <summary>
        /// Any other modeler value throws the exception built by Error.UnexpectedCase, so a new
        /// modeler value needs a case here before FacePoint.Type can report it.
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
        /// Reverse of ToExternal; unmatched public values throw as well.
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

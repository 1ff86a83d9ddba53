using System.Collections.Generic;
using OblaLio.Api.V16.Geometry;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// The extension forms of the wrappers' static Wrap and Unwrap that the V16 scripting commands
    /// call (subject.Wrap(), wrapper.Unwrap(argName)); each passes straight to the static form, as
    /// V19's and V23's WrapperExtensions do.
    /// </summary>
    internal static class WrapperExtensions
    {
        public static OblaLio.Geometry.Point3D Unwrap(this Point wrapper, string argName)
        {
            return Point.Unwrap(argName, wrapper);
        }

        public static OblaLio.Geometry.ILine Unwrap(this Line wrapper, string argName)
        {
            return Line.Unwrap(argName, wrapper);
        }

        public static OblaLio.Geometry.Direction Unwrap(this Direction wrapper, string argName)
        {
            return Direction.Unwrap(argName, wrapper);
        }

        public static OblaLio.Geometry.IFrame Unwrap(this Frame wrapper, string argName)
        {
            return Frame.Unwrap(argName, wrapper);
        }

        public static OblaLio.Geometry.Vector Unwrap(this Vector wrapper, string argName)
        {
            return Vector.Unwrap(argName, wrapper);
        }

        public static OblaLio.Geometry.ITrimmedCurve Unwrap(this ITrimmedCurve wrapper, string argName)
        {
            return TrimmedCurve.Unwrap(argName, wrapper);
        }

        public static IList<OblaLio.Geometry.ITrimmedCurve> Unwrap(this IList<ITrimmedCurve> wrappers, string argName)
        {
            return TrimmedCurve.Unwrap(argName, wrappers);
        }

        public static IEvaluation Unwrap(this IDocObject wrapper, string argName)
        {
            return DocObjectGeneral.Unwrap(argName, wrapper);
        }

        public static IDesignFace Wrap(this INominalFace subject)
        {
            return DesignFaceGeneral.Wrap(subject);
        }

        public static ICollection<IDesignBody> Wrap(this ICollection<INominalBody> subjects)
        {
            return DesignBodyGeneral.Wrap(subjects);
        }

        public static ICollection<IBeam> Wrap(this ICollection<OblaLio.IBeam> subjects)
        {
            return BeamGeneral.Wrap(subjects);
        }
    }
}

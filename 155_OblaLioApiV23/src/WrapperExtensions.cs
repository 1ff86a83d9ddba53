using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The extension forms of the wrappers' static Wrap and Unwrap that the scripting commands call
    /// (evaluations.Wrap(), wrapper.Unwrap(argName)); each passes straight to the static form, as V19's WrapperExtensions.
    /// </summary>
    internal static class WrapperExtensions
    {
        public static ICollection<DocObject> Wrap(this ICollection<IEvaluation> subjects)
        {
            return DocObject.Wrap(subjects);
        }

        public static ICollection<IEvaluation> Unwrap(this ICollection<IDocObject> wrappers, string argName)
        {
            return DocObjectGeneral.Unwrap(argName, wrappers);
        }

        public static INominalBody Unwrap(this IDesignBody wrapper, string argName)
        {
            return DesignBodyGeneral.Unwrap(argName, wrapper);
        }

        public static ICollection<INominalBody> Unwrap(this ICollection<IDesignBody> wrappers, string argName)
        {
            return DesignBodyGeneral.Unwrap(argName, wrappers);
        }

        public static INominalFace Unwrap(this IDesignFace wrapper, string argName)
        {
            return DesignFaceGeneral.Unwrap(argName, wrapper);
        }

        public static ICollection<INominalFace> Unwrap(this ICollection<IDesignFace> wrappers, string argName)
        {
            return DesignFaceGeneral.Unwrap(argName, wrappers);
        }

        public static INominalEdge Unwrap(this IDesignEdge wrapper, string argName)
        {
            return DesignEdgeGeneral.Unwrap(argName, wrapper);
        }

        public static ICollection<INominalEdge> Unwrap(this ICollection<IDesignEdge> wrappers, string argName)
        {
            return DesignEdgeGeneral.Unwrap(argName, wrappers);
        }

        public static OblaLio.Geometry.ITrimmedCurve Unwrap(this Geometry.ITrimmedCurve wrapper, string argName)
        {
            return Geometry.TrimmedCurve.Unwrap(argName, wrapper);
        }

        public static ICollection<OblaLio.Geometry.ITrimmedCurve> Unwrap(this ICollection<Geometry.ITrimmedCurve> wrappers, string argName)
        {
            return Geometry.TrimmedCurve.Unwrap(argName, wrappers);
        }

        public static OblaLio.Sketch.ISketchCurve Unwrap(this IDesignCurve wrapper, string argName)
        {
            return DesignCurveGeneral.Unwrap(argName, wrapper);
        }

        public static OblaLio.Geometry.Point3D Unwrap(this Geometry.Point wrapper, string argName)
        {
            return Geometry.Point.Unwrap(argName, wrapper);
        }

        public static OblaLio.Geometry.ICircle Unwrap(this Geometry.Circle wrapper, string argName)
        {
            return Geometry.Circle.Unwrap(argName, wrapper);
        }

        public static DocObject Wrap(this IEvaluation subject)
        {
            return DocObject.Wrap(subject);
        }

        public static IDesignCurve Wrap(this OblaLio.Sketch.ISketchCurve subject)
        {
            return DesignCurveGeneral.Wrap(subject);
        }

        public static Geometry.ITrimmedCurve Wrap(this OblaLio.Geometry.ITrimmedCurve subject)
        {
            return Geometry.TrimmedCurve.Wrap(subject);
        }

        public static ICollection<Geometry.ITrimmedCurve> Wrap(this ICollection<OblaLio.Geometry.ITrimmedCurve> subjects)
        {
            return Geometry.TrimmedCurve.Wrap(subjects);
        }

        public static IList<Geometry.ITrimmedCurve> Wrap(this IList<OblaLio.Geometry.ITrimmedCurve> subjects)
        {
            return Geometry.TrimmedCurve.Wrap(subjects);
        }

        public static Geometry.Point Wrap(this OblaLio.Geometry.Point3D subject)
        {
            return Geometry.Point.Wrap(subject);
        }

        public static Geometry.Direction Wrap(this OblaLio.Geometry.Direction subject)
        {
            return Geometry.Direction.Wrap(subject);
        }
    }
}

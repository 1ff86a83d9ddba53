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
    }
}

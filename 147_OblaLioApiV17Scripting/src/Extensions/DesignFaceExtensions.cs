using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Extensions
{
    /// <summary>
    /// Evaluation of design faces at surface parameters, as V16's DesignFaceExtensions.
    /// </summary>
    public static class DesignFaceExtensions
    {
        /// <summary>
        /// Evaluates the face's surface at raw surface parameters (see EvalProportion for the
        /// 0 to 1 form).
        /// </summary>
        public static SurfaceEvaluation Evaluate(this IDesignFace desFace, double parameterU, double parameterV)
        {
            return desFace.Shape.Geometry.Evaluate(PointUV.Create(parameterU, parameterV));
        }

        /// <summary>
        /// Evaluates the face at proportions of its parameter box, mapped linearly (RangeU 2..6 with
        /// 0.25 gives u = 3); values outside 0..1 are not clamped.
        /// </summary>
        public static SurfaceEvaluation EvalProportion(this IDesignFace desFace, double percentageU, double percentageV)
        {
            OblaLio.Geometry.BoxUV box = DesignFaceGeneral.Unwrap("desFace", desFace).ModelerFace.BoxUV;
            OblaLio.Geometry.Interval uRange = box.IntervalU;
            OblaLio.Geometry.Interval vRange = box.IntervalV;
            return Evaluate(desFace, uRange.Start + uRange.Span * percentageU, vRange.Start + vRange.Span * percentageV);
        }
    }
}

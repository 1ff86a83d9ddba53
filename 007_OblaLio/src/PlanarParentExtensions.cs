namespace OblaLio
{
    using OblaLio.Annotations;

    /// <summary>
    /// The planar parent of an evaluation in the call form the draw methods and tools use
    /// (<c>eval.GetPlanarParent()</c>).
    /// </summary>
    public static class PlanarParentExtensions
    {
        /// <summary>
        /// The planar evaluation <see cref="AnnotationOnPlaneFrame.GetPlanarParent"/> finds for
        /// the given evaluation: the evaluation itself when it is a planar evaluation that is no
        /// annotation, else the nearest such parent, else the outermost planar annotation, else null.
        /// </summary>
        public static IPlanarEvaluation GetPlanarParent(this IEvaluation eval)
        {
            return AnnotationOnPlaneFrame.GetPlanarParent(eval);
        }
    }
}

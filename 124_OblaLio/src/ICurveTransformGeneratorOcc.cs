namespace OblaLio
{
    /// <summary>
    /// Represents an interface for Curve Transformation Pattern Creation Occ. 
    /// </summary>
    /// <since>7.1</since>
    public interface ICurveTransformGeneratorOcc : ICurveTransformGenerator, IOccurrence<ICurveTransformGenerator>, IEvaluationOcc
    {
        /// <summary>Gets the original curve transform generator</summary>
        new ICurveTransformGenerator Original { get; }

        /// <summary>Gets the master curve transform generator</summary>
        new ICurveTransformGenerator Master { get; }
    }
}

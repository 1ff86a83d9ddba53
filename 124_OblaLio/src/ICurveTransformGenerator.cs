using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents an interface for Curve Transformation Pattern Creation. 
    /// </summary>
    /// <since>7.1</since>
    public interface ICurveTransformGenerator : IEvaluation, IHasMoniker<ICurveTransformGenerator>
    {
        /// <summary>
        /// Method to create a curved pattern.
        /// 
        /// </summary>
        /// <param name="count">The count</param>
        /// <returns>The Curved Pattern Generator</returns>
        /// <since>7.1</since>
        CurvedPatternGenerator CurvedPatternGenerator(int count);

        /// <summary>
        /// Gets the evaluations curve.
        /// 
        /// </summary>
        /// <returns>Get the generated Evalutions</returns>
        /// 
        /// <since>7.1</since>
        EvaluationsCurve EvaluationsCurve { get; }

        /// <summary>Gets the object's moniker</summary>
        /// 
        /// <returns>The moniker</returns>
        /// 
        /// <since>7.1</since>
        new IMoniker<ICurveTransformGenerator> Moniker { get; }

        /// <summary>Retrieves a moniker designating the object in a different context</summary>
        /// 
        /// <param name="sourceContext">An evaluation context in which monikers are valid</param>
        /// <returns>The target moniker</returns>
        /// 
        /// <since>7.1</since>
        new IMoniker<ICurveTransformGenerator> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>Gets the evaluation's persistent definition</summary>
        /// 
        /// <since>7.1</since>
        new ICurveTransformGeneratorDef Definition { get; }

        /// <summary>Gets and sets the parent</summary>
        /// 
        /// <since>7.1</since>
        IEvaluation Parent { get; set; }
    }
}

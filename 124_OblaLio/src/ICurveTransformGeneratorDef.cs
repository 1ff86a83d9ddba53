using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Represents the definition of a curve transform generator.
    /// </summary>
    /// <since>7.1</since>
    public interface ICurveTransformGeneratorDef : IDefinition
    {
        /// <summary>
        /// Get the Evaluation
        /// 
        /// </summary>
        /// <param name="context">The evaluation context</param>
        /// <returns>The Evaluation</returns>
        /// <since>7.1</since>
        new ICurveTransformGenerator GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets the guide face monikers of the pattern
        /// 
        /// </summary>
        /// <since>7.1</since>
        IList<IMoniker<INominalFace>> GuideFaceMonikers { get; }

        /// <summary>
        /// Gets the maintain orientation
        /// 
        /// </summary>
        /// <since>7.1</since>
        bool MaintainOrientation { get; }
    }
}

using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>Represents fillet info definition on individual face</summary>
    /// <since>6.1</since>
    public interface IConstantFilletInfoDef : IWrapperDef
    {
        /// <summary>Gets the evaluation of the definition</summary>
        /// <param name="context">The evaluation context</param>
        /// <returns>The evaluation</returns>
        new IConstantFilletInfo GetEvaluation(IEvalContext context);

        /// <summary>
        /// Radius of the Constant Fillet shape
        /// </summary>
        /// <since>5.1</since>
        double Radius { get; set; }
    }
}

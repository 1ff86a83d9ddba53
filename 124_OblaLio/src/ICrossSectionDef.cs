namespace OblaLio
{
    /// <summary>
    /// Represents the common interface for the definition of a drawing object.
    /// </summary>
    public interface ICrossSectionDef : IDefinition, IUsageCounted, IVersionedDefinition
    {
        #region Base

        /// <summary>Gets the evaluation of the definition</summary>
        /// 
        /// <param name="context">The evaluation context</param>
        /// <returns>The evaluation</returns>
        /// 
        /// <since>5.2</since> 
        new ICrossSection GetEvaluation(IEvalContext context);

        #endregion
    }
}

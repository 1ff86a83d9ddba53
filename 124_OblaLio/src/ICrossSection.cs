namespace OblaLio
{
    /// <summary>
    /// Represents the common interface for the evaluation of drawing objects based on a region of interest.
    /// </summary>
    public interface ICrossSection : IEvaluation, IHasMoniker<ICrossSection>, IHasName, IHasOccurrenceVisibility, IHasVisibility
    {
        #region Base

        /// <summary>Gets the object's moniker</summary>
        /// 
        /// <returns>The moniker</returns>
        /// 
        /// <since>5.2</since>
        new IMoniker<ICrossSection> Moniker { get; }

        /// <summary>Retrieves a moniker designating the object in a different context</summary>
        /// 
        /// <param name="sourceContext">An evaluation context in which monikers are valid</param>
        /// <returns>The target moniker</returns>
        /// 
        /// <since>5.2</since>
        new IMoniker<ICrossSection> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>Gets the evaluation's persistent definition</summary>
        /// 
        /// <since>5.2</since> 
        new ICrossSectionDef Definition { get; }

        #endregion
    }
}

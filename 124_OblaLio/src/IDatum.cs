namespace OblaLio
{
    /// <summary>
    /// A convenience interface that encapsulates the functionality of the Datum Point, Datum Line, and Datum Plane interfaces.
    /// </summary>
    public interface IDatum : IDatumPlanarBase, IPinnedDatum, IHasMoniker<IDatum>, IAnnotationHasDeterminants, IHasDCMProviderProxy, IHasLayer, IHasSuppressState
    {
        #region Base

        /// <summary>Gets the object's moniker</summary>
        /// 
        /// <returns>The moniker</returns>
        /// 
        /// <since>5.0</since>
        new IMoniker<IDatum> Moniker { get; }

        /// <summary>Retrieves a moniker designating the object in a different context</summary>
        /// 
        /// <param name="sourceContext">An evaluation context in which monikers are valid</param>
        /// <returns>The target moniker</returns>
        /// 
        /// <since>5.0</since>
        new IMoniker<IDatum> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>Gets the evaluation's persistent definition.</summary>
        /// <returns>The evaluation's definition.</returns>
        /// <since>5.0</since>

        new IDatumDef Definition { get; }

        #endregion
    }
}

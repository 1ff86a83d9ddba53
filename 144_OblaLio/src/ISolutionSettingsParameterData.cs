namespace OblaLio
{
    /// <summary>
    /// Parameter data of a solution setting (such as the solver fidelity): one of the values its
    /// ValidValueIds name, with the dimension value type that value takes.
    /// </summary>
    internal interface ISolutionSettingsParameterData : IParameterData, IHasDesignParameterValueId, IHasDesignParameterDimensionValueType
    {
    }
}

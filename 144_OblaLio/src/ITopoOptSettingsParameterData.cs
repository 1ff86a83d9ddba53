namespace OblaLio
{
    /// <summary>
    /// Parameter data of a topology optimization setting (a target value, the iteration limit,
    /// the inflation size...): one of the values its ValidValueIds name, with the dimension value
    /// type that value takes.
    /// </summary>
    internal interface ITopoOptSettingsParameterData : IParameterData, IHasDesignParameterValueId, IHasDesignParameterDimensionValueType
    {
    }
}

namespace OblaLio
{
    /// <summary>
    /// Parameter data of a full convection condition: one of the values its ValidValueIds name
    /// (the film coefficient or the temperature).
    /// </summary>
    internal interface IFullConvectionBcParameterData : IScalarBcParameterData, IHasDesignParameterValueId
    {
    }
}

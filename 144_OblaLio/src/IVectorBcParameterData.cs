namespace OblaLio
{
    /// <summary>
    /// Parameter data of a vector boundary condition: one of the values its ValidValueIds name
    /// (the magnitude or an X, Y or Z component).
    /// </summary>
    internal interface IVectorBcParameterData : IBcParameterData, IHasDesignParameterValueId
    {
    }
}

namespace OblaLio
{
    /// <summary>
    /// Parameter data of a boundary condition with one value.
    /// </summary>
    internal interface IScalarBcParameterData : IBcParameterData
    {
    }
}

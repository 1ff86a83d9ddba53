namespace OblaLio
{
    /// <summary>
    /// Parameter data of a boundary condition's value (BcParameterDataFactory makes the one that
    /// fits the condition).
    /// </summary>
    internal interface IBcParameterData : IParameterData
    {
    }
}

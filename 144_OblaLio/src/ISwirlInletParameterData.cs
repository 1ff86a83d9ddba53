namespace OblaLio
{
    /// <summary>
    /// Parameter data of a swirl inlet condition: its vector values and its swirl values.
    /// </summary>
    internal interface ISwirlInletParameterData : IVectorBcParameterData
    {
    }
}

namespace OblaLio
{
    /// <summary>
    /// Parameter data of a full convection and radiation condition: the convection values and
    /// the radiation ones.
    /// </summary>
    internal interface IFullConvectionRadiationBcParameterData : IFullConvectionBcParameterData
    {
    }
}

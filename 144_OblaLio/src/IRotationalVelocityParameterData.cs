namespace OblaLio
{
    /// <summary>
    /// Parameter data of a rotational velocity condition: its vector values and the coordinates
    /// of its rotation origin.
    /// </summary>
    internal interface IRotationalVelocityParameterData : IVectorBcParameterData
    {
    }
}

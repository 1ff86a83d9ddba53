using ApolloAdapter;

namespace OblaLio
{
    /// <summary>
    /// The result a result display shows first for a kind of solution. A result display keeps its result as the
    /// engine's ResultType number (SrResult reads it back as ApolloAdapter.ResultType), so each member is that
    /// result's number: total deformation for a structural solution, temperature for a thermal one, velocity for
    /// a fluid one and the electric potential for an electric one.
    /// </summary>
    public enum SrResultType
    {
        Structural = ResultType.Deformation,
        Thermal = ResultType.Temperature,
        Velocity = ResultType.Velocity,
        Voltage = ResultType.ElectricPotential,
    }
}

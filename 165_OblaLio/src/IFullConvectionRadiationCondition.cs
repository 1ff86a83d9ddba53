/*
 * Adds emissivity and far-field temperature, both plain doubles, to the full convection condition;
 * INominalBoundaryCondition already comes through IFullConvectionCondition.
 */
namespace OblaLio
{
    public interface IFullConvectionRadiationCondition : IFullConvectionCondition, INominalBoundaryCondition
    {
        double Emissivity
        {
            get; set;
        }

        double FarfieldTemperature
        {
            get; set;
        }
    }
}

/*
 * Definition-side counterpart, adding emissivity and far-field temperature as doubles;
 * INominalBoundaryConditionDef already comes through IFullConvectionConditionDef.
 */
namespace OblaLio
{
    public interface IFullConvectionRadiationConditionDef : IFullConvectionConditionDef, INominalBoundaryConditionDef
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

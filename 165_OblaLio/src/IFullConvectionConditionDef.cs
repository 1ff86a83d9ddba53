/*
 * Definition-side counterpart of IFullConvectionCondition, adding the same settable double to
 * INominalBoundaryConditionDef.
 */
namespace OblaLio
{
    public interface IFullConvectionConditionDef : INominalBoundaryConditionDef
    {
        double FullConvectionTemperature
        {
            get; set;
        }
    }
}

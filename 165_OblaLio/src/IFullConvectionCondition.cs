/*
 * Extends INominalBoundaryCondition with a settable full convection temperature, held as a plain
 * double.
 */
namespace OblaLio
{
    public interface IFullConvectionCondition : INominalBoundaryCondition
    {
        double FullConvectionTemperature
        {
            get; set;
        }
    }
}

/*
 * Declares two small contracts for composite conditions: one carries a settable double Value and
 * the other a settable Geometry.Direction.
 */
namespace OblaLio
{
    public interface IConstraintData
    {
        double Value
        {
            get; set;
        }
    }

    public interface IHasDirectionConstrainData
    {
        Geometry.Direction Direction
        {
            get; set;
        }
    }
}

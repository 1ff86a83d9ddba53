/*
 * Wraps one publicly writable double in an IterationData subtype, set at construction.
 */
using OblaLio.ConstraintSolver;

namespace OblaLio.ConstraintSolver
{
    public class Parameter : IterationData
    {
        public double Value;
        public Parameter(double value)
        {
            Value = value;
        }
    }
}

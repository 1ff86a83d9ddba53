/*
 * Base for double-valued descriptors that also expose a Dimensionality and an Epsilon.
 */
namespace OblaLio.Numeric
{
    public abstract class PhysicalValueInfo : ValueInfo<double>
    {
        public abstract Dimensionality Dimensionality { get; }
        public abstract double Epsilon { get; }
    }
}

/*
 * Subclasses of DimensionlessQuantity that only change the runtime type, so code can tell
 * normalized and emissivity values apart by type while the stored number and behaviour stay the
 * same; each hides Create with its own.
 */
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio
{
    public class NormalizedDimensionlessQuantity : DimensionlessQuantity
    {
        public new static IQuantity Create(double value)
        {
            return new NormalizedDimensionlessQuantity(value);
        }

        protected NormalizedDimensionlessQuantity(double value) : base(value)
        {
        }
    }

    public class EmissivityQuantity : NormalizedDimensionlessQuantity
    {
        public new static IQuantity Create(double value)
        {
            return new EmissivityQuantity(value);
        }

        private EmissivityQuantity(double value) : base(value)
        {
        }
    }

}

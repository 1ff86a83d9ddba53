/*
 * Flexible parameter value holding a double, which Format renders as a string for given units.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
namespace OblaLio{
    public partial interface IFlexibleNumericParameterValue : IFlexibleParameterValue {
        
        double Value { get; }
        string Format(IUnits units);
    }
}

/*
 * Design parameter settings: a settable dimension value type, plus read-only flags for disallowing
 * negative values and for ignoring the type.
 */
using OblaLio.Api.V20;
using OblaLio.Geometry;


namespace OblaLio
{
    internal interface IHasDesignParameterDimensionValueType
    {
        DimensionValueType DimensionValueType { get; set; }

        bool DisallowNegativeValue { get; }

        bool IgnoreDimensionValueType { get; }
    }
}

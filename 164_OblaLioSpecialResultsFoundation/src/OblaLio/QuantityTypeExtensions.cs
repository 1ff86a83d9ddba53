using System;
using UnitsNet;

namespace OblaLio
{
    /// <summary>
    /// The quantity type of a quantity: a UnitsNet quantity by the name of its kind, the unitless
    /// quantities by their own Type.
    /// </summary>
    public static class QuantityTypeExtensions
    {
        public static QuantityType GetQuantityType(this IQuantity quantity)
        {
            // A unitless value has no QuantityInfo to read; it says its type itself.
            if (quantity is DimensionlessQuantity dimensionless)
                return dimensionless.Type;

            QuantityType type;
            return Enum.TryParse(quantity.QuantityInfo.Name, out type) ? type : QuantityType.Undefined;
        }
    }
}

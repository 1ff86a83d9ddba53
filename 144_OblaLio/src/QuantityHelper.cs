/*
 * Converts between UnitsNet quantities and the program's boundary-condition values and units.
 * SyncVectorValues keeps a vector laid out as [magnitude, X, Y, Z, extra entries] consistent after
 * one entry is edited. GetBcQuantitesWithMagnitude builds that same layout from a boundary
 * condition. The other methods attach a unit to a value: the SI unit, the unit an IUnits set
 * currently selects, or a unit from ApolloUnits when SpecialResultsValueInfoHelper has no value
 * info for the quantity type.
 */
using OblaLio.Numeric;
using System;
using System.Collections.Generic;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio
{
    internal class QuantityHelper
    {
        /// <summary>
        /// Expects entry 0 to be the magnitude and entries 1 to 3 the X, Y and Z components, with
        /// any later entries passed through. The input array is never written to; every path
        /// returns a new array.
        /// </summary>
        public static UnitsNet.IQuantity[] SyncVectorValues(UnitsNet.IQuantity[] vectorQuantities, int changedIndex)
        {
            UnitsNet.IQuantity[] quantityList = vectorQuantities;
            var vector = new OblaLio.Geometry.Vector((double)quantityList[1].Value, (double)quantityList[2].Value, (double)quantityList[3].Value);
            if (changedIndex == 0)
            {
                // magnitude is edited by user, update vector
                OblaLio.Geometry.Direction direction = vector.Direction;
                // A zero direction cannot be scaled, and a zero magnitude zeroes every component.
                // In that case every entry of the result becomes a zero in the magnitude's unit,
                // including the entries past index 3.
                if (direction.IsZero || quantityList[0].Value == 0.0)
                {
                    var quantity = new UnitsNet.IQuantity[vectorQuantities.Length];
                    for (int index = 0; index < quantity.Length; ++index)
                    {
                        quantity[index] = UnitsNet.Quantity.From(0, quantityList[0].Unit);
                    }
                    return quantity;
                }
                else
                {
                    // Keeps the direction and applies the new length. For example, components (3,
                    // 4, 0) with a new magnitude of 10 give (6, 8, 0) if Direction has unit
                    // length. The numbers are stored in each component's existing unit as they
                    // are.
                    OblaLio.Geometry.Vector vector2 = (double)quantityList[0].Value * vector.Direction;
                    UnitsNet.IQuantity quantity1 = UnitsNet.Quantity.From(quantityList[0].Value, quantityList[0].Unit);

                    var result = new List<UnitsNet.IQuantity> { quantity1 };
                    result.Add(UnitsNet.Quantity.From(vector2.X, quantityList[1].Unit));
                    result.Add(UnitsNet.Quantity.From(vector2.Y, quantityList[2].Unit));
                    result.Add(UnitsNet.Quantity.From(vector2.Z, quantityList[3].Unit));
                    for (int index = 4; index < vectorQuantities.Length; ++index)
                    {
                        result.Add(quantityList[index]);
                    }

                    return result.ToArray();
                }
            }
            else
            {
                // direction is updated, update magnitude
                UnitsNet.IQuantity quantity = UnitsNet.Quantity.From(vector.Magnitude, quantityList[0].Unit);
                var result = new List<UnitsNet.IQuantity> { quantity };

                for (int index = 1; index < vectorQuantities.Length; ++index)
                {
                    result.Add(quantityList[index]);
                }

                return result.ToArray();
            }
        }

        /// <summary>
        /// For vector conditions, prepends the magnitude of bc.VectorValue in the unit of the first
        /// quantity, giving the layout SyncVectorValues reads. Other conditions get their
        /// quantities unchanged.
        /// </summary>
        public static UnitsNet.IQuantity[] GetBcQuantitesWithMagnitude(INominalBoundaryCondition bc)
        {
            UnitsNet.IQuantity[] quantities = BcQuantityHelper.GetQuantitiesFromBc(bc);
            if (bc.IsVectorBC)
            {
                var magnitudeQuantity = UnitsNet.Quantity.From(bc.VectorValue.Magnitude, quantities[0].Unit);
                var result = new List<UnitsNet.IQuantity> { magnitudeQuantity };
                result.AddRange(quantities);
                return result.ToArray();
            }
            else
                return quantities;
        }

        /// <summary>
        /// Treats value as already in SI units. The special dimensionless kinds are built straight
        /// from it, and the first matching type test wins. Any other quantity gets the SIUnitType
        /// of its value info, or null when its type has no value info.
        /// </summary>
        public static UnitsNet.IQuantity GetQuantityWithSystemValues(double value, UnitsNet.IQuantity quantity)
        {
            if (quantity is OblaLio.EmissivityQuantity)
                return OblaLio.EmissivityQuantity.Create(value);

            if (quantity is OblaLio.NormalizedDimensionlessQuantity)
                return OblaLio.NormalizedDimensionlessQuantity.Create(value);
            
            if (quantity is OblaLio.DimensionlessQuantity)
                return OblaLio.DimensionlessQuantity.Create(value);

            var valueInfo = OblaLio.UserInterface.SpecialResultsValueInfoHelper.GetValueInfoFromQuantity(quantity);
            if (valueInfo != null)
                return UnitsNet.Quantity.From(value, valueInfo.SIUnitType);
            else
                return null;
        }

        /// <summary>
        /// Uses the same dispatch as GetQuantityWithSystemValues, but attaches the unit that units
        /// currently selects. Returns null when there is no value info or it gives no unit for that
        /// set.
        /// </summary>
        public static UnitsNet.IQuantity GetQuantityWithCurrentValue(double value, UnitsNet.IQuantity quantity, OblaLio.Numeric.IUnits units)
        {
            if (quantity is OblaLio.EmissivityQuantity)
                return OblaLio.EmissivityQuantity.Create(value);

            if (quantity is OblaLio.NormalizedDimensionlessQuantity)
                return OblaLio.NormalizedDimensionlessQuantity.Create(value);

            if (quantity is OblaLio.DimensionlessQuantity)
                return OblaLio.DimensionlessQuantity.Create(value);

            var valueInfo = OblaLio.UserInterface.SpecialResultsValueInfoHelper.GetValueInfoFromQuantity(quantity);
            if (valueInfo != null)
            {
                var parsedUnits = valueInfo.GetUnitType(units);
                if (parsedUnits != null)
                    return UnitsNet.Quantity.From(value, parsedUnits);
            }

            return null;
        }

        /// <summary>
        /// Converts qty to the unit that units currently uses for its type, while
        /// DimensionlessQuantity values are returned as stored. Returns false, with value 0, when
        /// no unit is found.
        /// </summary>
        public static bool TryGetValueInCurrentUnits(UnitsNet.IQuantity qty,
                                                     OblaLio.Numeric.IUnits units,
                                                     out double value)
        {
            Enum currentUnit = null;
            value = 0;

            if (qty is OblaLio.DimensionlessQuantity)
            {
                value = (double)qty.Value;
                return true;
            }

            //get the current unit
            var valueInfo = OblaLio.UserInterface.SpecialResultsValueInfoHelper.GetValueInfoFromQuantityType(qty.GetQuantityType());
            if (valueInfo != null)
                currentUnit = valueInfo.GetUnitType(units);
            else
            {
                // Types without value info fall back to ApolloUnits, and the unit preference it
                // returns is not used here.
                int unitPreference = -1;
                currentUnit = OblaLio.SpecialResultsFoundation.ApolloUnits.GetCurrentUnitFromQuantityType(qty.GetQuantityType(), out unitPreference);
            }

            if (currentUnit != null)
            {
                value = (double)qty.ToUnit(currentUnit).Value;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns the SI unit for a quantity type, from its value info when one exists and
        /// otherwise from ApolloUnits.
        /// </summary>
        public static Enum GetSystemUnitTypeFromQuantityType(QuantityType quantityType)
        {
            var valueInfo = OblaLio.UserInterface.SpecialResultsValueInfoHelper.GetValueInfoFromQuantityType(quantityType);
            if (valueInfo != null)
                return valueInfo.SIUnitType;
            else
            {
                int unitPreference;
                return OblaLio.SpecialResultsFoundation.ApolloUnits.GetSystemUnitFromQuantityType(quantityType, out unitPreference);
            }
        }
    }
}

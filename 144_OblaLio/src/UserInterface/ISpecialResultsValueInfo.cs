using System;
using OblaLio.Numeric;
using UnitsNet;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Unit information for special result values.
    /// </summary>
    public interface ISpecialResultsValueInfo
    {
        //Returns the symbol for the given units.
        string GetUnitSymbol(IUnits units);

        //Returns the Unit Type
        Enum GetUnitType(IUnits units);

        //Returns the SI unit type for the quantity
        Enum SIUnitType { get; }       

        //Returns its Quantity Type
        QuantityType QuantityType { get; }

        /// <summary>
        /// Formats the value in the given units for editing.
        /// </summary>
        string FormatForEdit(double value, IUnits units);
     }
}

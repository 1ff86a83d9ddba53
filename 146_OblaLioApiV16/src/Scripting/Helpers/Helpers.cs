/*
 * Declares ValueType, with eleven value kinds numbered 0 to 10, and FillStyle, with five styles
 * numbered 0 to 4.
 */
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting.PowerSelection;

namespace OblaLio.Api.V16.Scripting.Helpers
{
    public enum ValueType
    {
        Angle = 0,
        Area = 1,
        Double = 2,
        Length = 3,
        PositiveLength = 4,
        PositiveInteger = 5,
        PositiveDouble = 6,
        NonNegativeDouble = 7,
        Percentage = 8,
        String = 9,
        Volume = 10
    }
    public enum FillStyle
    {
        Empty = 0,
        Opaque = 1,
        OpaqueMetal = 2,
        Transparent = 3,
        /// <summary>
        /// Default is 4, not 0, so a zero-valued FillStyle means Empty.
        /// </summary>
        Default = 4
    }
}

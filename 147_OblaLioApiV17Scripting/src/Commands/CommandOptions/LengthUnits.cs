/*
 * Nine length units numbered 0 to 8; Inches, at 0, is the default.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum LengthUnits
    {
        Inches,
        Feet,
        FeetAndInch,
        MM,
        CM,
        M,
        uM,
        nM,
        Mils
    }
}

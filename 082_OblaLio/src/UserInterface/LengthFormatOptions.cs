using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Bit flags, so options combine; for example AllowNegative | RoundDecimalValue gives 9.
    /// </summary>
    [Flags]
    public enum LengthFormatOptions
    {
        None = 0,
        AllowNegative = 1,
        ForceSpaceFractionSeparator = 2,
        AddDelimiters = 4,
        RoundDecimalValue = 8,
        // The tool options' name of the same bit (ToolOptionsNumericInputViewModel maps it to FormatOptions.RoundDecimalValue).
        RemoveLastIntDigit = RoundDecimalValue,
        // Trailing zeros trimmed; its own bit (144 FixNearFacesTool clears it to show the input's precision).
        TrimZeros = 16,
        // The toolkit numeric text box's flags (MelmedexOptionNumericTextBoxViewModel reads them): bits of their own.
        ShowUnits = 32,
        ShowLength = 64,
        InsertSpace = 128,
        // The script length inputs' format: values in meters (the program's own length unit) in the
        // default format, so no bit of its own.
        MeterDefault = None
    }
}

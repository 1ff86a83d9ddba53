namespace OblaLio.Api.V23
{
  /// <summary>
  /// Defines a scheme for converting real numbers (as V19's; ReadoutField falls back to it).
  /// </summary>
  public class DoubleConverter : ValueConverter
  {
    /// <summary>A converter for real numbers.</summary>
    public static readonly DoubleConverter Instance = new DoubleConverter();

    /// <summary>Gets the representation of the specified value.</summary>
    public override string Format(double value)
    {
      // This uses the system measurement unit and does not depend on any window.
      return MeasurementUnit.System.Format(value);
    }

    /// <summary>Converts the specified representation of a value into its number equivalent.</summary>
    public override bool TryParse(string text, out double value)
    {
      return MeasurementUnit.System.TryParse(text, out value);
    }
  }
}

using System;

namespace OblaLio.Api.V23
{
  public class LengthConverter : ValueConverter
  {
    private readonly Window window;
    private readonly bool absolute;

    /// <summary>
    /// Constructs a new LengthConverter that formats lengths as absolute values
    /// </summary>
    public LengthConverter(Window window)
      :
      this(window, true)
    {
    }

    /// <summary>
    /// Constructs a new LengthConverter
    /// </summary>
    /// <param name="absolute">If true, lengths are formatted as absolute values</param>
    public LengthConverter(Window window, bool absolute)
    {
      Argument.ObjectIsNotNull("window", window);
      this.window = window;
      this.absolute = absolute;
      Api.KeepAlive(window, true);
    }

    /// <summary>
    /// Converts a length value to a string using the window's current length units
    /// </summary>
    public override string Format(double value)
    {
      // Units are looked up on each call, so a change to the window's length units applies without
      // a new converter. With absolute set, -2.5 and 2.5 format alike.
      return window.Units.Length.Format(absolute ? Math.Abs(value) : value);
    }

    /// <summary>
    /// Converts a length string to a value using the window's current length units
    /// </summary>
    public override bool TryParse(string text, out double value)
    {
      // Unlike Format, no absolute value is applied here, so the sign of the parsed text is kept.
      return window.Units.Length.TryParse(text, out value);
    }
  }
}

using System;

namespace OblaLio.Api.V23
{
  public class AngleConverter : ValueConverter
  {
    private readonly Window window;
    private readonly bool absolute;

    /// <summary>
    /// Constructs a new AngleConverter that formats angles as absolute values
    /// </summary>
    public AngleConverter(Window window)
      :
      this(window, true)
    {
    }

    /// <summary>
    /// Constructs a new AngleConverter
    /// </summary>
    /// <param name="absolute">If true, angles are formatted as absolute values</param>
    public AngleConverter(Window window, bool absolute)
    {
      Argument.ObjectIsNotNull("window", window);
      this.window = window;
      this.absolute = absolute;
      Api.KeepAlive(window, true);
    }

    /// <summary>
    /// Converts an angle value to a string using the window's current angle units
    /// </summary>
    public override string Format(double value)
    {
      // The window's angle units are read on each call, so a units change applies at once. With
      // absolute set, -30 and 30 format alike.
      return window.Units.Angle.Format(absolute ? Math.Abs(value) : value);
    }

    /// <summary>
    /// Converts an angle string to a value using the window's current angle units
    /// </summary>
    public override bool TryParse(string text, out double value)
    {
      // Parsing keeps the sign of the text; only Format drops it.
      return window.Units.Angle.TryParse(text, out value);
    }
  }
}

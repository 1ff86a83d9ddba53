using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
  class NumericTextBox : AbstractNumericTextBox
  {
    public enum ValidationTests
    {
      None,
      NonNegative,
      PositiveInteger,
      Range0To1Exclusive,
      AngleDegrees
    }

    private ValidationTests validationTests;

    public ValidationTests ValidationTest
    {
      get { return validationTests; }
      set { validationTests = value; }
    }

    protected override double ConvertToDouble(string value)
    {
      double val;

      try
      {
        val = Convert.ToDouble(value);
      }
      catch (Exception)
      {
        throw new FormatException(String.Format(Resources.InvalidValueFormatString, value));
      }

      switch (validationTests)
      {
        case ValidationTests.NonNegative:
          if (val < 0)
            throw new FormatException(String.Format(Resources.InvalidValueNegative));
          break;

        case ValidationTests.PositiveInteger:
          try
          {
            // Parses the original text as an integer, so "2.5" fails here even though it passed as
            // a double. Both failure paths give the same message.
            if (int.Parse(value) <= 0)
              throw new FormatException(String.Format(Resources.ErrorGridFormSettingMinorsInMajor));
          }
          catch
          {
            throw new FormatException(String.Format(Resources.ErrorGridFormSettingMinorsInMajor));
          }
          break;

        case ValidationTests.Range0To1Exclusive:
          // Both ends are excluded: 0 and 1 fail, and 0.5 passes.
          if (val <= 0 || val >= 1)
            throw new FormatException(String.Format(Resources.InvalidValueOutOfRange, 0, 1));
          break;

        case ValidationTests.AngleDegrees:
          // Both bounds are included: 0 and 360 pass, and 360.5 fails.
          if (val < 0 || val > 360)
            throw new FormatException(String.Format(Resources.InvalidValueOutOfRange, 0, 360));
          break;
      }

      return val;
    }

    protected override string ConvertToString(double value)
    {
      // Drops trailing zeros: 2.50 gives "2.5", 3 gives "3", and 1/3 gives "0.333333".
      return value.ToString("0.######");
    }
  }
}

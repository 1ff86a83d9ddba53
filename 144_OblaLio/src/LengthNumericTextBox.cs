/*
 * Numeric text box for lengths. Text is parsed by Length.Parse in the initialized units and can be
 * checked for sign. It is shown again through Length.Format with six decimal places. Blank text
 * can be allowed, and a cue banner can be shown while the box is empty.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Win32;

namespace OblaLio
{
  class LengthNumericTextBox : AbstractNumericTextBox
  {
    public enum ValidationTests
    {
      None,
      NonNegative,
      Positive
    }

    private const int decimalPlaces = 6;
    private string cue;

    public bool AllowEmpty { get; set; }

    public string Cue
    {
      get => cue;
      set
      {
        if (cue == value)
          return;

        cue = value;
        UpdateCue();
      }
    }

    private void UpdateCue()
    {
      // A wParam of 1 keeps the banner visible while the box has focus. A cue set before the
      // handle exists is sent from OnHandleCreated.
      if (IsHandleCreated && cue != null)
        UnsafeNativeMethods.SendMessage(new HandleRef(null, Handle), UnsafeNativeMethods.EM_SETCUEBANNER, 1, cue);
    }

    protected override void OnHandleCreated(System.EventArgs e)
    {
      base.OnHandleCreated(e);
      UpdateCue();
    }

    public bool IsEmpty
    {
      get => string.IsNullOrEmpty(Text.Trim());
      set
      {
        if (value)
          Text = string.Empty;
      }
    }

    private ValidationTests validationTests;

    public ValidationTests ValidationTest
    {
      get => validationTests;
      set => validationTests = value;
    }

    private IUnits Units => Info.Units;

    public override void RefreshText()
    {
      if (IsEmpty)
        return;

      base.RefreshText();
    }

    public override bool Validate()
    {
      if (AllowEmpty)
      {
        // With AllowEmpty set, blank or whitespace-only text passes without parsing, and any
        // cached value and error text stay as they are.
        if (IsEmpty)
          return true;
      }

      return base.Validate();
    }

    protected override double ConvertToDouble(string value)
    {
      double val;
      if (!Length.Parse(value, Units, out val))
        throw new System.FormatException(string.Format(Properties.Resources.InvalidValueFormatString, value));

      switch (validationTests)
      {
        case ValidationTests.NonNegative:
          // Sign checks go through Accuracy instead of a plain comparison with zero. Positive
          // rejects any value that LengthIsPositive does not accept.
          if (Accuracy.LengthIsNegative(val))
            throw new System.FormatException(string.Format(Properties.Resources.InvalidValueNegative));
          break;

        case ValidationTests.Positive:
          if (!Accuracy.LengthIsPositive(val))
            throw new System.FormatException(string.Format(Properties.Resources.InvalidLength));
          break;
      }

      return val;
    }

    protected override string ConvertToString(double value)
    {
      var options = new Length.FormatOptions();
      // Validate writes this string back into the box, so the six-place form is what the user sees
      // after a successful validation.
      options.OverrideDecimalPlaces = decimalPlaces;
      return Length.Format(value, Units, options: options);
    }
  }
}

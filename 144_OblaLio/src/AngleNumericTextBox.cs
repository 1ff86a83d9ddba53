/*
 * Numeric text box for angles. Text is parsed with Angle.Parse, falling back to a plain number,
 * and can be range-checked. It is shown again through Angle.Format in the units from the
 * initialization info, and a cue banner can be shown while the box is empty.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Win32;

namespace OblaLio
{
  class AngleNumericTextBox : AbstractNumericTextBox
  {
    public enum ValidationTests
    {
      None,
      AngleDegrees
    }

    public bool AllowEmpty
    {
      // Always false, and writes are ignored, so the empty-text branch of Validate is never taken
      // and blank text must parse like any other.
      get => false;
      set { } // ignore
    }

    private string cue;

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
      // Before the handle exists the cue is only stored and OnHandleCreated sends it. A wParam of
      // 1 keeps the banner visible while the box has focus.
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
    protected override double ConvertToDouble(string value)
    {
      double val;

      try
      {
        double rad;
        if (Angle.Parse(value, out rad))
          val = rad;
        else
          val = Convert.ToDouble(value);
      }
      catch (System.Exception)
      {
        // Any exception from either parse path becomes one format error that names the rejected
        // text.
        throw new System.FormatException(string.Format(Properties.Resources.InvalidValueFormatString, value));
      }

      switch (validationTests)
      {
        case ValidationTests.AngleDegrees:
          // The upper bound is 2π, about 6.2832, so 7 is rejected. Only the message switches
          // between "2Pi" and "360", depending on IsEmbedded.
          if (val < 0 || val > 2 * Math.PI)
            throw new System.FormatException(string.Format(Properties.Resources.InvalidValueOutOfRange, 0, ApplicationHelper.Instance.IsEmbedded ? "2Pi"  : "360"));
          break;
      }

      return val;
    }

    private IUnits Units => Info.Units;

    public override void RefreshText()
    {
      // Clearing through IsEmpty leaves a cached value behind, because the Text setter does not
      // clear it. Returning here keeps the box blank instead of refilling it from that cache.
      if (IsEmpty)
        return;

      base.RefreshText();
    }

    public override bool Validate()
    {
      if (AllowEmpty)
      {
        if (IsEmpty)
          return true;
      }

      return base.Validate();
    }

    protected override string ConvertToString(double value)
    {
      return Angle.Format(value, Units);
    }
  }
}
